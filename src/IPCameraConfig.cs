/*
 * Edits one IP camera's settings object and its set of terminals in place, with no copy kept. Init
 * must be called before any user input, because every handler writes straight into the settings
 * and camera that Init stores. Init fills the model, stream, resolution and terminal lists and
 * sets `ignoreChanges` so that the handlers its own assignments trigger keep the saved values.
 * After that, each control's change handler writes one value back. A model change rebuilds the
 * stream and driver lists, and a stream change turns the MJPEG-only controls on or off.
 */
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using DevExpress.XtraEditors;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.Common;
using Brarovo.VideoUtils;
using System;
using System.Windows.Forms;
using Brarovo.VideoUtils.Protocol;
using System.Linq;

namespace Brarovo.UI.VideoUtils {
    using Properties = Brarovo.VideoUtils.UI.Properties;

    public partial class IPCameraConfig : DevExpress.XtraEditors.XtraUserControl, IValidator {
        /// <summary>
        /// Its SpyDevices collection is changed directly when a terminal is checked or unchecked.
        /// </summary>
        private Camera camera;
        private Brarovo.Data.IPCameraSettings settings;

        private const bool valid = true;
        private string validInfo;

        /// <summary>
        /// Set through the Callback property. It is called after each terminal check change when it
        /// is not null.
        /// </summary>
        private Callback validCallback;

        /// <summary>
        /// True only while Init runs. It stops the terminal handler and makes the model handler
        /// keep the saved driver and stream.
        /// </summary>
        private bool ignoreChanges;

        public IPCameraConfig() {
            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        public void Init( Camera camera, Brarovo.Data.IPCameraSettings settings ) {
            try {
                ignoreChanges = true;
                this.camera = camera;
                this.settings = settings;
                bool found = false;
                comboCameraModel.Properties.Items.Clear();
                // Each model is added. The one whose ModelName matches the saved one is selected,
                // and if several match, the last one wins.
                foreach( VideoDriverType driverType in new System.Collections.Generic.List<VideoDriverType>( VideoDriverType.VALUES ) ) {
                    comboCameraModel.Properties.Items.Add( driverType );
                    if( driverType.ModelName == settings.ModelName ) {
                        // Setting EditValue runs ComboVideoTypeSelectedValueChanged. That fills
                        // comboStream for this model and keeps settings.DriverName if it is one of
                        // the model's drivers. The stream is set only after that.
                        comboCameraModel.EditValue = driverType;
                        comboStream.EditValue = VideoStreamType.Parse( settings.StreamType );
                        found = true;
                        checkWriteAudio.Visible = driverType.SupportAudio;
                    }
                }

                // When no model matches, the first model is selected. Because ignoreChanges is
                // set, the handler picks no stream, so the last stream is chosen here.
                if( !found ) {
                    if( comboCameraModel.Properties.Items.Count > 0 ) {
                        comboCameraModel.EditValue = comboCameraModel.Properties.Items[0];
                    }
                    if( comboStream.Properties.Items.Count > 0 ) {
                        comboStream.EditValue = comboStream.Properties.Items[comboStream.Properties.Items.Count - 1];
                    }
                }

                comboBoxResolution.Properties.Items.Clear();
                comboBoxResolution.Properties.Items.Add( Properties.Resources.IPCameraConfigResolutionDefault );
                foreach( var s in VideoStreamSize.VALUES ) {
                    comboBoxResolution.Properties.Items.Add( s.FriendlyName );
                }

                // Only terminals that are neither deleted nor anonymous are listed, and each
                // starts checked if the camera already has it.
                foreach( Terminal terminal in EntityManager.INSTANCE.GetAll<Terminal>().Where(t => !t.Deleted && !t.Anonymous) ) {
                    listBoxTerminals.Items.Add( terminal, camera.SpyDevices.Contains( terminal ) );
                }

                // A non-positive width or height shows the default entry. Otherwise the text is
                // built as, for example, "1280x720", and the resolution handler then looks it up
                // by friendly name.
                if ( settings.Width <= 0 || settings.Height <= 0) {
                    comboBoxResolution.EditValue = Properties.Resources.IPCameraConfigResolutionDefault;
                } else {
                    comboBoxResolution.EditValue = string.Format( "{0}x{1}", settings.Width, settings.Height );
                } 
                checkShowInfo.Checked = settings.BShowInfo;
                textEditURL.Text = settings.CameraIP;
                // The handler ignores this assignment, because an int EditValue is not a string.
                textEditCompression.EditValue = settings.Compression;
                textEditFPS.EditValue = settings.Fps;

                editLogin.Text = settings.Login;
                editPassword.Text = settings.Password;
                // A model that has no audio support forces the saved audio flag off before the
                // checkbox shows it.
                var videoDriver = (VideoDriverType) comboCameraModel.EditValue;
                if( !videoDriver.SupportAudio ) {
                    settings.BWriteAudio = false;
                }
                checkWriteAudio.Checked = settings.BWriteAudio.GetValueOrFakeDefault();
            }
            finally {
                ignoreChanges = false;
            }
        }

        /// <summary>
        /// e.State is the new state, so a checked item adds the terminal and an unchecked item
        /// removes it.
        /// </summary>
        private void ListBoxTerminalsItemCheck( object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e ) {
            if( ignoreChanges ) {
                return;
            }

            var terminal = (Terminal) listBoxTerminals.Items[e.Index].Value;
            if( e.State == CheckState.Checked ) {
                camera.SpyDevices.Add( terminal );
            }
            else {
                camera.SpyDevices.Remove( terminal );
            }

            if (validCallback != null) {
                validCallback();
            }
        }

        private void ComboVideoTypeSelectedValueChanged( object sender, EventArgs e ) {
            var type = (VideoDriverType) comboCameraModel.EditValue;
            checkWriteAudio.Visible = type.SupportAudio;

            // During Init a saved driver of this model is kept; otherwise the model's first driver.
            if( !ignoreChanges || !type.DriverNames.Contains( settings.DriverName ) ) {
                settings.DriverName = type.DriverNames[0];
            }
            settings.ModelName = type.ModelName;

            // The stream list is rebuilt for the model; a model with no supported streams leaves
            // it empty and disabled.
            comboStream.Properties.Items.Clear();
            if( type.SuportedStreams != null ) {
                comboStream.Enabled = true;
                comboStream.Properties.Items.AddRange( type.SuportedStreams );
            }
            else {
                comboStream.Enabled = false;
            }

            // The driver chooser appears only when the model has two or more drivers, and
            // selecting one writes settings.DriverName back through its handler.
            if( type.DriverNames.Count > 1 ) {
                labelDrivers.Visible = true;
                comboBoxDrivers.Visible = true;
                comboBoxDrivers.Properties.Items.Clear();
                comboBoxDrivers.Properties.Items.AddRange( type.DriverNames );
                comboBoxDrivers.EditValue = settings.DriverName;
            }
            else {
                labelDrivers.Visible = false;
                comboBoxDrivers.Visible = false;
            }

            // On a user change the last stream is selected, which runs ComboStreamEditValueChanged
            // and updates the MJPEG-only controls.
            if (!ignoreChanges && comboStream.Properties.Items.Count > 0)
                comboStream.EditValue = comboStream.Properties.Items[comboStream.Properties.Items.Count - 1];
        }

        /// <summary>
        /// Width and height are reset to 0 first. They are then taken from each size whose friendly
        /// name matches, so the last match wins, and a text with no match leaves 0x0.
        /// </summary>
        private void ComboBoxResolutionSelectedValueChanged( object sender, EventArgs e ) {
            if ( comboBoxResolution.EditValue as string == Properties.Resources.IPCameraConfigResolutionDefault ) {
                settings.Width = 0;
                settings.Height = 0;
            } else {
                string resolution = comboBoxResolution.EditValue as string;
                
                settings.Width = 0;
                settings.Height = 0;

                foreach ( var s in VideoStreamSize.VALUES.Where(s => s.FriendlyName == resolution) ) {
                    settings.Width = s.Width;
                    settings.Height = s.Height;
                }
            }
        }

        private void TextEditUrlEditValueChanged( object sender, EventArgs e ) {
            settings.CameraIP = textEditURL.Text;
        }

        /// <summary>
        /// A null or non-stream value is ignored.
        /// </summary>
        private void ComboStreamEditValueChanged( object sender, EventArgs e ) {
            var type = comboStream.EditValue as VideoStreamType;
            if( type == null ) {
                return;
            }

            settings.StreamType = type.Id;

            // Frame rate, compression, resolution and the info flag can be edited only for MJPEG.
            bool isMJpeg = (type.Id == VideoStreamType.StreamMJpeg.Id);
            textEditFPS.Enabled = isMJpeg;
            textEditCompression.Enabled = isMJpeg;
            comboBoxResolution.Enabled = isMJpeg;
            checkShowInfo.Enabled = isMJpeg;

            if ( !textEditFPS.Enabled )  {
                // Clearing the text re-enters the FPS handler with "", which sets "0" and then
                // stores Fps = 0.
                textEditFPS.Text = string.Empty;
            }

            if ( !textEditCompression.Enabled ) {
                textEditCompression.Text = string.Empty;
            }

            if ( !comboBoxResolution.Enabled ) {
                comboBoxResolution.Text = Properties.Resources.IPCameraConfigResolutionDefault;
            }
        }

        /// <summary>
        /// Only string values are handled. The int from Init and the decimal set after clamping
        /// both return at the null check.
        /// </summary>
        private void TextEditFpsEditValueChanged( object sender, EventArgs e ) {
            string str = textEditFPS.EditValue as string;
            if( str == null ) {
                return;
            }
            // An empty string becomes "0", and the handler runs again with "0".
            if( str == "" ) {
                textEditFPS.EditValue = "0";
                return;
            }
            // For example, "45" is converted to 45, which is above 30, so the stored value becomes
            // 30.
            settings.Fps = Convert.ToInt32( str );
            // The value is clamped to the editor maximum, which is 30 frames per second, both
            // in the settings and on display.
            if ( settings.Fps > textEditFPS.MaxDecimalValue ) {
                settings.Fps = (int) textEditFPS.MaxDecimalValue;
                textEditFPS.EditValue = textEditFPS.MaxDecimalValue;
            }
        }

        /// <summary>
        /// Works the same way as the FPS handler, with a maximum of 100.
        /// </summary>
        private void TextEditCompressionEditValueChanged( object sender, EventArgs e ) {
            string str = textEditCompression.EditValue as string;
            if( str == null ) {
                return;
            }
            if( str == "" ) {
                textEditCompression.EditValue = "0";
                return;
            }

            settings.Compression = Convert.ToInt32( str );
            // The value is clamped to the editor maximum, which is 100, both in the settings and
            // on display.
            if ( settings.Compression > textEditCompression.MaxDecimalValue ) {
                settings.Compression = (int) textEditCompression.MaxDecimalValue;
                textEditCompression.EditValue = textEditCompression.MaxDecimalValue;
            }
        }

        private void CheckShowInfoCheckedChanged( object sender, EventArgs e ) {
            settings.BShowInfo = checkShowInfo.Checked;
        }

        /// <summary>
        /// Returns the constant, whatever the input.
        /// </summary>
        public bool Valid {
            get {
                return valid;
            }
        }

        public String Info {
            get {
                return validInfo;
            }
        }

        public Callback Callback {
            set {
                validCallback = value;
            }
        }

        /// <summary>
        /// The storage editor gets the agent URL, all cameras, this camera and whether it is new.
        /// It is shown only if its DialogResult is not already Cancel after construction.
        /// </summary>
        private void SbStorageEditClick( object sender, EventArgs e ) {
            using( var edit = new VideoStorageEdit(AgentHelper.GetAgentUrl(camera.AgentId.GetValueOrFakeDefault()), CameraWrapper.GetAllFromEntity(), new CameraWrapper( camera ), CameraWrapper.IsNewCamera( camera ) ) ) {
                if (edit.DialogResult != DialogResult.Cancel) {
                    edit.ShowDialog();
                }
            }
        }

        private void EditLoginEditValueChanged( object sender, EventArgs e ) {
            settings.Login = editLogin.Text;
        }

        /// <summary>
        /// The password is stored as entered.
        /// </summary>
        private void EditPasswordEditValueChanged( object sender, EventArgs e ) {
            settings.Password = editPassword.Text;
        }

        private void CheckWriteAudioCheckedChanged( object sender, EventArgs e ) {
            settings.BWriteAudio = checkWriteAudio.Checked;
        }

        /// <summary>
        /// The extra settings come from the stored XML, or are new if it gives none. The external
        /// URL is taken from its own setting, or read from the XML when that setting is empty.
        /// </summary>
        private void ButtonExtraSettingsClick( object sender, EventArgs e ) {
            var extraSettings = SerializerHelper.DeserializeSettings<IPCameraExtraSettings>( settings.XmlExtraSettings ) ?? new IPCameraExtraSettings();
            extraSettings.ExternalCameraURL = settings.ExternalCameraURL;
            if ( string.IsNullOrEmpty( settings.ExternalCameraURL ) ) {
                extraSettings.ExternalCameraURL = Brarovo.VideoUtils.Protocol.IPCameraSettings.ReadOldExternalCameraUrl( settings.XmlExtraSettings );
            }
            // The form edits a copy, so cancelling leaves the stored settings unchanged.
            using( var propertySettingsForm = new PropertySettingsForm( extraSettings.GetCopy(), Properties.Resources.IPCameraSettingsEditExtra ) ) {
                if( propertySettingsForm.ShowDialog( this ) != DialogResult.OK ) {
                    return;
                }
                extraSettings = (IPCameraExtraSettings) propertySettingsForm.SelectedObject;
                // On OK, the edited object is serialized back, and its external URL is also copied
                // into its own setting.
                settings.XmlExtraSettings = SerializerHelper.SerializeSettings( extraSettings );
                settings.ExternalCameraURL = extraSettings.ExternalCameraURL;
            }
        }

        /// <summary>
        /// Runs when a driver is picked for a model that has several drivers, including when the
        /// model handler sets it.
        /// </summary>
        private void ComboBoxDriversSelectedIndexChanged( object sender, EventArgs e ) {
            settings.DriverName = (string) comboBoxDrivers.EditValue;
        }
    }
}
