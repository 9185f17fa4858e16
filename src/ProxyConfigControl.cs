/*
 * Hosts an editable grid of port-forwarding rows for a ProxyConfig, plus two text boxes for the
 * external and internal router IPs. Init loads the static device list once and copies the given
 * config into the private items list that the grid is bound to. Button and combo-box handlers edit
 * that list in place, locating rows through GetCurrent. GetProxyConfig later builds a fresh
 * ProxyConfig from the text boxes and rows.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.Protocol;

#endregion

namespace Brarovo.UI.VideoUtils {
    public class ProxyConfigControl : DevExpress.XtraEditors.XtraUserControl {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditExternalIp;
        private DevExpress.XtraEditors.TextEdit textEditInternalIp;
        private Common.Controls.BrarovoGrid.BrarovoGrid gridProxy;
        private Common.Controls.BrarovoGrid.BrarovoGridView gridViewProxy;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCamera;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCameraIp;
        private Common.Controls.BrarovoGrid.BrarovoGridColumn gridColumnCameraPort;
        private Common.Controls.BrarovoGrid.BrarovoGridColumn gridColumnExternalPort;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxCameras;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.SimpleButton buttonDelete;

        /// <summary>
        /// Static, so it is fetched once and then shared by every instance; ProxyListItem reads it
        /// directly when resolving camera ids.
        /// </summary>
        public static VideoConnectionInfoList DeviceList { get; private set; }

        public ProxyConfig ProxyConfig { get; private set; }

        /// <summary>
        /// The grid's data source; rows are added and removed here, followed by RefreshDataSource
        /// so the grid shows the change.
        /// </summary>
        private readonly List<ProxyListItem> items = new List<ProxyListItem>();

        public ProxyConfigControl() {
            InitializeComponent();
            gridProxy.DataSource = items;
        }

        public void Init(string agentUrl, ProxyConfig proxyConfig) {
            // A null config leaves the control unloaded, so GetProxyConfig keeps returning null.
            if (proxyConfig == null) return;

            // Must run before any ProxyListItem is built, because its constructor looks cameras up
            // in DeviceList.
            if (DeviceList == null)
                DeviceList = RequestToAgentUI.GetDevicesList(agentUrl, 5000);

            // Only the first non-null config is ever loaded; later calls change nothing but the
            // device fetch.
            if (ProxyConfig != null) return;

            ProxyConfig = proxyConfig;
            textEditExternalIp.Text = proxyConfig.ExternalRouterIp;
            textEditInternalIp.Text = proxyConfig.InternalRouterIp;

            foreach (var proxyItem in proxyConfig.ProxyItems)
                items.Add(new ProxyListItem(proxyItem));

            gridProxy.RefreshDataSource();

            repositoryItemComboBoxCameras.Items.AddRange(DeviceList.Devices);
        }

        /// <summary>
        /// Returns null until Init has loaded a config; otherwise it builds a new object and leaves
        /// ProxyConfig untouched.
        /// </summary>
        public ProxyConfig GetProxyConfig() {
            if (ProxyConfig == null) return null;

            var newProxyConfig = new ProxyConfig {
                ExternalRouterIp = textEditExternalIp.Text,
                InternalRouterIp = textEditInternalIp.Text,
                ProxyItems = new List<ProxyItem>()
            };

            foreach (var proxyListItem in items) {
                // A row with a chosen camera stores only its CameraId and drops the IP; a row
                // without one keeps the typed IP and a null CameraId.
                newProxyConfig.ProxyItems.Add(new ProxyItem {
                    CameraId = proxyListItem.CameraName?.Id,
                    InternalIp = (proxyListItem.CameraName != null ? null : proxyListItem.CameraIp),
                    InternalPort = proxyListItem.CameraPort,
                    ExternalPort = proxyListItem.ExternalPort
                });
            }

            return newProxyConfig;
        }

        private void buttonAdd_Click(object sender, EventArgs e) {
            // A new row starts from an empty ProxyItem, so it has no camera and zero ports.
            items.Add(new ProxyListItem(new ProxyItem()));
            gridProxy.RefreshDataSource();
        }

        private void buttonDelete_Click(object sender, EventArgs e) {
            var item = GetCurrent();
            if (item != null)
                items.Remove(item);

            gridProxy.RefreshDataSource();
        }

        private ProxyListItem GetCurrent() {
            // Rejects a focused handle that is negative or not below items.Count, such as when no
            // row is focused.
            if (gridViewProxy.FocusedRowHandle < 0 || gridViewProxy.FocusedRowHandle >= items.Count)
                return null;

            // Maps the view's row handle to the position in items, which can differ once the view
            // is sorted.
            var index = gridViewProxy.GetDataSourceRowIndex(gridViewProxy.FocusedRowHandle);
            return items[index];
        }

        private void repositoryItemComboBoxCameras_ButtonPressed(object sender, ButtonPressedEventArgs e) {
            repositoryItemComboBoxCameras.Items.Clear();

            // Lists the cameras already used by any row, including the row being edited.
            var addedCameras = from i in items where i.CameraName != null select i.CameraName;

            // Rebuilds the drop-down each time it opens, so a camera can be picked for only one
            // row.
            repositoryItemComboBoxCameras.Items.AddRange((from i in DeviceList.Devices where !addedCameras.Contains(i) select i).ToList());
        }

        private void repositoryItemComboBoxCameras_EditValueChanging(object sender, ChangingEventArgs e) {
            var item = GetCurrent();

            // Sets the camera on the row directly; the CameraName setter then fills in CameraIp
            // and may set a default port.
            if (item != null)
                item.CameraName = e.NewValue as VideoConnectionInfo;

            gridProxy.RefreshDataSource();
        }

        private void gridViewProxy_ShowingEditor(object sender, CancelEventArgs e) {
            if (gridViewProxy.FocusedColumn != gridColumnCameraIp) return;

            var item = GetCurrent();
            // The IP cell can't be edited while the row has a camera, because that IP comes from
            // the camera.
            e.Cancel = item != null && item.CameraName != null;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyConfigControl));
            Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory brarovoGridMenuItemFactory = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditExternalIp = new DevExpress.XtraEditors.TextEdit();
            this.textEditInternalIp = new DevExpress.XtraEditors.TextEdit();
            this.gridProxy = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.gridViewProxy = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.gridColumnCamera = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxCameras = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnCameraIp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCameraPort = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnExternalPort = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExternalIp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalIp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxCameras)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // textEditExternalIp
            // 
            resources.ApplyResources(this.textEditExternalIp, "textEditExternalIp");
            this.textEditExternalIp.Name = "textEditExternalIp";
            // 
            // textEditInternalIp
            // 
            resources.ApplyResources(this.textEditInternalIp, "textEditInternalIp");
            this.textEditInternalIp.Name = "textEditInternalIp";
            // 
            // gridProxy
            // 
            this.gridProxy.AllowDrop = true;
            resources.ApplyResources(this.gridProxy, "gridProxy");
            this.gridProxy.ColumnsRemovingAvailable = true;
            this.gridProxy.EmbeddedNavigator.Name = "";
            this.gridProxy.MainView = this.gridViewProxy;
            this.gridProxy.MenuItemsFactory = brarovoGridMenuItemFactory;
            this.gridProxy.Name = "gridProxy";
            this.gridProxy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxCameras});
            this.gridProxy.RestoreLayout = true;
            this.gridProxy.SaveLayout = false;
            this.gridProxy.ShowAddMenuItem = false;
            this.gridProxy.ShowClipboardMenu = false;
            this.gridProxy.ShowContextMenu = false;
            this.gridProxy.ShowDeleteMenuItem = false;
            this.gridProxy.ShowEditMenuItem = false;
            this.gridProxy.UseMultyColumnSortHelper = false;
            this.gridProxy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProxy});
            // 
            // gridViewProxy
            // 
            this.gridViewProxy.AllowCopy = false;
            this.gridViewProxy.AllowCut = false;
            this.gridViewProxy.AllowPaste = false;
            this.gridViewProxy.Appearance.FixedLine.Options.UseTextOptions = true;
            this.gridViewProxy.Appearance.FixedLine.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewProxy.Appearance.FixedLine.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewProxy.Appearance.FocusedCell.BackColor = Color.LightSteelBlue;
            this.gridViewProxy.Appearance.FocusedCell.ForeColor = Color.Black;
            this.gridViewProxy.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewProxy.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewProxy.Appearance.FocusedRow.BackColor = Color.LightSteelBlue;
            this.gridViewProxy.Appearance.FocusedRow.ForeColor = Color.Black;
            this.gridViewProxy.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewProxy.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewProxy.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewProxy.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewProxy.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewProxy.Appearance.HideSelectionRow.BackColor = Color.LightSteelBlue;
            this.gridViewProxy.Appearance.HideSelectionRow.ForeColor = Color.Black;
            this.gridViewProxy.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewProxy.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewProxy.Appearance.HorzLine.BackColor = Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gridViewProxy.Appearance.HorzLine.ForeColor = Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gridViewProxy.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewProxy.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewProxy.Appearance.OddRow.BackColor = Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gridViewProxy.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewProxy.Appearance.SelectedRow.BackColor = Color.LightSteelBlue;
            this.gridViewProxy.Appearance.SelectedRow.ForeColor = Color.Black;
            this.gridViewProxy.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewProxy.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewProxy.ColumnPanelRowHeight = 26;
            this.gridViewProxy.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCamera,
            this.gridColumnCameraIp,
            this.gridColumnCameraPort,
            this.gridColumnExternalPort});
            this.gridViewProxy.GridControl = this.gridProxy;
            this.gridViewProxy.Name = "gridViewProxy";
            this.gridViewProxy.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewProxy.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewProxy.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewProxy.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewProxy.OptionsMenu.EnableColumnMenu = false;
            this.gridViewProxy.OptionsMenu.EnableFooterMenu = false;
            this.gridViewProxy.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewProxy.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewProxy.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewProxy.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewProxy.OptionsView.ShowGroupPanel = false;
            this.gridViewProxy.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewProxy_ShowingEditor);
            // 
            // gridColumnCamera
            // 
            resources.ApplyResources(this.gridColumnCamera, "gridColumnCamera");
            this.gridColumnCamera.ColumnEdit = this.repositoryItemComboBoxCameras;
            this.gridColumnCamera.FieldName = "CameraName";
            this.gridColumnCamera.Name = "gridColumnCamera";
            this.gridColumnCamera.OptionsColumn.AllowMove = false;
            this.gridColumnCamera.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnCamera.OptionsFilter.AllowFilter = false;
            this.gridColumnCamera.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // repositoryItemComboBoxCameras
            // 
            resources.ApplyResources(this.repositoryItemComboBoxCameras, "repositoryItemComboBoxCameras");
            this.repositoryItemComboBoxCameras.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBoxCameras.Buttons"))))});
            this.repositoryItemComboBoxCameras.Name = "repositoryItemComboBoxCameras";
            this.repositoryItemComboBoxCameras.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemComboBoxCameras.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemComboBoxCameras_EditValueChanging);
            this.repositoryItemComboBoxCameras.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemComboBoxCameras_ButtonPressed);
            // 
            // gridColumnCameraIp
            // 
            resources.ApplyResources(this.gridColumnCameraIp, "gridColumnCameraIp");
            this.gridColumnCameraIp.FieldName = "CameraIp";
            this.gridColumnCameraIp.Name = "gridColumnCameraIp";
            this.gridColumnCameraIp.OptionsColumn.AllowMove = false;
            this.gridColumnCameraIp.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnCameraIp.OptionsFilter.AllowFilter = false;
            this.gridColumnCameraIp.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumnCameraIp.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // gridColumnCameraPort
            // 
            this.gridColumnCameraPort.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnCameraPort, "gridColumnCameraPort");
            this.gridColumnCameraPort.FieldName = "CameraPort";
            this.gridColumnCameraPort.Name = "gridColumnCameraPort";
            this.gridColumnCameraPort.OptionsColumn.AllowMove = false;
            // 
            // gridColumnExternalPort
            // 
            this.gridColumnExternalPort.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnExternalPort, "gridColumnExternalPort");
            this.gridColumnExternalPort.FieldName = "ExternalPort";
            this.gridColumnExternalPort.Name = "gridColumnExternalPort";
            this.gridColumnExternalPort.OptionsColumn.AllowMove = false;
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // ProxyConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.gridProxy);
            this.Controls.Add(this.textEditInternalIp);
            this.Controls.Add(this.textEditExternalIp);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "ProxyConfigControl";
            ((System.ComponentModel.ISupportInitialize)(this.textEditExternalIp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalIp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxCameras)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
