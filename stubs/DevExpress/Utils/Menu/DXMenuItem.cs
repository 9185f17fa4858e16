// Stand-in for the DevExpress WinForms suite: popup menu items, shown as a WinForms ContextMenuStrip.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
            : this(string.Empty, null, null)
        {
        }

        public DXMenuItem(string caption, EventHandler click)
            : this(caption, click, null)
        {
        }

        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Image = image;
            Enabled = true;
            Visible = true;
            if (click != null)
                Click += click;
        }

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }

        public event EventHandler Click;

        /// <summary>Raises Click, as a click on the shown item does.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The WinForms item that shows this one and forwards its click.</summary>
        public virtual ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image);
            item.Enabled = Enabled;
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    /// <summary>A menu of items; ShowPopup shows it as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXMenuItem
    {
        public DXPopupMenu()
        {
            Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }

        /// <summary>The ContextMenuStrip holding the visible items.</summary>
        public ContextMenuStrip CreateContextMenuStrip()
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
            {
                if (!item.Visible)
                    continue;
                if (item.BeginGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(item.CreateToolStripItem());
            }
            return strip;
        }

        public void ShowPopup(Control control, Point location)
        {
            var strip = CreateContextMenuStrip();
            strip.Closed += (s, e) => control.BeginInvoke(new MethodInvoker(strip.Dispose));
            strip.Show(control, location);
        }
    }
}
