// Stand-in for the DevExpress WinForms suite: grid view options, appearances, event arguments, hit info and row menu.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    public enum GridMenuType
    {
        User,
        Summary,
        Column,
        Group,
        Row
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridOptionsView
    {
        public GridOptionsView()
        {
            ShowGroupPanel = true;
        }

        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        /// <summary>Shows the footer with the column summaries.</summary>
        public bool ShowFooter { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            Editable = true;
        }

        /// <summary>False makes every cell read-only.</summary>
        public bool Editable { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridOptionsCustomization
    {
        public GridOptionsCustomization()
        {
            AllowColumnMoving = true;
        }

        public bool AllowColumnMoving { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridOptionsFilter
    {
        public GridOptionsFilter()
        {
            AllowColumnMRUFilterList = true;
            AllowFilterEditor = true;
            AllowMRUFilterList = true;
        }

        public bool AllowColumnMRUFilterList { get; set; }
        public bool AllowFilterEditor { get; set; }
        public bool AllowMRUFilterList { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridOptionsMenu
    {
        public GridOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
            EnableGroupPanelMenu = true;
        }

        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridOptionsSelection
    {
        public GridOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
        }

        public bool EnableAppearanceFocusedCell { get; set; }
    }

    /// <summary>Appearances of the view's elements; the stand-in paints with FocusedRow, OddRow, HeaderPanel and HorzLine.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridViewAppearances
    {
        /// <summary>
        /// Only eight appearances are created in this stub, while the DevExpress class has further
        /// ones such as Row, EvenRow, GroupRow and FooterPanel.
        /// </summary>
        public GridViewAppearances()
        {
            FixedLine = new AppearanceObject();
            FocusedCell = new AppearanceObject();
            FocusedRow = new AppearanceObject();
            HeaderPanel = new AppearanceObject();
            HideSelectionRow = new AppearanceObject();
            HorzLine = new AppearanceObject();
            OddRow = new AppearanceObject();
            SelectedRow = new AppearanceObject();
        }

        public AppearanceObject FixedLine { get; private set; }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject FocusedRow { get; private set; }
        public AppearanceObject HeaderPanel { get; private set; }
        public AppearanceObject HideSelectionRow { get; private set; }
        public AppearanceObject HorzLine { get; private set; }
        public AppearanceObject OddRow { get; private set; }
        public AppearanceObject SelectedRow { get; private set; }
    }

    /// <summary>Raised for each painted cell; the handler may change Appearance (colors, font).</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// Raised before a right-click menu shows. For rows Menu starts null: a handler sets it (a GridViewMenu)
    /// and fills its Items; the menu shows when Allow is true and it has items.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// This stub defines only these six hit-test kinds, while DevExpress also reports others such
    /// as RowIndicator and GroupPanel.
    /// </summary>
    public enum GridHitTest
    {
        None,
        Column,
        RowCell,
        Row,
        EmptyRow,
        Footer
    }

    /// <summary>What lies under a point of the grid: the element, the column and the row handle.</summary>
    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridHitTest HitTest { get; internal set; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.Row; }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        public bool InColumn
        {
            get { return HitTest == GridHitTest.Column; }
        }

        public bool InFooter
        {
            get { return HitTest == GridHitTest.Footer; }
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The menu of a grid view's rows.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(Views.Grid.GridView view)
        {
            View = view;
        }

        public Views.Grid.GridView View { get; private set; }
    }
}
