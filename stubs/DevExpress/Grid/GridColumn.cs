// Stand-in for the DevExpress WinForms suite: grid columns, their options and sort settings.
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>One column: the row property it shows (FieldName), its caption, place, width and editing options.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class GridColumn : Component
    {
        private string caption = string.Empty;
        private int visibleIndex = -1;
        private int width = 75;

        public GridColumn()
        {
            FieldName = string.Empty;
            Name = string.Empty;
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            AppearanceCell = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            GroupFormat = new FormatInfo();
            Summary = new GridSummaryItemCollection();
        }

        /// <summary>The view holding this column (set when it is added to the view's Columns).</summary>
        public GridView View { get; internal set; }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo GroupFormat { get; private set; }
        public GridSummaryItemCollection Summary { get; private set; }

        [Localizable(true)]
        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Changed(); }
        }

        /// <summary>Caption, or the field name when no caption is set.</summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(caption) ? FieldName : caption;
        }

        /// <summary>Shown or hidden; a column is hidden until made visible (as in the designer's resources).</summary>
        [Localizable(true)]
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                // Visible = true stores int.MaxValue / 2, so VisibleIndex then reads that number
                // rather than the column's place among the visible columns, which is what
                // DevExpress reports.
                visibleIndex = value ? int.MaxValue / 2 : -1;
                Changed();
            }
        }

        /// <summary>Place among the visible columns; -1 hides the column.</summary>
        [Localizable(true)]
        public int VisibleIndex
        {
            get { return visibleIndex; }
            // Only this column's index is set here; DevExpress renumbers the other visible columns
            // around the new place, and this stub does not.
            set { visibleIndex = value < 0 ? -1 : value; Changed(); }
        }

        [Localizable(true)]
        public int Width
        {
            get { return width; }
            set { width = value < 1 ? 1 : value; Changed(); }
        }

        /// <summary>Position in the view's Columns collection.</summary>
        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }

        /// <summary>The first item of Summary, made (as None) when there is none.</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                foreach (var item in Summary)
                {
                    var columnItem = item as GridColumnSummaryItem;
                    if (columnItem != null)
                        return columnItem;
                }
                var created = new GridColumnSummaryItem();
                Summary.Add(created);
                return created;
            }
        }

        /// <summary>Sort order of this column in the view's SortInfo.</summary>
        public ColumnSortOrder SortOrder
        {
            get
            {
                if (View != null)
                {
                    foreach (var info in View.SortInfo)
                        if (info.Column == this)
                            return info.SortOrder;
                }
                return ColumnSortOrder.None;
            }
            set
            {
                if (View == null)
                    return;
                // Changing the order removes the column's entry and appends a new one, so the
                // column becomes the last sort column; DevExpress keeps a sorted column's
                // SortIndex when only its order changes.
                for (int i = View.SortInfo.Count - 1; i >= 0; i--)
                    if (View.SortInfo[i].Column == this)
                        View.SortInfo.RemoveAt(i);
                if (value != ColumnSortOrder.None)
                    View.SortInfo.Add(new GridColumnSortInfo(this, value));
            }
        }

        private void Changed()
        {
            if (View != null)
                View.LayoutChanged();
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowMove = true;
            AllowGroup = DefaultBoolean.Default;
        }

        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
        public bool AllowMove { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowAutoFilter = true;
            AllowFilter = true;
            ImmediateUpdateAutoFilter = true;
        }

        public bool AllowAutoFilter { get; set; }
        public bool AllowFilter { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; }
    }

    /// <summary>The columns of a view; adding a column ties it to the view.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        public GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.View = null;
            base.ClearItems();
            view.LayoutChanged();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sort columns of a view, first one first; every change sorts the rows again.</summary>
    public class GridColumnSortInfoCollection : ChangedCollection<GridColumnSortInfo>
    {
        public GridColumnSortInfoCollection(GridView view)
        {
            Changed += (s, e) => view.RefreshData();
        }
    }
}
