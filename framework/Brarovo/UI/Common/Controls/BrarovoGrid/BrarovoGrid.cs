using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Framework.Common;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using log4net;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
    /// <summary>
    /// A grid with its own context-menu items (add, edit, delete, clipboard, hide column, field
    /// chooser), Ctrl+click sorting by several columns and a column layout kept in a file.
    /// </summary>
    public class BrarovoGrid : GridControl
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(BrarovoGrid));

        public BrarovoGrid()
        {
            ShowContextMenu = true;
            ShowClipboardMenu = true;
            ColumnsRemovingAvailable = true;
            RestoreLayout = true;
            MenuItemsFactory = new DefaultMenuItemsFactory();
        }

        /// <summary>
        /// False turns the grid's own context-menu items off; the view's PopupMenuShowing
        /// handlers still build their menus.
        /// </summary>
        public bool ShowContextMenu { get; set; }
        public bool ShowAddMenuItem { get; set; }
        public bool ShowEditMenuItem { get; set; }
        public bool ShowDeleteMenuItem { get; set; }
        public bool ShowClipboardMenu { get; set; }

        /// <summary>
        /// The column header menu offers to hide the column.
        /// </summary>
        public bool ColumnsRemovingAvailable { get; set; }

        /// <summary>
        /// The column header menu offers the field chooser.
        /// </summary>
        public bool UseFieldChooser { get; set; }

        /// <summary>
        /// Ctrl+click on a column header adds that column to the sort instead of replacing it.
        /// </summary>
        public bool UseMultyColumnSortHelper { get; set; }

        /// <summary>
        /// The column layout (order, visibility, width) is read from its file when the grid is shown.
        /// </summary>
        public bool RestoreLayout { get; set; }

        /// <summary>
        /// The column layout is written to its file when the grid is closed.
        /// </summary>
        public bool SaveLayout { get; set; }

        public DefaultMenuItemsFactory MenuItemsFactory { get; set; }

        public FieldChooser Chooser { get; private set; }

        /// <summary>
        /// Makes Chooser for the columns of the main view.
        /// </summary>
        public void CreateFieldChooser()
        {
            if (Chooser == null)
                Chooser = new FieldChooser();
            var view = MainView as GridView;
            if (view != null)
                Chooser.UpdateColumns(view.Columns.Cast<GridColumn>().ToList());
        }

        internal void ShowFieldChooser()
        {
            if (Chooser == null)
                CreateFieldChooser();
            if (!Chooser.Visible)
                Chooser.Show(FindForm());
            Chooser.Activate();
        }

        /// <summary>
        /// Adds a new item to the data list (IBindingList.AddNew, else a new element of the list's
        /// type) and focuses its row.
        /// </summary>
        internal void AddRow(GridView view)
        {
            var list = DataList;
            if (list == null)
                return;
            var bindingList = list as System.ComponentModel.IBindingList;
            if (bindingList != null && bindingList.AllowNew)
            {
                bindingList.AddNew();
            }
            else
            {
                var listType = list.GetType().GetInterfaces().FirstOrDefault(
                    t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>));
                if (listType == null)
                    return;
                list.Add(Activator.CreateInstance(listType.GetGenericArguments()[0]));
            }
            RefreshDataSource();
            view.FocusedRowHandle = view.GetRowHandle(list.Count - 1);
        }

        internal void DeleteFocusedRow(GridView view)
        {
            var list = DataList;
            var index = view.GetDataSourceRowIndex(view.FocusedRowHandle);
            if (list == null || index < 0 || index >= list.Count)
                return;
            list.RemoveAt(index);
            RefreshDataSource();
        }

        protected override BaseView CreateDefaultView()
        {
            return new BrarovoGridView();
        }

        protected override void OnViewPopupMenuShowing(GridView view, PopupMenuShowingEventArgs e)
        {
            if (!ShowContextMenu || MenuItemsFactory == null)
                return;
            var items = MenuItemsFactory.CreateMenuItems(this, view, e);
            if (items.Count == 0)
                return;
            if (e.Menu == null)
                e.Menu = new GridViewMenu(view);
            if (e.Menu.Items.Count > 0)
                items[0].BeginGroup = true;
            foreach (var item in items)
                e.Menu.Items.Add(item);
            e.Allow = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var view = MainView as GridView;
            if (!UseMultyColumnSortHelper || view == null || e.Button != MouseButtons.Left || (ModifierKeys & Keys.Control) == 0)
            {
                base.OnMouseUp(e);
                return;
            }
            var hit = view.CalcHitInfo(e.Location);
            var kept = view.SortInfo.Where(s => s.Column != hit.Column).ToList();
            base.OnMouseUp(e);
            if (!hit.InColumn || hit.Column == null)
                return;
            kept.AddRange(view.SortInfo.Where(s => s.Column == hit.Column));
            view.SortInfo.Clear();
            view.SortInfo.AddRange(kept.ToArray());
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (RestoreLayout && !DesignMode)
                LoadLayout();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (SaveLayout && !DesignMode)
                StoreLayout();
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Chooser != null)
            {
                Chooser.Dispose();
                Chooser = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// &lt;home&gt;/Layouts/&lt;owner control type&gt;.&lt;grid name&gt;.layout
        /// </summary>
        private string LayoutFile
        {
            get
            {
                Control owner = Parent;
                while (owner != null && !(owner is ContainerControl))
                    owner = owner.Parent;
                var ownerName = owner != null ? owner.GetType().FullName : string.Empty;
                return Path.Combine(Config.HomePath, "Layouts", ownerName + "." + Name + ".layout");
            }
        }

        private static string ColumnKey(GridColumn column)
        {
            return string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
        }

        /// <summary>
        /// One line per column: key, visible index, width, separated by tabs.
        /// </summary>
        private void StoreLayout()
        {
            var view = MainView as GridView;
            if (view == null)
                return;
            try
            {
                var file = LayoutFile;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllLines(file, view.Columns.Cast<GridColumn>()
                    .Select(c => ColumnKey(c) + "\t" + c.VisibleIndex + "\t" + c.Width));
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to save grid layout", ex);
            }
        }

        private void LoadLayout()
        {
            var view = MainView as GridView;
            var file = LayoutFile;
            if (view == null || !File.Exists(file))
                return;
            try
            {
                foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                {
                    var column = view.Columns.Cast<GridColumn>().FirstOrDefault(c => ColumnKey(c) == parts[0]);
                    if (column == null)
                        continue;
                    column.VisibleIndex = int.Parse(parts[1]);
                    column.Width = int.Parse(parts[2]);
                }
            }
            catch (Exception ex)
            {
                Log.Warn("Failed to restore grid layout", ex);
            }
        }
    }
}
