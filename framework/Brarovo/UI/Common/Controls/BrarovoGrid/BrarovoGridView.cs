/*
 * Adds clipboard support for single cells to a grid view: Ctrl+C, Ctrl+X and Ctrl+V on the focused
 * cell copy its display text, clear it, or write the clipboard text into it. Keys go to the base
 * view first, and the grid's context-menu items call the same three methods. Cut and paste need a
 * data row whose focused column allows editing and is not read-only. A value the cell rejects is
 * logged and leaves the cell unchanged.
 */
using System;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using DevExpress.XtraGrid.Views.Grid;
using log4net;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
    /// <summary>
    /// A grid view whose focused cell can be copied (Ctrl+C), cut (Ctrl+X) and pasted (Ctrl+V)
    /// as text, each when allowed.
    /// </summary>
    public class BrarovoGridView : GridView
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(BrarovoGridView));

        public BrarovoGridView()
        {
            AllowCopy = true;
            AllowCut = true;
            AllowPaste = true;
        }

        public bool AllowCopy { get; set; }
        public bool AllowCut { get; set; }
        public bool AllowPaste { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only plain Ctrl counts, so Ctrl+Shift+C does nothing here, and a key the base view
            // already handled is left alone.
            if (e.Handled || e.Modifiers != Keys.Control)
                return;
            if (e.KeyCode == Keys.C && AllowCopy)
                e.Handled = CopyCell();
            else if (e.KeyCode == Keys.X && AllowCut)
                e.Handled = CutCell();
            else if (e.KeyCode == Keys.V && AllowPaste)
                e.Handled = PasteCell();
        }

        private bool HasFocusedCell
        {
            get { return IsValidFocusedDataRow() && FocusedColumn != null; }
        }

        private bool FocusedCellEditable
        {
            get { return HasFocusedCell && FocusedColumn.OptionsColumn.AllowEdit && !FocusedColumn.OptionsColumn.ReadOnly; }
        }

        internal bool CopyCell()
        {
            if (!HasFocusedCell)
                return false;
            var text = GetFocusedRowCellDisplayText(FocusedColumn);
            // An empty display text clears the clipboard rather than leaving its old content
            // there.
            if (string.IsNullOrEmpty(text))
                Clipboard.Clear();
            else
                Clipboard.SetText(text);
            return true;
        }

        internal bool CutCell()
        {
            // The text is copied first and the cell is then set to null, so the clipboard keeps
            // the text even if clearing the cell fails.
            if (!FocusedCellEditable || !CopyCell())
                return false;
            return SetCell(null);
        }

        internal bool PasteCell()
        {
            if (!FocusedCellEditable || !Clipboard.ContainsText())
                return false;
            return SetCell(Clipboard.GetText());
        }

        private bool SetCell(object value)
        {
            try
            {
                SetFocusedRowCellValue(FocusedColumn, value);
                return true;
            }
            catch (Exception e)
            {
                // A text the cell's type cannot take leaves the cell as it was.
                Log.Debug("Cell value not set: " + e.Message);
                return false;
            }
        }
    }
}
