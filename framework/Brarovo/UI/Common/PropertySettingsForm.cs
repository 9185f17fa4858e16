/*
 * Shows an object in a PropertyGrid, which edits it in place. The OK and Cancel buttons set
 * DialogResult and so close the modal form, and Enter and Escape map to them. Cancel does not undo
 * edits the grid has already written to the object.
 */
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Common.Props;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// A modal form that edits an object in a property grid, with OK and Cancel.
    /// </summary>
    public class PropertySettingsForm : Form
    {
        private readonly PropertyGrid propertyGrid;

        public PropertySettingsForm(object settings, string caption)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 420);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            propertyGrid = new PropertyGrid
            {
                Dock = DockStyle.Fill,
                ToolbarVisible = false,
                SelectedObject = settings
            };
            var okButton = new Button { Text = CommonTexts.Ok, DialogResult = DialogResult.OK, Width = 90 };
            var cancelButton = new Button { Text = CommonTexts.Cancel, DialogResult = DialogResult.Cancel, Width = 90 };
            var buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                Height = 36,
                Padding = new Padding(4)
            };
            // In a right-to-left flow the first control added sits rightmost, so Cancel ends up at
            // the right edge with OK to its left.
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            // The grid is added before the panel docked at the bottom. WinForms docks controls in
            // reverse z-order, so the panel takes the bottom strip first and the grid fills what
            // remains.
            Controls.Add(propertyGrid);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The edited object.
        /// </summary>
        public object SelectedObject
        {
            get { return propertyGrid.SelectedObject; }
        }
    }
}
