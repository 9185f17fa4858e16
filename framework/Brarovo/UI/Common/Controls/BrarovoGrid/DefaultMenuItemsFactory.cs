/*
 * Builds the list of items that BrarovoGrid appends to a view's popup menu. Column-header menus
 * get the hide-column and field-chooser items. Row and user menus get add, edit and delete, plus
 * the clipboard items when the view is a BrarovoGridView. Any other menu type gets an empty list,
 * and the grid adds nothing for it. Because the method is virtual, a subclass can change the items
 * and be assigned through MenuItemsFactory.
 */
using System.Collections.Generic;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
    /// <summary>
    /// Makes a BrarovoGrid's own context-menu items, as its Show* flags allow.
    /// </summary>
    public class DefaultMenuItemsFactory
    {
        public virtual List<DXMenuItem> CreateMenuItems(BrarovoGrid grid, GridView view, PopupMenuShowingEventArgs e)
        {
            var items = new List<DXMenuItem>();
            if (e.MenuType == GridMenuType.Column)
            {
                var column = e.HitInfo == null ? null : e.HitInfo.Column;
                if (grid.ColumnsRemovingAvailable && column != null)
                    items.Add(new DXMenuItem("Скрыть колонку", (s, a) => column.Visible = false));
                if (grid.UseFieldChooser)
                    items.Add(new DXMenuItem("Выбор колонок...", (s, a) => grid.ShowFieldChooser()));
                return items;
            }
            if (e.MenuType != GridMenuType.Row && e.MenuType != GridMenuType.User)
                return items;

            // Edit, delete and the clipboard items need a focused data row, but add is offered
            // even on an empty grid.
            bool row = view.IsValidFocusedDataRow();
            if (grid.ShowAddMenuItem)
                items.Add(new DXMenuItem("Добавить", (s, a) => grid.AddRow(view)));
            if (grid.ShowEditMenuItem && row)
                items.Add(new DXMenuItem("Изменить", (s, a) => view.ShowEditor()));
            if (grid.ShowDeleteMenuItem && row)
                items.Add(new DXMenuItem("Удалить", (s, a) => grid.DeleteFocusedRow(view)));

            var brarovoView = view as BrarovoGridView;
            if (grid.ShowClipboardMenu && brarovoView != null && row)
            {
                var first = items.Count;
                if (brarovoView.AllowCopy)
                    items.Add(new DXMenuItem("Копировать", (s, a) => brarovoView.CopyCell()));
                if (brarovoView.AllowCut)
                    items.Add(new DXMenuItem("Вырезать", (s, a) => brarovoView.CutCell()));
                if (brarovoView.AllowPaste)
                    items.Add(new DXMenuItem("Вставить", (s, a) => brarovoView.PasteCell()));
                // The clipboard items start a new group only when other items come before them;
                // the grid itself marks the first item when the menu already had entries.
                if (first > 0 && items.Count > first)
                    items[first].BeginGroup = true;
            }
            return items;
        }
    }
}
