using System;
using System.Drawing;
using DevExpress.Utils.Menu;

namespace Brarovo.UI.Common.Helpers
{
    public static class ContextMenuHelper
    {
        /// <summary>
        /// Adds an item that runs the handler when clicked (a grid's GridViewMenu, for example).
        /// </summary>
        public static DXMenuItem AddMenuItem(DXPopupMenu menu, string caption, Image image, EventHandler handler)
        {
            var item = new DXMenuItem(caption, handler, image);
            menu.Items.Add(item);
            return item;
        }
    }
}
