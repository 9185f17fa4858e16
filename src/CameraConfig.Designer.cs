using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using System.Windows.Forms;

namespace Brarovo.UI.VideoUtils
{
    partial class CameraConfig
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraConfig));
            this.labelVideoType = new DevExpress.XtraEditors.LabelControl();
            this.labelResolution = new DevExpress.XtraEditors.LabelControl();
            this.labelPort = new DevExpress.XtraEditors.LabelControl();
            this.listBoxTerminals = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.sePortNumber = new DevExpress.XtraEditors.SpinEdit();
            this.comboVideoType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxResolution = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditURL = new DevExpress.XtraEditors.TextEdit();
            this.labelIPURL = new DevExpress.XtraEditors.LabelControl();
            this.sbStorageEdit = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditUseDirectShow = new DevExpress.XtraEditors.CheckEdit();
            var labelCameraShootsCaption = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxTerminals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePortNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboVideoType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxResolution.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDirectShow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCameraShootsCaption
            // 
            resources.ApplyResources(labelCameraShootsCaption, "labelCameraShootsCaption");
            labelCameraShootsCaption.Name = "labelCameraShootsCaption";
            // 
            // labelVideoType
            // 
            resources.ApplyResources(this.labelVideoType, "labelVideoType");
            this.labelVideoType.Name = "labelVideoType";
            // 
            // labelResolution
            // 
            resources.ApplyResources(this.labelResolution, "labelResolution");
            this.labelResolution.Name = "labelResolution";
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            // 
            // listBoxTerminals
            // 
            resources.ApplyResources(this.listBoxTerminals, "listBoxTerminals");
            this.listBoxTerminals.CheckOnClick = true;
            this.listBoxTerminals.ColumnWidth = 120;
            this.listBoxTerminals.DisplayMember = "FriendlyName";
            this.listBoxTerminals.MultiColumn = true;
            this.listBoxTerminals.Name = "listBoxTerminals";
            this.listBoxTerminals.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.listBoxTerminals_ItemCheck);
            // 
            // sePortNumber
            // 
            resources.ApplyResources(this.sePortNumber, "sePortNumber");
            this.sePortNumber.Name = "sePortNumber";
            this.sePortNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sePortNumber.Properties.DisplayFormat.FormatString = "d0";
            this.sePortNumber.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sePortNumber.Properties.EditFormat.FormatString = "d0";
            this.sePortNumber.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sePortNumber.Properties.IsFloatValue = false;
            this.sePortNumber.Properties.Mask.EditMask = resources.GetString("sePortNumber.Properties.Mask.EditMask");
            this.sePortNumber.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.sePortNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sePortNumber.EditValueChanged += new System.EventHandler(this.sePortNumber_EditValueChanged);
            // 
            // comboVideoType
            // 
            resources.ApplyResources(this.comboVideoType, "comboVideoType");
            this.comboVideoType.Name = "comboVideoType";
            this.comboVideoType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboVideoType.Properties.Buttons"))))});
            this.comboVideoType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboVideoType.SelectedValueChanged += new System.EventHandler(this.comboVideoType_SelectedValueChanged);
            // 
            // comboBoxResolution
            // 
            resources.ApplyResources(this.comboBoxResolution, "comboBoxResolution");
            this.comboBoxResolution.Name = "comboBoxResolution";
            this.comboBoxResolution.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxResolution.Properties.Buttons"))))});
            this.comboBoxResolution.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxResolution.SelectedValueChanged += new System.EventHandler(this.comboBoxResolution_SelectedValueChanged);
            // 
            // textEditURL
            // 
            resources.ApplyResources(this.textEditURL, "textEditURL");
            this.textEditURL.Name = "textEditURL";
            this.textEditURL.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("textEditURL.Properties.Appearance.Font")));
            this.textEditURL.Properties.Appearance.Options.UseFont = true;
            this.textEditURL.Properties.Mask.EditMask = resources.GetString("textEditURL.Properties.Mask.EditMask");
            this.textEditURL.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditURL.Properties.Mask.MaskType")));
            this.textEditURL.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditURL.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditURL.EditValueChanged += new System.EventHandler(this.textEditURL_EditValueChanged);
            // 
            // labelIPURL
            // 
            resources.ApplyResources(this.labelIPURL, "labelIPURL");
            this.labelIPURL.Name = "labelIPURL";
            // 
            // sbStorageEdit
            // 
            resources.ApplyResources(this.sbStorageEdit, "sbStorageEdit");
            this.sbStorageEdit.Name = "sbStorageEdit";
            this.sbStorageEdit.Click += new System.EventHandler(this.sbStorageEdit_Click);
            // 
            // checkEditUseDirectShow
            // 
            resources.ApplyResources(this.checkEditUseDirectShow, "checkEditUseDirectShow");
            this.checkEditUseDirectShow.Name = "checkEditUseDirectShow";
            this.checkEditUseDirectShow.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.checkEditUseDirectShow.EditValueChanged += new System.EventHandler(this.checkEditUseDirectShow_EditValueChanged);
            // 
            // CameraConfig
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("CameraConfig.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.checkEditUseDirectShow);
            this.Controls.Add(this.sbStorageEdit);
            this.Controls.Add(this.textEditURL);
            this.Controls.Add(this.labelIPURL);
            this.Controls.Add(this.comboBoxResolution);
            this.Controls.Add(this.labelResolution);
            this.Controls.Add(this.comboVideoType);
            this.Controls.Add(this.labelVideoType);
            this.Controls.Add(this.sePortNumber);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(labelCameraShootsCaption);
            this.Controls.Add(this.listBoxTerminals);
            this.Name = "CameraConfig";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.listBoxTerminals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sePortNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboVideoType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxResolution.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseDirectShow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LabelControl labelVideoType;
        private LabelControl labelResolution;
        private LabelControl labelPort;
        private CheckedListBoxControl listBoxTerminals;
        internal SpinEdit sePortNumber;
        private ComboBoxEdit comboVideoType;
        private ComboBoxEdit comboBoxResolution;
        private TextEdit textEditURL;
        private LabelControl labelIPURL;
        private SimpleButton sbStorageEdit;
        private CheckEdit checkEditUseDirectShow;
    }
}
