/*
 * Lets the user show or hide DevExpress grid columns by checking them in a list. UpdateColumns
 * fills the list with the given columns and their current visibility, and ListItemCheck then
 * writes each check change back to that column's Visible. A user close only hides the form, so the
 * same instance can be shown again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
    /// <summary>
    /// A small form listing the columns it was given; checking one shows it, unchecking hides it.
    /// Closing it only hides it.
    /// </summary>
    public class FieldChooser : Form
    {
        private readonly CheckedListBox list;
        /// <summary>
        /// True only while UpdateColumns refills the list, so that any ItemCheck raised then never
        /// changes a column's visibility.
        /// </summary>
        private bool filling;

        public FieldChooser()
        {
            Text = "Выбор колонок";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(220, 260);
            list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            list.ItemCheck += ListItemCheck;
            Controls.Add(list);
        }

        /// <summary>
        /// The columns the form shows or hides.
        /// </summary>
        public void UpdateColumns(List<GridColumn> columns)
        {
            filling = true;
            list.Items.Clear();
            foreach (var column in columns)
                list.Items.Add(column, column.Visible);
            filling = false;
        }

        private void ListItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so the new value comes from e.NewValue;
            // e.Index matches the column added at that position.
            if (!filling)
                ((GridColumn)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only user closes are turned into hiding; other close reasons go through and close
            // the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
