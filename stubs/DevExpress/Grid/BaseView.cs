// Stand-in for the DevExpress WinForms suite: the base of grid views, its enums and the custom sort arguments.
using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }

    /// <summary>A view of a GridControl's data.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private int initCount;

        public BaseView()
        {
            Name = string.Empty;
        }

        public string Name { get; set; }

        /// <summary>True between BeginInit and EndInit.</summary>
        public bool IsLoading
        {
            get { return initCount > 0; }
        }

        public virtual GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                LayoutChanged();
            }
        }

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0)
                RefreshData();
        }

        /// <summary>Reads the grid's data source again.</summary>
        public virtual void RefreshData()
        {
        }

        /// <summary>Lays the view out again and repaints it.</summary>
        public virtual void LayoutChanged()
        {
            if (gridControl != null && !IsLoading)
                gridControl.Invalidate();
        }
    }

    /// <summary>Compares two rows for a column whose SortMode is Custom; set Result and Handled.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1,
                                         int listSourceRowIndex2, ColumnSortOrder sortOrder)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }

        /// <summary>Negative, zero or positive as row 1 goes before, with or after row 2 in ascending order.</summary>
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}
