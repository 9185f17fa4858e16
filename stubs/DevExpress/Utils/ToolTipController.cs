// Stand-in for the DevExpress WinForms suite: ToolTipController, a WinForms ToolTip whose text the owner supplies per mouse position.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>What to show: Object identifies the hovered thing (a new one re-shows the tip), Text is shown.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object @object, string text)
        {
            Object = @object;
            Text = text;
        }

        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tool tips over the controls attached by SetToolTipHost. On each mouse move over such a
    /// control (or any control inside it) GetActiveObjectInfo asks for the Info at that point, in the
    /// host's coordinates; its Text is shown in a WinForms ToolTip, no Info hides the tip.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, Control> hostOf = new Dictionary<Control, Control>();
        private object shownObject;
        private string shownText;

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Attaches a control (with the controls inside it): its mouse moves ask for tips.</summary>
        public void SetToolTipHost(Control host)
        {
            Hook(host, host);
        }

        /// <summary>Detaches a control attached by SetToolTipHost.</summary>
        public void RemoveToolTipHost(Control host)
        {
            var attached = new List<Control>();
            foreach (var pair in hostOf)
            {
                if (pair.Value == host)
                    attached.Add(pair.Key);
            }
            foreach (var control in attached)
            {
                control.MouseMove -= ControlMouseMove;
                control.MouseLeave -= ControlMouseLeave;
                control.ControlAdded -= ControlControlAdded;
                hostOf.Remove(control);
            }
            HideHint(host);
        }

        private void Hook(Control control, Control host)
        {
            if (hostOf.ContainsKey(control))
                return;
            hostOf[control] = host;
            control.MouseMove += ControlMouseMove;
            control.MouseLeave += ControlMouseLeave;
            control.ControlAdded += ControlControlAdded;
            foreach (Control child in control.Controls)
                Hook(child, host);
        }

        private void ControlControlAdded(object sender, ControlEventArgs e)
        {
            Control host;
            if (hostOf.TryGetValue((Control)sender, out host))
                Hook(e.Control, host);
        }

        private void ControlMouseLeave(object sender, EventArgs e)
        {
            Control host;
            if (hostOf.TryGetValue((Control)sender, out host))
                HideHint(host);
        }

        private void ControlMouseMove(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            Control host;
            if (!hostOf.TryGetValue(control, out host))
                return;
            Point position = control == host ? e.Location : host.PointToClient(control.PointToScreen(e.Location));
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(host, position);
            GetActiveObjectInfo?.Invoke(this, args);
            if (args.Info == null || string.IsNullOrEmpty(args.Info.Text))
            {
                HideHint(host);
                return;
            }
            if (Equals(args.Info.Object, shownObject) && args.Info.Text == shownText)
                return;
            shownObject = args.Info.Object;
            shownText = args.Info.Text;
            toolTip.Show(shownText, host, position.X + 12, position.Y + 18);
        }

        private void HideHint(Control host)
        {
            if (shownText == null)
                return;
            shownObject = null;
            shownText = null;
            toolTip.Hide(host);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
