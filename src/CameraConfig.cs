/*
 * Edits one camera and its video driver settings in a DevExpress user control. Init fills the
 * combo boxes, the terminal list and the editors from the settings, with ignoreChanges raised so
 * that most change handlers do not write the loaded values back. After that, each editor handler
 * writes its value straight into the shared VideoDriverSettings object or into the camera's
 * SpyDevices collection, so the caller sees edits as they happen, with no separate save step. Init
 * must run before the user touches any editor, because the handlers dereference camera and
 * settings. Checking or unchecking a terminal also calls the IValidator callback if one was set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Common.Extensions;
using Brarovo.Framework.Data;
using Brarovo.VideoUtils.Protocol;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils
{
    public partial class CameraConfig : XtraUserControl, IValidator
    {
        /// <summary>
        /// Display strings for the video type and resolution choices. The handlers compare the
        /// selected combo text against these, so the same strings must be used both to fill the
        /// combos and to test the selection.
        /// </summary>
        private readonly string videoTypesStandard = Resources.CameraConfigStandardWindowsCamera;
        private readonly string videoTypesIPAXIS = Resources.CameraConfigIPCameraAXIS;
        private readonly string resolutionDefault = Resources.CameraConfigFromDriver;
        private Camera camera;
        private VideoDriverSettings settings;
        private bool valid = true;
        private string validInfo;
        private Callback validCallback;
        /// <summary>
        /// Raised during Init so that value-changed events caused by loading do not write back into
        /// settings or camera. The video type and URL handlers do not check it.
        /// </summary>
        private bool ignoreChanges;

        public CameraConfig()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        public void Init(Camera camera, VideoDriverSettings settings)
        {
            try
            {
                comboVideoType.Properties.Items.Clear();
                // A device path of "IPCamera" leaves only the IP camera type in the list, so the
                // standard Windows camera cannot be chosen for it.
                if (settings.DevicePath != "IPCamera")
                    comboVideoType.Properties.Items.Add(videoTypesStandard);
                comboVideoType.Properties.Items.Add(videoTypesIPAXIS);

                comboBoxResolution.Properties.Items.Clear();
                // The first entry means width and height come from the driver and is stored as
                // 0x0. The two fixed sizes map to exact pixel values in the resolution handler.
                comboBoxResolution.Properties.Items.Add(resolutionDefault);
                comboBoxResolution.Properties.Items.Add("640x480");
                comboBoxResolution.Properties.Items.Add("320x240");

                // The video type handler below does not look at ignoreChanges, so the type
                // selected in Init writes straight back into settings.
                ignoreChanges = true;

                this.camera = camera;
                this.settings = settings;
                foreach (Terminal terminal in EntityManager.INSTANCE.GetAll<Terminal>())
                {
                    // Deleted and anonymous terminals are left out. Each listed terminal starts
                    // checked when it is already in camera.SpyDevices.
                    if (!terminal.Deleted && !terminal.Anonymous)
                    {
                        listBoxTerminals.Items.Add(terminal, camera.SpyDevices.Contains(terminal));
                    }
                }
                sePortNumber.Text = settings.PortNumber.ToString();
                // A stored IP camera name selects that entry. Otherwise the first item is used,
                // which is the standard camera unless the device path is "IPCamera". Selecting the
                // type also shows or hides the URL and DirectShow editors.
                if (settings.IpCameraName != null && settings.IpCameraName != "")
                    comboVideoType.EditValue = settings.IpCameraName;
                else if (comboVideoType.Properties.Items.Count > 0)
                    comboVideoType.EditValue = comboVideoType.Properties.Items[0];

                // Either dimension at zero or below means the driver default. Otherwise, for
                // example, 640 and 480 become "640x480", matching a list item.
                if (settings.Width <= 0 || settings.Height <= 0)
                    comboBoxResolution.EditValue = resolutionDefault;
                else
                    comboBoxResolution.EditValue = settings.Width.ToString() + "x" + settings.Height.ToString();

                checkEditUseDirectShow.Checked = settings.UseDirectShowToCapture;
                textEditURL.Text = settings.IpCameraURL;
            }
            finally
            {
                // Cleared in finally so that a failure while loading does not leave later edits
                // ignored.
                ignoreChanges = false;
            }
        }

        private void listBoxTerminals_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (ignoreChanges)
            {
                return;
            }

            // e.State is the new state, so a check adds the terminal to the camera's list and an
            // uncheck removes it.
            var terminal = (Terminal)listBoxTerminals.Items[e.Index].Value;
            if (e.State == CheckState.Checked)
            {
                camera.SpyDevices.Add(terminal);
            }
            else
            {
                camera.SpyDevices.Remove(terminal);
            }

            if (validCallback != null)
            {
                validCallback();
            }
        }

        private void sePortNumber_EditValueChanged(object sender, EventArgs e)
        {
            if (ignoreChanges)
                return;

            // The spin editor's range, 1 to 65535 as set in the designer, bounds the port written
            // here.
            settings.PortNumber = Int32.Parse(sePortNumber.Text);
        }

        private void comboVideoType_SelectedValueChanged(object sender, EventArgs e)
        {
            // The standard type sets IpCameraName to empty, which Init reads back as no IP camera
            // and so selects the first item. Any other type stores its display text as the name
            // and switches the form to URL entry, disabling the port.
            if ((comboVideoType.EditValue as string) == videoTypesStandard)
            {
                settings.IpCameraName = "";
                labelIPURL.Visible = false;
                textEditURL.Visible = false;
                sePortNumber.Enabled = true;
                checkEditUseDirectShow.Visible = true;
            }
            else
            {
                settings.IpCameraName = comboVideoType.EditValue as string;
                labelIPURL.Visible = true;
                textEditURL.Visible = true;
                sePortNumber.Enabled = false;
                checkEditUseDirectShow.Visible = false;
            }
        }

        private void comboBoxResolution_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ignoreChanges)
                return;

            // Both the driver default and any unrecognised text store 0x0, which Init shows as the
            // driver default item.
            if ((comboBoxResolution.EditValue as string) == resolutionDefault)
            {
                settings.Width = 0;
                settings.Height = 0;
            }
            else
            {
                string s = (comboBoxResolution.EditValue as string);
                if (s == "640x480")
                {
                    settings.Width = 640;
                    settings.Height = 480;
                }
                else if (s == "320x240")
                {
                    settings.Width = 320;
                    settings.Height = 240;
                }
                else
                {
                    settings.Width = 0;
                    settings.Height = 0;
                }
            }
        }

        private void textEditURL_EditValueChanged(object sender, EventArgs e)
        {
            // Runs without the ignoreChanges check, so loading the URL in Init writes the same
            // text back.
            settings.IpCameraURL = textEditURL.Text;
        }

        #region Члены IValidator

        public bool Valid
        {
            get { return valid; }
        }

        public string Info
        {
            get { return validInfo; }
        }

        /// <summary>
        /// Set by the host and invoked after each terminal check change, so the host can re-read
        /// Valid and Info.
        /// </summary>
        public Callback Callback
        {
            set { validCallback = value; }
        }
        #endregion

        private void sbStorageEdit_Click(object sender, EventArgs e)
        {
            // The storage editor receives the agent URL for this camera, wrappers for every
            // not-deleted camera, a wrapper for this camera, and whether this camera is not yet
            // stored.
            using (var storageEditForm = new VideoStorageEdit(
                AgentHelper.GetAgentUrl(camera.AgentId.GetValueOrFakeDefault()),
                CameraWrapper.GetAllFromEntity(),
                new CameraWrapper(camera),
                CameraWrapper.IsNewCamera(camera)))
            {
                // The form's DialogResult is checked before showing, so a form whose construction
                // leaves it at Cancel is never shown.
                if (storageEditForm.DialogResult != DialogResult.Cancel)
                {
                    storageEditForm.ShowDialog();
                }
            }
        }

        private void checkEditUseDirectShow_EditValueChanged(object sender, EventArgs e)
        {
            if (ignoreChanges)
            {
                return;
            }

            settings.UseDirectShowToCapture = checkEditUseDirectShow.Checked;
        }
    }
}
