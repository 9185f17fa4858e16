// Stand-in for the DevExpress WinForms suite: GridView, which paints, sorts, edits and sums the rows of a GridControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A table view. Row handles 0..RowCount-1 are the rows in their sorted order; GetDataSourceRowIndex
    /// maps a handle back to its index in the data source list.
    /// </summary>
    public class GridView : BaseView
    {
        private List<int> rows = new List<int>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private int topRowIndex;
        private Dictionary<GridColumn, string> footerTexts;
        private List<GridColumn> layoutColumns = new List<GridColumn>();
        private int[] layoutLefts = new int[0];
        private int[] layoutWidths = new int[0];
        private GridHitInfo downHit;
        private Control editor;
        private Func<object> editorValue;
        private object editRow;
        private GridColumn editColumn;
        private bool closingEditor;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            GroupSummary = new GridSummaryItemCollection();
            Appearance = new GridViewAppearances();
            OptionsView = new GridOptionsView();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsFilter = new GridOptionsFilter();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }

        /// <summary>Group summaries (kept; rows are not grouped).</summary>
        public GridSummaryItemCollection GroupSummary { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }

        /// <summary>Height of the column header panel; 0 or less takes one from the font.</summary>
        public int ColumnPanelRowHeight { get; set; }

        /// <summary>Raised before a cell editor opens; Cancel keeps it closed.</summary>
        public event CancelEventHandler ShowingEditor;

        /// <summary>Raised with the edited value before it is written to the row; Valid = false rejects it.</summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowCellStyleEventHandler RowCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomSummaryEventHandler CustomSummaryCalculate;

        /// <summary>Keys pressed on the grid (not in an open editor); set Handled to stop the grid's own handling.</summary>
        public event KeyEventHandler KeyDown;

        #region Rows

        private IList List
        {
            get { return GridControl != null ? GridControl.DataList : null; }
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        public bool IsValidFocusedDataRow()
        {
            return IsDataRow(focusedRowHandle);
        }

        /// <summary>Index in the data source list of the row with this handle, or GridControl.InvalidRowHandle.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsDataRow(rowHandle) ? rows[rowHandle] : GridControl.InvalidRowHandle;
        }

        /// <summary>Handle of the row at this index of the data source list, or GridControl.InvalidRowHandle.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            int handle = rows.IndexOf(dataSourceIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            var list = List;
            return IsDataRow(rowHandle) && list != null && rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : ReadField(GetRow(rowHandle), column.FieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? string.Empty : column.DisplayFormat.GetDisplayText(GetRowCellValue(rowHandle, column));
        }

        /// <summary>Writes a value (converted to the property's type) to the row's property.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            var property = column == null ? null : FindProperty(row, column.FieldName);
            if (property == null || property.IsReadOnly)
                return;
            property.SetValue(row, ConvertValue(value, property.PropertyType));
            footerTexts = null;
            LayoutChanged();
        }

        public string GetFocusedRowCellDisplayText(GridColumn column)
        {
            return GetRowCellDisplayText(focusedRowHandle, column);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(focusedRowHandle, column, value);
        }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (rows.Count == 0 || value == GridControl.InvalidRowHandle)
                    value = GridControl.InvalidRowHandle;
                else
                    value = Math.Max(0, Math.Min(rows.Count - 1, value));
                if (value == focusedRowHandle)
                    return;
                CloseEditor();
                HideEditor();
                focusedRowHandle = value;
                MakeRowVisible(value);
                LayoutChanged();
            }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (value == focusedColumn)
                    return;
                CloseEditor();
                HideEditor();
                focusedColumn = value;
                LayoutChanged();
            }
        }

        /// <summary>The visible columns, left to right.</summary>
        public IList<GridColumn> VisibleColumns
        {
            get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList(); }
        }

        /// <summary>Handle of the first row shown.</summary>
        public int TopRowIndex
        {
            get { return topRowIndex; }
            set
            {
                value = Math.Max(0, Math.Min(value, rows.Count - RowCapacity));
                if (value == topRowIndex)
                    return;
                CloseEditor();
                HideEditor();
                topRowIndex = value;
                LayoutChanged();
            }
        }

        /// <summary>Reads the data source list again, sorts it by SortInfo and keeps the focused handle in range.</summary>
        public override void RefreshData()
        {
            if (IsLoading)
                return;
            var list = List;
            IEnumerable<int> order = Enumerable.Range(0, list != null ? list.Count : 0);
            var sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
            if (sorts.Count > 0)
                order = order.OrderBy(i => i, Comparer<int>.Create((a, b) => CompareRows(list, sorts, a, b)));
            rows = order.ToList();
            if (rows.Count == 0)
                focusedRowHandle = GridControl.InvalidRowHandle;
            else if (focusedRowHandle < 0)
                focusedRowHandle = 0;
            else if (focusedRowHandle >= rows.Count)
                focusedRowHandle = rows.Count - 1;
            if (focusedColumn == null)
                focusedColumn = VisibleColumns.FirstOrDefault();
            footerTexts = null;
            LayoutChanged();
        }

        private int CompareRows(IList list, List<GridColumnSortInfo> sorts, int a, int b)
        {
            foreach (var sort in sorts)
            {
                var value1 = ReadField(list[a], sort.Column.FieldName);
                var value2 = ReadField(list[b], sort.Column.FieldName);
                int result = 0;
                bool handled = false;
                if (sort.Column.SortMode == ColumnSortMode.Custom)
                {
                    var e = new CustomColumnSortEventArgs(sort.Column, value1, value2, a, b, sort.SortOrder);
                    CustomColumnSort?.Invoke(this, e);
                    handled = e.Handled;
                    result = e.Result;
                }
                if (!handled)
                    result = CompareValues(value1, value2);
                if (result != 0)
                    return sort.SortOrder == ColumnSortOrder.Descending ? -result : result;
            }
            return 0;
        }

        private static int CompareValues(object value1, object value2)
        {
            if (value1 == null || value2 == null)
                return value1 == null ? (value2 == null ? 0 : -1) : 1;
            if (value1.GetType() == value2.GetType() && value1 is IComparable)
                return ((IComparable)value1).CompareTo(value2);
            return string.Compare(value1.ToString(), value2.ToString(), StringComparison.CurrentCulture);
        }

        private void ToggleSort(GridColumn column)
        {
            var focusedIndex = GetDataSourceRowIndex(focusedRowHandle);
            var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            // A header click always replaces every sort in this stub, whereas DevExpress adds the
            // column to the current sort when Shift is held.
            SortInfo.Clear();
            SortInfo.Add(new GridColumnSortInfo(column, order));
            if (focusedIndex >= 0)
                FocusedRowHandle = GetRowHandle(focusedIndex);
        }

        #endregion

        #region Values

        private static PropertyDescriptor FindProperty(object row, string fieldName)
        {
            return row == null || string.IsNullOrEmpty(fieldName) ? null : TypeDescriptor.GetProperties(row)[fieldName];
        }

        private static object ReadField(object row, string fieldName)
        {
            var property = FindProperty(row, fieldName);
            return property != null ? property.GetValue(row) : null;
        }

        /// <summary>The value as the given type: strings through the type's converter, others through Convert.</summary>
        private static object ConvertValue(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            var text = value as string;
            if (value == null || (text != null && text.Length == 0 && target != typeof(string)))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (text != null)
                return TypeDescriptor.GetConverter(target).ConvertFromString(null, CultureInfo.CurrentCulture, text);
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            try
            {
                result = ConvertValue(value, type);
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is double || value is decimal || value is float ||
                   value is short || value is uint || value is ulong || value is byte;
        }

        #endregion

        #region Summaries

        private string GetFooterText(GridColumn column)
        {
            if (footerTexts == null)
            {
                footerTexts = new Dictionary<GridColumn, string>();
                foreach (var col in Columns)
                {
                    var texts = col.Summary.Where(item => item.SummaryType != SummaryItemType.None)
                                   .Select(item => item.GetDisplayText(CalcSummary(item, col)))
                                   .Where(t => !string.IsNullOrEmpty(t));
                    footerTexts[col] = string.Join("  ", texts);
                }
            }
            string text;
            return footerTexts.TryGetValue(column, out text) ? text : string.Empty;
        }

        /// <summary>The total of a summary item over all rows (Custom through CustomSummaryCalculate).</summary>
        public object CalcSummary(GridSummaryItem item, GridColumn column)
        {
            var field = string.IsNullOrEmpty(item.FieldName) && column != null ? column.FieldName : item.FieldName;
            switch (item.SummaryType)
            {
                case SummaryItemType.Count:
                    return rows.Count;
                case SummaryItemType.Custom:
                    var e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Start, null, null, GridControl.InvalidRowHandle, true);
                    CustomSummaryCalculate?.Invoke(this, e);
                    for (int handle = 0; handle < rows.Count; handle++)
                    {
                        e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Calculate, ReadField(GetRow(handle), field),
                                                       e.TotalValue, handle, true);
                        CustomSummaryCalculate?.Invoke(this, e);
                    }
                    e = new CustomSummaryEventArgs(item, CustomSummaryProcess.Finalize, null, e.TotalValue, GridControl.InvalidRowHandle, true);
                    CustomSummaryCalculate?.Invoke(this, e);
                    return e.TotalValue;
                case SummaryItemType.None:
                    return null;
            }
            decimal sum = 0;
            int count = 0;
            object min = null, max = null;
            for (int handle = 0; handle < rows.Count; handle++)
            {
                var value = ReadField(GetRow(handle), field);
                if (value == null || value is DBNull)
                    continue;
                count++;
                if (min == null || CompareValues(value, min) < 0)
                    min = value;
                if (max == null || CompareValues(value, max) > 0)
                    max = value;
                try
                {
                    sum += Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                }
            }
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum:
                    return sum;
                case SummaryItemType.Average:
                    return count > 0 ? (object)(sum / count) : null;
                case SummaryItemType.Min:
                    return min;
                default:
                    return max;
            }
        }

        #endregion

        #region Layout and painting

        private Font Font
        {
            get { return GridControl.Font; }
        }

        private int RowHeight
        {
            get { return Font.Height + 7; }
        }

        private int HeaderHeight
        {
            get { return ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : Font.Height + 10; }
        }

        private int FooterHeight
        {
            get { return OptionsView.ShowFooter ? RowHeight + 6 : 0; }
        }

        private int ClientWidth
        {
            get
            {
                var grid = GridControl;
                return grid.ClientSize.Width - (grid.VScrollBar.Visible ? grid.VScrollBar.Width : 0);
            }
        }

        private int DataBottom
        {
            get { return GridControl.ClientSize.Height - FooterHeight; }
        }

        /// <summary>Number of whole rows the data area holds.</summary>
        private int RowCapacity
        {
            get { return GridControl == null ? 1 : Math.Max(1, (DataBottom - HeaderHeight) / RowHeight); }
        }

        public override void LayoutChanged()
        {
            var grid = GridControl;
            if (grid == null || IsLoading || grid.MainViewCore != this)
                return;
            var scroll = grid.VScrollBar;
            int capacity = RowCapacity;
            bool needed = rows.Count > capacity;
            topRowIndex = Math.Max(0, Math.Min(topRowIndex, rows.Count - capacity));
            if (needed)
            {
                if (scroll.Value > rows.Count - 1)
                    scroll.Value = 0;
                scroll.Minimum = 0;
                scroll.Maximum = rows.Count - 1;
                scroll.LargeChange = capacity;
                scroll.SmallChange = 1;
                scroll.Value = topRowIndex;
            }
            scroll.Visible = needed;
            if (editor != null)
            {
                int handle = GetRowHandle(List != null ? List.IndexOf(editRow) : -1);
                if (handle >= topRowIndex && handle < topRowIndex + capacity)
                    editor.Bounds = GetCellBounds(handle, editColumn);
            }
            grid.Invalidate();
        }

        private void CalcColumns()
        {
            layoutColumns = VisibleColumns.ToList();
            int count = layoutColumns.Count;
            layoutLefts = new int[count];
            layoutWidths = new int[count];
            int width = ClientWidth;
            // Columns are always stretched to fill the width here, and no view option is read; in
            // DevExpress this follows ColumnAutoWidth.
            int total = Math.Max(1, layoutColumns.Sum(c => c.Width));
            int x = 0;
            for (int i = 0; i < count; i++)
            {
                layoutLefts[i] = x;
                layoutWidths[i] = i == count - 1 ? Math.Max(1, width - x) : layoutColumns[i].Width * width / total;
                x += layoutWidths[i];
            }
        }

        /// <summary>Bounds of a cell in the grid's client coordinates (empty when the column is hidden).</summary>
        public Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            CalcColumns();
            int i = layoutColumns.IndexOf(column);
            if (i < 0 || GridControl == null)
                return Rectangle.Empty;
            return new Rectangle(layoutLefts[i], HeaderHeight + (rowHandle - topRowIndex) * RowHeight, layoutWidths[i], RowHeight);
        }

        private void MakeRowVisible(int rowHandle)
        {
            if (!IsDataRow(rowHandle) || GridControl == null)
                return;
            if (rowHandle < topRowIndex)
                topRowIndex = rowHandle;
            else if (rowHandle >= topRowIndex + RowCapacity)
                topRowIndex = rowHandle - RowCapacity + 1;
        }

        private static TextFormatFlags AlignFlags(HorzAlignment alignment, bool number)
        {
            if (alignment == HorzAlignment.Center)
                return TextFormatFlags.HorizontalCenter;
            if (alignment == HorzAlignment.Far || (alignment == HorzAlignment.Default && number))
                return TextFormatFlags.Right;
            return TextFormatFlags.Left;
        }

        /// <summary>
        /// No group panel or row indicator is painted in this stub, though a DevExpress GridView
        /// shows both by default.
        /// </summary>
        internal void Draw(Graphics g)
        {
            var grid = GridControl;
            var font = Font;
            CalcColumns();
            int width = ClientWidth;
            int headerHeight = HeaderHeight;
            int rowHeight = RowHeight;
            int dataBottom = DataBottom;
            g.Clear(grid.BackColor);

            var header = Appearance.HeaderPanel;
            var headerFlags = AlignFlags(header.Options.UseTextOptions ? header.TextOptions.HAlignment : HorzAlignment.Default, false) |
                              TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                              (header.TextOptions.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
            g.FillRectangle(SystemBrushes.Control, 0, 0, width, headerHeight);
            for (int i = 0; i < layoutColumns.Count; i++)
            {
                var column = layoutColumns[i];
                var rect = new Rectangle(layoutLefts[i], 0, layoutWidths[i], headerHeight);
                g.DrawLine(SystemPens.ControlDark, rect.Right - 1, 2, rect.Right - 1, rect.Bottom - 3);
                var textRect = new Rectangle(rect.X + 3, rect.Y + 2, rect.Width - 6, rect.Height - 4);
                var order = column.SortOrder;
                if (order != ColumnSortOrder.None)
                {
                    textRect.Width -= 10;
                    int cx = rect.Right - 9, cy = rect.Y + rect.Height / 2;
                    var glyph = order == ColumnSortOrder.Ascending
                        ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 2) }
                        : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
                    g.FillPolygon(SystemBrushes.ControlDarkDark, glyph);
                }
                var caption = (headerFlags & TextFormatFlags.SingleLine) != 0 ? Fit(column.GetCaption(), font, textRect.Width) : column.GetCaption();
                TextRenderer.DrawText(g, caption, font, textRect, SystemColors.ControlText, headerFlags);
            }
            g.DrawLine(SystemPens.ControlDark, 0, headerHeight - 1, width, headerHeight - 1);

            var lineColor = Appearance.HorzLine.BackColor.IsEmpty ? SystemColors.ControlLight : Appearance.HorzLine.BackColor;
            using (var linePen = new Pen(lineColor))
            {
                int y = headerHeight;
                for (int handle = topRowIndex; handle < rows.Count && y < dataBottom; handle++, y += rowHeight)
                {
                    for (int i = 0; i < layoutColumns.Count; i++)
                        DrawCell(g, handle, layoutColumns[i], new Rectangle(layoutLefts[i], y, layoutWidths[i], rowHeight), font);
                    g.DrawLine(linePen, 0, y + rowHeight - 1, width, y + rowHeight - 1);
                }
                for (int i = 0; i < layoutColumns.Count - 1; i++)
                {
                    int x = layoutLefts[i] + layoutWidths[i] - 1;
                    g.DrawLine(linePen, x, headerHeight, x, Math.Min(y, dataBottom));
                }
            }

            if (OptionsView.ShowFooter)
            {
                int top = dataBottom;
                g.FillRectangle(SystemBrushes.Control, 0, top, width, FooterHeight);
                g.DrawLine(SystemPens.ControlDark, 0, top, width, top);
                for (int i = 0; i < layoutColumns.Count; i++)
                {
                    var column = layoutColumns[i];
                    var text = GetFooterText(column);
                    if (text.Length == 0)
                        continue;
                    var rect = new Rectangle(layoutLefts[i] + 2, top + 3, layoutWidths[i] - 4, FooterHeight - 6);
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenOuter);
                    var cell = column.AppearanceCell;
                    var flags = AlignFlags(cell.Options.UseTextOptions ? cell.TextOptions.HAlignment : HorzAlignment.Default, false) |
                                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                    rect.Inflate(-3, 0);
                    TextRenderer.DrawText(g, Fit(text, font, rect.Width), font, rect, SystemColors.ControlText, flags);
                }
            }
        }

        private void DrawCell(Graphics g, int handle, GridColumn column, Rectangle rect, Font font)
        {
            var grid = GridControl;
            var back = grid.BackColor;
            var fore = grid.ForeColor;
            if (OptionsView.EnableAppearanceOddRow && handle % 2 == 1 && !Appearance.OddRow.BackColor.IsEmpty)
                back = Appearance.OddRow.BackColor;
            if (column.AppearanceCell.Options.UseBackColor)
                back = column.AppearanceCell.BackColor;
            if (column.AppearanceCell.Options.UseForeColor)
                fore = column.AppearanceCell.ForeColor;
            if (handle == focusedRowHandle)
            {
                var focused = Appearance.FocusedRow;
                back = focused.BackColor.IsEmpty ? SystemColors.Highlight : focused.BackColor;
                fore = focused.ForeColor.IsEmpty ? SystemColors.HighlightText : focused.ForeColor;
            }
            var appearance = new AppearanceObject { BackColor = back, ForeColor = fore, Font = font };
            if (column.AppearanceCell.Options.UseTextOptions)
                appearance.TextOptions.HAlignment = column.AppearanceCell.TextOptions.HAlignment;
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(handle, column, appearance));

            using (var brush = new SolidBrush(appearance.BackColor.IsEmpty ? back : appearance.BackColor))
                g.FillRectangle(brush, rect);
            var value = GetRowCellValue(handle, column);
            var flags = AlignFlags(appearance.TextOptions.HAlignment, IsNumber(value)) | TextFormatFlags.VerticalCenter |
                        TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            var textRect = new Rectangle(rect.X + 3, rect.Y, rect.Width - 6, rect.Height - 1);
            TextRenderer.DrawText(g, Fit(column.DisplayFormat.GetDisplayText(value), appearance.Font ?? font, textRect.Width), appearance.Font ?? font, textRect,
                                  appearance.ForeColor.IsEmpty ? fore : appearance.ForeColor, flags);
            if (handle == focusedRowHandle && column == focusedColumn && OptionsSelection.EnableAppearanceFocusedCell && grid.Focused)
                ControlPaint.DrawFocusRectangle(g, new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1));
        }

        /// <summary>The text cut with an ellipsis to fit the width (Mono's TextRenderer clips one line instead).</summary>
        private static string Fit(string text, Font font, int width)
        {
            if (string.IsNullOrEmpty(text) || TextRenderer.MeasureText(text, font).Width <= width)
                return text;
            int n = text.Length;
            while (n > 0 && TextRenderer.MeasureText(text.Substring(0, n) + "\u2026", font).Width > width)
                n--;
            return text.Substring(0, n) + "\u2026";
        }

        #endregion

        #region Hit test, mouse and keys

        /// <summary>What lies under a point given in the grid control's client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo();
            var grid = GridControl;
            if (grid == null || point.X < 0 || point.Y < 0 || point.X >= ClientWidth || point.Y >= grid.ClientSize.Height)
                return info;
            CalcColumns();
            for (int i = 0; i < layoutColumns.Count; i++)
                if (point.X >= layoutLefts[i] && point.X < layoutLefts[i] + layoutWidths[i])
                    info.Column = layoutColumns[i];
            if (point.Y < HeaderHeight)
            {
                info.HitTest = info.Column != null ? GridHitTest.Column : GridHitTest.None;
            }
            else if (point.Y >= DataBottom)
            {
                info.HitTest = OptionsView.ShowFooter ? GridHitTest.Footer : GridHitTest.None;
            }
            else
            {
                int handle = topRowIndex + (point.Y - HeaderHeight) / RowHeight;
                if (handle < rows.Count)
                {
                    info.RowHandle = handle;
                    info.HitTest = info.Column != null ? GridHitTest.RowCell : GridHitTest.Row;
                }
                else
                {
                    info.HitTest = GridHitTest.EmptyRow;
                    info.Column = null;
                }
            }
            return info;
        }

        internal void HandleMouseDown(MouseEventArgs e)
        {
            var info = CalcHitInfo(e.Location);
            downHit = info;
            CloseEditor();
            if (editor != null || !info.InRow)
                return;
            bool wasFocused = info.RowHandle == focusedRowHandle && info.Column == focusedColumn;
            FocusedRowHandle = info.RowHandle;
            if (info.Column != null)
                FocusedColumn = info.Column;
            var mode = OptionsBehavior.EditorShowMode;
            if (e.Button == MouseButtons.Left && info.InRowCell &&
                (mode == EditorShowMode.Default || mode == EditorShowMode.MouseDown || (mode == EditorShowMode.MouseDownFocused && wasFocused)))
                ShowEditor();
        }

        internal void HandleMouseUp(MouseEventArgs e)
        {
            var info = CalcHitInfo(e.Location);
            var down = downHit;
            downHit = null;
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu(info, e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left || down == null || editor != null)
                return;
            if (info.InColumn && down.InColumn && info.Column == down.Column)
            {
                ToggleSort(info.Column);
            }
            else if (info.InRowCell && down.InRowCell && info.RowHandle == down.RowHandle && info.Column == down.Column)
            {
                var mode = OptionsBehavior.EditorShowMode;
                if (mode == EditorShowMode.MouseUp || mode == EditorShowMode.Click)
                    ShowEditor();
            }
        }

        internal void HandleMouseWheel(MouseEventArgs e)
        {
            TopRowIndex -= e.Delta / 40;
        }

        private void ShowMenu(GridHitInfo info, Point point)
        {
            GridMenuType type;
            if (info.InColumn)
            {
                if (!OptionsMenu.EnableColumnMenu)
                    return;
                type = GridMenuType.Column;
            }
            else if (info.InFooter)
            {
                if (!OptionsMenu.EnableFooterMenu)
                    return;
                type = GridMenuType.Summary;
            }
            else
            {
                type = info.InRow ? GridMenuType.Row : GridMenuType.User;
            }
            var e = new PopupMenuShowingEventArgs(type, null, info, point);
            OnPopupMenuShowing(e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0)
                e.Menu.ShowPopup(GridControl, point);
        }

        /// <summary>Raises PopupMenuShowing, then lets the GridControl add its items; override to add a view's own items.</summary>
        protected virtual void OnPopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            PopupMenuShowing?.Invoke(this, e);
            if (GridControl != null)
                GridControl.OnViewPopupMenuShowing(this, e);
        }

        internal void HandleKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled)
                return;
            var columns = VisibleColumns;
            int columnIndex = columns.IndexOf(focusedColumn);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    FocusedRowHandle = focusedRowHandle - 1;
                    break;
                case Keys.Down:
                    FocusedRowHandle = focusedRowHandle < 0 ? 0 : focusedRowHandle + 1;
                    break;
                case Keys.PageUp:
                    FocusedRowHandle = focusedRowHandle - RowCapacity;
                    break;
                case Keys.PageDown:
                    FocusedRowHandle = Math.Max(0, focusedRowHandle) + RowCapacity;
                    break;
                case Keys.Home:
                    FocusedRowHandle = 0;
                    break;
                case Keys.End:
                    FocusedRowHandle = rows.Count - 1;
                    break;
                case Keys.Left:
                    if (columnIndex > 0)
                        FocusedColumn = columns[columnIndex - 1];
                    break;
                case Keys.Right:
                    if (columnIndex < columns.Count - 1)
                        FocusedColumn = columns[columnIndex + 1];
                    break;
                case Keys.F2:
                case Keys.Enter:
                    ShowEditor();
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        #endregion

        #region Editing

        /// <summary>True while a cell editor is open.</summary>
        public bool IsEditing
        {
            get { return editor != null; }
        }

        /// <summary>The open cell editor control, or null.</summary>
        public Control ActiveEditor
        {
            // This can be a plain TextBox in this stub, whereas the DevExpress ActiveEditor is
            // always a BaseEdit.
            get { return editor; }
        }

        /// <summary>
        /// Opens the editor of the focused cell when the view, the column and the row property allow
        /// editing and no ShowingEditor handler cancels.
        /// </summary>
        public void ShowEditor()
        {
            var grid = GridControl;
            var column = focusedColumn;
            if (editor != null || grid == null || column == null || !column.Visible || !IsValidFocusedDataRow() ||
                !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
                return;
            var row = GetFocusedRow();
            var property = FindProperty(row, column.FieldName);
            if (property == null || property.IsReadOnly)
                return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel)
                return;
            MakeRowVisible(focusedRowHandle);
            LayoutChanged();
            editRow = row;
            editColumn = column;
            editor = CreateEditor(column, property.GetValue(row));
            editor.Bounds = GetCellBounds(focusedRowHandle, column);
            editor.Font = grid.Font;
            editor.KeyDown += EditorKeyDown;
            editor.Leave += EditorLeave;
            grid.Controls.Add(editor);
            editor.BringToFront();
            if (editor.Controls.Count > 0)
                editor.Controls[0].Focus();
            else
                editor.Focus();
        }

        /// <summary>
        /// The column's own editor (ColumnEdit.CreateEditor, raising the item's events) holding the value,
        /// or a text box; a combo box closes once an item is chosen.
        /// </summary>
        private Control CreateEditor(GridColumn column, object value)
        {
            var edit = column.ColumnEdit != null ? column.ColumnEdit.CreateEditor() : null;
            if (edit == null)
            {
                var textBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Text = Convert.ToString(value) };
                textBox.SelectAll();
                editorValue = () => textBox.Text;
                return textBox;
            }
            edit.LoadEditValue(value);
            editorValue = () => edit.EditValue;
            var combo = edit as ComboBoxEdit;
            if (combo != null)
                combo.SelectedIndexChanged += (s, e) => GridControl.BeginInvoke(new MethodInvoker(() =>
                {
                    if (editor == edit)
                        CloseEditor();
                }));
            return edit;
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CloseEditor();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HideEditor();
            }
            else
            {
                return;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
            if (editor == null && GridControl != null)
                GridControl.Focus();
        }

        private void EditorLeave(object sender, EventArgs e)
        {
            if (closingEditor || sender != editor)
                return;
            CloseEditor();
            HideEditor();
        }

        /// <summary>
        /// Validates the open editor's value (conversion, then ValidatingEditor) and writes it to the row;
        /// false when it was rejected.
        /// </summary>
        public bool PostEditor()
        {
            if (editor == null)
                return true;
            var property = FindProperty(editRow, editColumn.FieldName);
            if (property == null || List == null || !List.Contains(editRow))
                return true;
            object value;
            if (!TryConvert(editorValue(), property.PropertyType, out value))
                return false;
            var e = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, e);
            if (!e.Valid || !TryConvert(e.Value, property.PropertyType, out value))
                return false;
            if (!Equals(value, property.GetValue(editRow)))
                property.SetValue(editRow, value);
            footerTexts = null;
            return true;
        }

        /// <summary>Posts the editor's value and closes it; a rejected value keeps the editor open.</summary>
        public void CloseEditor()
        {
            if (editor != null && PostEditor())
                HideEditor();
        }

        /// <summary>Closes the editor without saving its value.</summary>
        public void HideEditor()
        {
            if (editor == null || closingEditor)
                return;
            closingEditor = true;
            try
            {
                var control = editor;
                editor = null;
                editRow = null;
                editColumn = null;
                editorValue = null;
                bool hadFocus = control.ContainsFocus;
                control.Parent.Controls.Remove(control);
                if (GridControl != null && GridControl.IsHandleCreated)
                    GridControl.BeginInvoke(new MethodInvoker(control.Dispose));
                else
                    control.Dispose();
                if (hadFocus && GridControl != null)
                    GridControl.Focus();
            }
            finally
            {
                closingEditor = false;
            }
            LayoutChanged();
        }

        #endregion
    }
}
