namespace Brarovo.UI.VideoUtils {
    partial class IPCameraConfig {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( IPCameraConfig ) );
            this.textEditFPS = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
            this.labelCameraShootsCaption = new DevExpress.XtraEditors.LabelControl();
            this.cameraModel = new DevExpress.XtraEditors.LabelControl();
            this.labelResolution = new DevExpress.XtraEditors.LabelControl();
            this.listBoxTerminals = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.comboCameraModel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxResolution = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditURL = new DevExpress.XtraEditors.TextEdit();
            this.labelIPURL = new DevExpress.XtraEditors.LabelControl();
            this.labelFPS = new DevExpress.XtraEditors.LabelControl();
            this.labelCompression = new DevExpress.XtraEditors.LabelControl();
            this.textEditCompression = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
            this.checkShowInfo = new DevExpress.XtraEditors.CheckEdit();
            this.labelStream = new DevExpress.XtraEditors.LabelControl();
            this.comboStream = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbStorageEdit = new DevExpress.XtraEditors.SimpleButton();
            this.editPassword = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
            this.labelPassword = new DevExpress.XtraEditors.LabelControl();
            this.editLogin = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
            this.labelLogin = new DevExpress.XtraEditors.LabelControl();
            this.checkWriteAudio = new DevExpress.XtraEditors.CheckEdit();
            this.buttonExtraSettings = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxDrivers = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDrivers = new DevExpress.XtraEditors.LabelControl();
            ( (System.ComponentModel.ISupportInitialize) ( this.textEditFPS.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.listBoxTerminals ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboCameraModel.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboBoxResolution.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.textEditURL.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.textEditCompression.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.checkShowInfo.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboStream.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.editPassword.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.editLogin.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.checkWriteAudio.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboBoxDrivers.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // textEditFPS
            // 
            this.textEditFPS.AllowNegativNumber = true;
            this.textEditFPS.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditFPS.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            resources.ApplyResources( this.textEditFPS, "textEditFPS" );
            this.textEditFPS.MaxDecimalValue = new decimal( new int[] { 30, 0, 0, 0 } );
            this.textEditFPS.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.textEditFPS.Name = "textEditFPS";
            this.textEditFPS.Properties.AllowNegativNumber = true;
            this.textEditFPS.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditFPS.Properties.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.textEditFPS.Properties.Appearance.Options.UseBackColor = true;
            this.textEditFPS.Properties.Appearance.Options.UseFont = true;
            this.textEditFPS.Properties.ClearValueOnProprtiesChange = false;
            this.textEditFPS.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            this.textEditFPS.Properties.ErrorCaption = resources.GetString( "textEditFPS.Properties.ErrorCaption" );
            this.textEditFPS.Properties.ErrorMessage = resources.GetString( "textEditFPS.Properties.ErrorMessage" );
            this.textEditFPS.Properties.Mask.EditMask = resources.GetString( "textEditFPS.Properties.Mask.EditMask" );
            this.textEditFPS.Properties.Mask.MaskType = ( (DevExpress.XtraEditors.Mask.MaskType) ( resources.GetObject( "textEditFPS.Properties.Mask.MaskType" ) ) );
            this.textEditFPS.Properties.Mask.ShowPlaceHolders = ( (bool) ( resources.GetObject( "textEditFPS.Properties.Mask.ShowPlaceHolders" ) ) );
            this.textEditFPS.Properties.Mask.UseMaskAsDisplayFormat = ( (bool) ( resources.GetObject( "textEditFPS.Properties.Mask.UseMaskAsDisplayFormat" ) ) );
            this.textEditFPS.Properties.MaxDecimalValue = new decimal( new int[] { 30, 0, 0, 0 } );
            this.textEditFPS.Properties.MaxLength = 100;
            this.textEditFPS.Properties.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.textEditFPS.Properties.SelectAllOnEnter = true;
            this.textEditFPS.SelectAllOnEnter = true;
            this.textEditFPS.EditValueChanged += new System.EventHandler( this.TextEditFpsEditValueChanged );
            // 
            // labelCameraShootsCaption
            // 
            resources.ApplyResources( this.labelCameraShootsCaption, "labelCameraShootsCaption" );
            this.labelCameraShootsCaption.Name = "labelCameraShootsCaption";
            // 
            // cameraModel
            // 
            resources.ApplyResources( this.cameraModel, "cameraModel" );
            this.cameraModel.Name = "cameraModel";
            // 
            // labelResolution
            // 
            resources.ApplyResources( this.labelResolution, "labelResolution" );
            this.labelResolution.Name = "labelResolution";
            // 
            // listBoxTerminals
            // 
            resources.ApplyResources( this.listBoxTerminals, "listBoxTerminals" );
            this.listBoxTerminals.CheckOnClick = true;
            this.listBoxTerminals.ColumnWidth = 120;
            this.listBoxTerminals.DisplayMember = "FriendlyName";
            this.listBoxTerminals.Name = "listBoxTerminals";
            this.listBoxTerminals.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler( this.ListBoxTerminalsItemCheck );
            // 
            // comboCameraModel
            // 
            resources.ApplyResources( this.comboCameraModel, "comboCameraModel" );
            this.comboCameraModel.Name = "comboCameraModel";
            this.comboCameraModel.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "comboCameraModel.Properties.Buttons" ) ) ) ) } );
            this.comboCameraModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCameraModel.SelectedValueChanged += new System.EventHandler( this.ComboVideoTypeSelectedValueChanged );
            // 
            // comboBoxResolution
            // 
            resources.ApplyResources( this.comboBoxResolution, "comboBoxResolution" );
            this.comboBoxResolution.Name = "comboBoxResolution";
            this.comboBoxResolution.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "comboBoxResolution.Properties.Buttons" ) ) ) ) } );
            this.comboBoxResolution.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxResolution.SelectedValueChanged += new System.EventHandler( this.ComboBoxResolutionSelectedValueChanged );
            // 
            // textEditURL
            // 
            resources.ApplyResources( this.textEditURL, "textEditURL" );
            this.textEditURL.Name = "textEditURL";
            this.textEditURL.Properties.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.textEditURL.Properties.Appearance.Options.UseFont = true;
            this.textEditURL.Properties.Mask.UseMaskAsDisplayFormat = ( (bool) ( resources.GetObject( "textEditURL.Properties.Mask.UseMaskAsDisplayFormat" ) ) );
            this.textEditURL.EditValueChanged += new System.EventHandler( this.TextEditUrlEditValueChanged );
            // 
            // labelIPURL
            // 
            resources.ApplyResources( this.labelIPURL, "labelIPURL" );
            this.labelIPURL.Name = "labelIPURL";
            // 
            // labelFPS
            // 
            resources.ApplyResources( this.labelFPS, "labelFPS" );
            this.labelFPS.Name = "labelFPS";
            // 
            // labelCompression
            // 
            resources.ApplyResources( this.labelCompression, "labelCompression" );
            this.labelCompression.Name = "labelCompression";
            // 
            // textEditCompression
            // 
            this.textEditCompression.AllowNegativNumber = true;
            this.textEditCompression.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditCompression.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            resources.ApplyResources( this.textEditCompression, "textEditCompression" );
            this.textEditCompression.MaxDecimalValue = new decimal( new int[] { 100, 0, 0, 0 } );
            this.textEditCompression.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.textEditCompression.Name = "textEditCompression";
            this.textEditCompression.Properties.AllowNegativNumber = true;
            this.textEditCompression.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditCompression.Properties.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.textEditCompression.Properties.Appearance.Options.UseBackColor = true;
            this.textEditCompression.Properties.Appearance.Options.UseFont = true;
            this.textEditCompression.Properties.ClearValueOnProprtiesChange = false;
            this.textEditCompression.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            this.textEditCompression.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCompression.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCompression.Properties.ErrorCaption = resources.GetString( "textEditCompression.Properties.ErrorCaption" );
            this.textEditCompression.Properties.ErrorMessage = resources.GetString( "textEditCompression.Properties.ErrorMessage" );
            this.textEditCompression.Properties.Mask.EditMask = resources.GetString( "textEditCompression.Properties.Mask.EditMask" );
            this.textEditCompression.Properties.Mask.MaskType = ( (DevExpress.XtraEditors.Mask.MaskType) ( resources.GetObject( "textEditCompression.Properties.Mask.MaskType" ) ) );
            this.textEditCompression.Properties.Mask.ShowPlaceHolders = ( (bool) ( resources.GetObject( "textEditCompression.Properties.Mask.ShowPlaceHolders" ) ) );
            this.textEditCompression.Properties.Mask.UseMaskAsDisplayFormat = ( (bool) ( resources.GetObject( "textEditCompression.Properties.Mask.UseMaskAsDisplayFormat" ) ) );
            this.textEditCompression.Properties.MaxDecimalValue = new decimal( new int[] { 100, 0, 0, 0 } );
            this.textEditCompression.Properties.MaxLength = 100;
            this.textEditCompression.Properties.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.textEditCompression.Properties.SelectAllOnEnter = true;
            this.textEditCompression.SelectAllOnEnter = true;
            this.textEditCompression.EditValueChanged += new System.EventHandler( this.TextEditCompressionEditValueChanged );
            // 
            // checkShowInfo
            // 
            resources.ApplyResources( this.checkShowInfo, "checkShowInfo" );
            this.checkShowInfo.Name = "checkShowInfo";
            this.checkShowInfo.Properties.Caption = resources.GetString( "checkShowInfo.Properties.Caption" );
            this.checkShowInfo.CheckedChanged += new System.EventHandler( this.CheckShowInfoCheckedChanged );
            // 
            // labelStream
            // 
            resources.ApplyResources( this.labelStream, "labelStream" );
            this.labelStream.Name = "labelStream";
            // 
            // comboStream
            // 
            resources.ApplyResources( this.comboStream, "comboStream" );
            this.comboStream.Name = "comboStream";
            this.comboStream.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "comboStream.Properties.Buttons" ) ) ) ) } );
            this.comboStream.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboStream.EditValueChanged += new System.EventHandler( this.ComboStreamEditValueChanged );
            // 
            // sbStorageEdit
            // 
            resources.ApplyResources( this.sbStorageEdit, "sbStorageEdit" );
            this.sbStorageEdit.Name = "sbStorageEdit";
            this.sbStorageEdit.Click += new System.EventHandler( this.SbStorageEditClick );
            // 
            // editPassword
            // 
            this.editPassword.AllowNegativNumber = true;
            this.editPassword.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.editPassword.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            resources.ApplyResources( this.editPassword, "editPassword" );
            this.editPassword.MaxDecimalValue = new decimal( new int[] { 100, 0, 0, 0 } );
            this.editPassword.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.editPassword.Name = "editPassword";
            this.editPassword.Properties.AllowNegativNumber = true;
            this.editPassword.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.editPassword.Properties.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.editPassword.Properties.Appearance.Options.UseBackColor = true;
            this.editPassword.Properties.Appearance.Options.UseFont = true;
            this.editPassword.Properties.ClearValueOnProprtiesChange = false;
            this.editPassword.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            this.editPassword.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editPassword.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editPassword.Properties.ErrorCaption = resources.GetString( "editPassword.Properties.ErrorCaption" );
            this.editPassword.Properties.ErrorMessage = resources.GetString( "editPassword.Properties.ErrorMessage" );
            this.editPassword.Properties.MaxDecimalValue = new decimal( new int[] { 100, 0, 0, 0 } );
            this.editPassword.Properties.MaxLength = 100;
            this.editPassword.Properties.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.editPassword.Properties.PasswordChar = '*';
            this.editPassword.Properties.SelectAllOnEnter = true;
            this.editPassword.SelectAllOnEnter = true;
            this.editPassword.EditValueChanged += new System.EventHandler( this.EditPasswordEditValueChanged );
            // 
            // labelPassword
            // 
            resources.ApplyResources( this.labelPassword, "labelPassword" );
            this.labelPassword.Name = "labelPassword";
            // 
            // editLogin
            // 
            this.editLogin.AllowNegativNumber = true;
            this.editLogin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.editLogin.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            resources.ApplyResources( this.editLogin, "editLogin" );
            this.editLogin.MaxDecimalValue = new decimal( new int[] { 30, 0, 0, 0 } );
            this.editLogin.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.editLogin.Name = "editLogin";
            this.editLogin.Properties.AllowNegativNumber = true;
            this.editLogin.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.editLogin.Properties.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.editLogin.Properties.Appearance.Options.UseBackColor = true;
            this.editLogin.Properties.Appearance.Options.UseFont = true;
            this.editLogin.Properties.ClearValueOnProprtiesChange = false;
            this.editLogin.Properties.DataType = Brarovo.Framework.UI.Common.DataType.Text;
            this.editLogin.Properties.ErrorCaption = resources.GetString( "editLogin.Properties.ErrorCaption" );
            this.editLogin.Properties.ErrorMessage = resources.GetString( "editLogin.Properties.ErrorMessage" );
            this.editLogin.Properties.MaxDecimalValue = new decimal( new int[] { 30, 0, 0, 0 } );
            this.editLogin.Properties.MaxLength = 100;
            this.editLogin.Properties.MinDecimalValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.editLogin.Properties.SelectAllOnEnter = true;
            this.editLogin.SelectAllOnEnter = true;
            this.editLogin.EditValueChanged += new System.EventHandler( this.EditLoginEditValueChanged );
            // 
            // labelLogin
            // 
            resources.ApplyResources( this.labelLogin, "labelLogin" );
            this.labelLogin.Name = "labelLogin";
            // 
            // checkWriteAudio
            // 
            resources.ApplyResources( this.checkWriteAudio, "checkWriteAudio" );
            this.checkWriteAudio.Name = "checkWriteAudio";
            this.checkWriteAudio.Properties.Caption = resources.GetString( "checkWriteAudio.Properties.Caption" );
            this.checkWriteAudio.CheckedChanged += new System.EventHandler( this.CheckWriteAudioCheckedChanged );
            // 
            // buttonExtraSettings
            // 
            resources.ApplyResources( this.buttonExtraSettings, "buttonExtraSettings" );
            this.buttonExtraSettings.Name = "buttonExtraSettings";
            this.buttonExtraSettings.Click += new System.EventHandler( this.ButtonExtraSettingsClick );
            // 
            // comboBoxDrivers
            // 
            resources.ApplyResources( this.comboBoxDrivers, "comboBoxDrivers" );
            this.comboBoxDrivers.Name = "comboBoxDrivers";
            this.comboBoxDrivers.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "comboBoxDrivers.Properties.Buttons" ) ) ) ) } );
            this.comboBoxDrivers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxDrivers.SelectedIndexChanged += new System.EventHandler( this.ComboBoxDriversSelectedIndexChanged );
            // 
            // labelDrivers
            // 
            resources.ApplyResources( this.labelDrivers, "labelDrivers" );
            this.labelDrivers.Name = "labelDrivers";
            // 
            // IPCameraConfig
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add( this.comboBoxDrivers );
            this.Controls.Add( this.labelDrivers );
            this.Controls.Add( this.buttonExtraSettings );
            this.Controls.Add( this.checkWriteAudio );
            this.Controls.Add( this.editPassword );
            this.Controls.Add( this.labelPassword );
            this.Controls.Add( this.editLogin );
            this.Controls.Add( this.labelLogin );
            this.Controls.Add( this.sbStorageEdit );
            this.Controls.Add( this.comboStream );
            this.Controls.Add( this.labelStream );
            this.Controls.Add( this.checkShowInfo );
            this.Controls.Add( this.textEditCompression );
            this.Controls.Add( this.labelCompression );
            this.Controls.Add( this.textEditFPS );
            this.Controls.Add( this.labelFPS );
            this.Controls.Add( this.textEditURL );
            this.Controls.Add( this.labelIPURL );
            this.Controls.Add( this.comboBoxResolution );
            this.Controls.Add( this.labelResolution );
            this.Controls.Add( this.comboCameraModel );
            this.Controls.Add( this.cameraModel );
            this.Controls.Add( this.labelCameraShootsCaption );
            this.Controls.Add( this.listBoxTerminals );
            this.Name = "IPCameraConfig";
            resources.ApplyResources( this, "$this" );
            ( (System.ComponentModel.ISupportInitialize) ( this.textEditFPS.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.listBoxTerminals ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboCameraModel.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboBoxResolution.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.textEditURL.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.textEditCompression.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.checkShowInfo.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboStream.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.editPassword.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.editLogin.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.checkWriteAudio.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.comboBoxDrivers.Properties ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelIPURL;
        private DevExpress.XtraEditors.CheckedListBoxControl listBoxTerminals;
        private DevExpress.XtraEditors.ComboBoxEdit comboCameraModel;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxResolution;
        private DevExpress.XtraEditors.TextEdit textEditURL;
        private DevExpress.XtraEditors.LabelControl labelCameraShootsCaption;
        private DevExpress.XtraEditors.LabelControl cameraModel;
        private DevExpress.XtraEditors.LabelControl labelResolution;
        private DevExpress.XtraEditors.LabelControl labelFPS;
        private DevExpress.XtraEditors.LabelControl labelCompression;
        private Brarovo.Framework.UI.Common.BrarovoTextEdit textEditCompression;
        private DevExpress.XtraEditors.CheckEdit checkShowInfo;
        private DevExpress.XtraEditors.LabelControl labelStream;
        private DevExpress.XtraEditors.ComboBoxEdit comboStream;
        private Brarovo.Framework.UI.Common.BrarovoTextEdit textEditFPS;
        private DevExpress.XtraEditors.SimpleButton sbStorageEdit;
        private Brarovo.Framework.UI.Common.BrarovoTextEdit editPassword;
        private DevExpress.XtraEditors.LabelControl labelPassword;
        private Brarovo.Framework.UI.Common.BrarovoTextEdit editLogin;
        private DevExpress.XtraEditors.LabelControl labelLogin;
        private DevExpress.XtraEditors.CheckEdit checkWriteAudio;
        private DevExpress.XtraEditors.SimpleButton buttonExtraSettings;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxDrivers;
        private DevExpress.XtraEditors.LabelControl labelDrivers;
    }
}
