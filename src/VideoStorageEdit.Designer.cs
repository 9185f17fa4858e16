namespace Brarovo.UI.VideoUtils
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using Brarovo.UI.Common.Controls.BrarovoGrid;
    using Brarovo.VideoUtils.UI.Properties;

    partial class VideoStorageEdit
    {

        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private IContainer components;

        private XtraTabControl tabControlVideoSettings;

        private XtraTabPage tabDiscSettings;
        private SimpleButton sbCancel;
        private SimpleButton sbOk;
        private XtraTabPage tabVideoSettings;
        private XtraTabPage tabFiles;
        private BrarovoGrid gridVideoSettings;
        private BrarovoGridView gridViewVideoSettings;
        private GridColumn columnVideo;
        private GridColumn columnMaxTime;
        private GridColumn columnMaxMb;
        private GridColumn columnPath;
        private GridColumn columnSorageId;
        private BrarovoGrid gridDisc;
        private BrarovoGridView brarovoGridView1;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private RepositoryItemComboBox comboBoxVideoContaner;
        private XtraTabPage tabNotification;
        private NotificationControl notification;
        private VideoFilesListControl filesListControl;
        private BrarovoGridColumn columnSaveTime;
        private XtraTabPage tabPageProxy;
        private ProxyConfigControl proxyConfigControl;
        private BrarovoGridView brarovoGridView2;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private DevExpress.Utils.ToolTipController toolTipControllerGridStorage;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoStorageEdit));
            Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory2 = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            this.tabControlVideoSettings = new DevExpress.XtraTab.XtraTabControl();
            this.tabVideoSettings = new DevExpress.XtraTab.XtraTabPage();
            this.gridVideoSettings = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.gridViewVideoSettings = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.columnVideo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.comboBoxVideoContaner = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.columnSorageId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnMaxTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnMaxMb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnSaveTime = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.columnPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipControllerGridStorage = new DevExpress.Utils.ToolTipController(this.components);
            this.tabDiscSettings = new DevExpress.XtraTab.XtraTabPage();
            this.gridDisc = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.brarovoGridView1 = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabNotification = new DevExpress.XtraTab.XtraTabPage();
            this.notification = new Brarovo.UI.VideoUtils.NotificationControl();
            this.tabPageProxy = new DevExpress.XtraTab.XtraTabPage();
            this.proxyConfigControl = new Brarovo.UI.VideoUtils.ProxyConfigControl();
            this.tabFiles = new DevExpress.XtraTab.XtraTabPage();
            this.filesListControl = new Brarovo.UI.VideoUtils.VideoFilesListControl();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbOk = new DevExpress.XtraEditors.SimpleButton();
            this.brarovoGridView2 = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlVideoSettings)).BeginInit();
            this.tabControlVideoSettings.SuspendLayout();
            this.tabVideoSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVideoSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVideoSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVideoContaner)).BeginInit();
            this.tabDiscSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brarovoGridView1)).BeginInit();
            this.tabNotification.SuspendLayout();
            this.tabPageProxy.SuspendLayout();
            this.tabFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brarovoGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlVideoSettings
            // 
            resources.ApplyResources(this.tabControlVideoSettings, "tabControlVideoSettings");
            this.tabControlVideoSettings.Name = "tabControlVideoSettings";
            this.tabControlVideoSettings.SelectedTabPage = this.tabVideoSettings;
            this.tabControlVideoSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabVideoSettings,
            this.tabDiscSettings,
            this.tabNotification,
            this.tabPageProxy,
            this.tabFiles});
            this.tabControlVideoSettings.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlVideoSettingsSelectedPageChanged);
            this.tabControlVideoSettings.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.TabControlVideoSettingsSelectedPageChanging);
            // 
            // tabVideoSettings
            // 
            this.tabVideoSettings.Controls.Add(this.gridVideoSettings);
            resources.ApplyResources(this.tabVideoSettings, "tabVideoSettings");
            this.tabVideoSettings.Name = "tabVideoSettings";
            // 
            // gridVideoSettings
            // 
            this.gridVideoSettings.ColumnsRemovingAvailable = true;
            resources.ApplyResources(this.gridVideoSettings, "gridVideoSettings");
            // 
            // 
            // 
            this.gridVideoSettings.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridVideoSettings.EmbeddedNavigator.Margin")));
            this.gridVideoSettings.MainView = this.gridViewVideoSettings;
            this.gridVideoSettings.MenuItemsFactory = defaultMenuItemsFactory1;
            this.gridVideoSettings.Name = "gridVideoSettings";
            this.gridVideoSettings.RestoreLayout = true;
            this.gridVideoSettings.SaveLayout = false;
            this.gridVideoSettings.ShowAddMenuItem = false;
            this.gridVideoSettings.ShowClipboardMenu = false;
            this.gridVideoSettings.ShowContextMenu = false;
            this.gridVideoSettings.ShowDeleteMenuItem = false;
            this.gridVideoSettings.ShowEditMenuItem = false;
            this.gridVideoSettings.ToolTipController = this.toolTipControllerGridStorage;
            this.gridVideoSettings.UseMultyColumnSortHelper = false;
            this.gridVideoSettings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewVideoSettings});
            // 
            // gridViewVideoSettings
            // 
            this.gridViewVideoSettings.AllowCopy = false;
            this.gridViewVideoSettings.AllowCut = false;
            this.gridViewVideoSettings.AllowPaste = false;
            this.gridViewVideoSettings.Appearance.FixedLine.Options.UseTextOptions = true;
            this.gridViewVideoSettings.Appearance.FixedLine.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewVideoSettings.Appearance.FixedLine.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewVideoSettings.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.FocusedCell.BackColor")));
            this.gridViewVideoSettings.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.FocusedCell.ForeColor")));
            this.gridViewVideoSettings.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewVideoSettings.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewVideoSettings.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.FocusedRow.BackColor")));
            this.gridViewVideoSettings.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.FocusedRow.ForeColor")));
            this.gridViewVideoSettings.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewVideoSettings.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewVideoSettings.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewVideoSettings.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewVideoSettings.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewVideoSettings.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.HideSelectionRow.BackColor")));
            this.gridViewVideoSettings.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewVideoSettings.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewVideoSettings.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewVideoSettings.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.HorzLine.BackColor")));
            this.gridViewVideoSettings.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.HorzLine.ForeColor")));
            this.gridViewVideoSettings.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewVideoSettings.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewVideoSettings.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.OddRow.BackColor")));
            this.gridViewVideoSettings.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewVideoSettings.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.SelectedRow.BackColor")));
            this.gridViewVideoSettings.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewVideoSettings.Appearance.SelectedRow.ForeColor")));
            this.gridViewVideoSettings.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewVideoSettings.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewVideoSettings.ColumnPanelRowHeight = 50;
            this.gridViewVideoSettings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnVideo,
            this.columnSorageId,
            this.columnMaxTime,
            this.columnMaxMb,
            this.columnSaveTime,
            this.columnPath});
            this.gridViewVideoSettings.GridControl = this.gridVideoSettings;
            this.gridViewVideoSettings.Name = "gridViewVideoSettings";
            this.gridViewVideoSettings.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewVideoSettings.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewVideoSettings.OptionsFilter.AllowFilterEditor = false;
            this.gridViewVideoSettings.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewVideoSettings.OptionsMenu.EnableColumnMenu = false;
            this.gridViewVideoSettings.OptionsMenu.EnableFooterMenu = false;
            this.gridViewVideoSettings.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewVideoSettings.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewVideoSettings.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewVideoSettings.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewVideoSettings.OptionsView.ShowGroupPanel = false;
            this.gridViewVideoSettings.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.columnVideo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewVideoSettings.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.GridViewVideoSettingsValidatingEditor);
            // 
            // columnVideo
            // 
            resources.ApplyResources(this.columnVideo, "columnVideo");
            this.columnVideo.ColumnEdit = this.comboBoxVideoContaner;
            this.columnVideo.FieldName = "Name";
            this.columnVideo.Name = "columnVideo";
            this.columnVideo.OptionsFilter.AllowAutoFilter = false;
            this.columnVideo.OptionsFilter.AllowFilter = false;
            this.columnVideo.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.columnVideo.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // comboBoxVideoContaner
            // 
            this.comboBoxVideoContaner.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBoxVideoContaner.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxVideoContaner.Buttons"))))});
            this.comboBoxVideoContaner.Name = "comboBoxVideoContaner";
            this.comboBoxVideoContaner.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxVideoContaner.ValidateOnEnterKey = true;
            this.comboBoxVideoContaner.EditValueChanged += new System.EventHandler(this.ComboBoxVideoContanerEditValueChanged);
            // 
            // columnSorageId
            // 
            resources.ApplyResources(this.columnSorageId, "columnSorageId");
            this.columnSorageId.FieldName = "StorageId";
            this.columnSorageId.Name = "columnSorageId";
            this.columnSorageId.OptionsColumn.AllowEdit = false;
            this.columnSorageId.OptionsColumn.ReadOnly = true;
            this.columnSorageId.OptionsFilter.AllowAutoFilter = false;
            this.columnSorageId.OptionsFilter.AllowFilter = false;
            this.columnSorageId.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // columnMaxTime
            // 
            resources.ApplyResources(this.columnMaxTime, "columnMaxTime");
            this.columnMaxTime.FieldName = "MaxTimeHour";
            this.columnMaxTime.Name = "columnMaxTime";
            this.columnMaxTime.OptionsFilter.AllowAutoFilter = false;
            this.columnMaxTime.OptionsFilter.AllowFilter = false;
            this.columnMaxTime.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // columnMaxMb
            // 
            resources.ApplyResources(this.columnMaxMb, "columnMaxMb");
            this.columnMaxMb.FieldName = "MaxMb";
            this.columnMaxMb.Name = "columnMaxMb";
            this.columnMaxMb.OptionsFilter.AllowAutoFilter = false;
            this.columnMaxMb.OptionsFilter.AllowFilter = false;
            this.columnMaxMb.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // columnSaveTime
            // 
            this.columnSaveTime.AppearanceCell.Options.UseTextOptions = true;
            this.columnSaveTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.columnSaveTime.BoundedDataId = null;
            resources.ApplyResources(this.columnSaveTime, "columnSaveTime");
            this.columnSaveTime.FieldName = "FileSaveTime";
            this.columnSaveTime.Name = "columnSaveTime";
            this.columnSaveTime.OptionsFilter.AllowAutoFilter = false;
            this.columnSaveTime.OptionsFilter.AllowFilter = false;
            this.columnSaveTime.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // columnPath
            // 
            resources.ApplyResources(this.columnPath, "columnPath");
            this.columnPath.FieldName = "Path";
            this.columnPath.Name = "columnPath";
            this.columnPath.OptionsFilter.AllowAutoFilter = false;
            this.columnPath.OptionsFilter.AllowFilter = false;
            this.columnPath.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // toolTipControllerGridStorage
            // 
            this.toolTipControllerGridStorage.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipControllerGridStorageGetActiveObjectInfo);
            // 
            // tabDiscSettings
            // 
            this.tabDiscSettings.Controls.Add(this.gridDisc);
            resources.ApplyResources(this.tabDiscSettings, "tabDiscSettings");
            this.tabDiscSettings.Name = "tabDiscSettings";
            // 
            // gridDisc
            // 
            this.gridDisc.AllowDrop = true;
            this.gridDisc.ColumnsRemovingAvailable = true;
            resources.ApplyResources(this.gridDisc, "gridDisc");
            // 
            // 
            // 
            this.gridDisc.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridDisc.EmbeddedNavigator.Margin")));
            this.gridDisc.MainView = this.brarovoGridView1;
            this.gridDisc.MenuItemsFactory = defaultMenuItemsFactory2;
            this.gridDisc.Name = "gridDisc";
            this.gridDisc.RestoreLayout = true;
            this.gridDisc.SaveLayout = false;
            this.gridDisc.ShowAddMenuItem = false;
            this.gridDisc.ShowClipboardMenu = false;
            this.gridDisc.ShowContextMenu = false;
            this.gridDisc.ShowDeleteMenuItem = false;
            this.gridDisc.ShowEditMenuItem = false;
            this.gridDisc.UseMultyColumnSortHelper = false;
            this.gridDisc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.brarovoGridView1});
            // 
            // brarovoGridView1
            // 
            this.brarovoGridView1.AllowCopy = false;
            this.brarovoGridView1.AllowCut = false;
            this.brarovoGridView1.AllowPaste = false;
            this.brarovoGridView1.Appearance.FixedLine.Options.UseTextOptions = true;
            this.brarovoGridView1.Appearance.FixedLine.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.brarovoGridView1.Appearance.FixedLine.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.brarovoGridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.FocusedCell.BackColor")));
            this.brarovoGridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.FocusedCell.ForeColor")));
            this.brarovoGridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.brarovoGridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.brarovoGridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.FocusedRow.BackColor")));
            this.brarovoGridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.FocusedRow.ForeColor")));
            this.brarovoGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.brarovoGridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.brarovoGridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.brarovoGridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.brarovoGridView1.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.brarovoGridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.HideSelectionRow.BackColor")));
            this.brarovoGridView1.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.HideSelectionRow.ForeColor")));
            this.brarovoGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.brarovoGridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.brarovoGridView1.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.HorzLine.BackColor")));
            this.brarovoGridView1.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.HorzLine.ForeColor")));
            this.brarovoGridView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.brarovoGridView1.Appearance.HorzLine.Options.UseForeColor = true;
            this.brarovoGridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.OddRow.BackColor")));
            this.brarovoGridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.brarovoGridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.SelectedRow.BackColor")));
            this.brarovoGridView1.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView1.Appearance.SelectedRow.ForeColor")));
            this.brarovoGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.brarovoGridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.brarovoGridView1.ColumnPanelRowHeight = 50;
            this.brarovoGridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn8});
            this.brarovoGridView1.GridControl = this.gridDisc;
            this.brarovoGridView1.Name = "brarovoGridView1";
            this.brarovoGridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.brarovoGridView1.OptionsCustomization.AllowColumnMoving = false;
            this.brarovoGridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.brarovoGridView1.OptionsFilter.AllowMRUFilterList = false;
            this.brarovoGridView1.OptionsMenu.EnableColumnMenu = false;
            this.brarovoGridView1.OptionsMenu.EnableFooterMenu = false;
            this.brarovoGridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.brarovoGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.brarovoGridView1.OptionsView.EnableAppearanceOddRow = true;
            this.brarovoGridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.brarovoGridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "DiscName";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowMove = false;
            this.gridColumn7.OptionsColumn.ReadOnly = true;
            this.gridColumn7.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn7.OptionsFilter.AllowFilter = false;
            this.gridColumn7.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn8
            // 
            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.FieldName = "MinDisc";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn8.OptionsFilter.AllowFilter = false;
            this.gridColumn8.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn8.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // tabNotification
            // 
            resources.ApplyResources(this.tabNotification, "tabNotification");
            this.tabNotification.Controls.Add(this.notification);
            this.tabNotification.Name = "tabNotification";
            // 
            // notification
            // 
            this.notification.AgentUrl = null;
            this.notification.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("notification.Appearance.BackColor")));
            this.notification.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.notification, "notification");
            this.notification.Name = "notification";
            // 
            // tabPageProxy
            // 
            this.tabPageProxy.Controls.Add(this.proxyConfigControl);
            resources.ApplyResources(this.tabPageProxy, "tabPageProxy");
            this.tabPageProxy.Name = "tabPageProxy";
            // 
            // proxyConfigControl
            // 
            resources.ApplyResources(this.proxyConfigControl, "proxyConfigControl");
            this.proxyConfigControl.Name = "proxyConfigControl";
            // 
            // tabFiles
            // 
            this.tabFiles.Controls.Add(this.filesListControl);
            resources.ApplyResources(this.tabFiles, "tabFiles");
            this.tabFiles.Name = "tabFiles";
            // 
            // filesListControl
            // 
            this.filesListControl.AgentUrl = null;
            resources.ApplyResources(this.filesListControl, "filesListControl");
            this.filesListControl.Name = "filesListControl";
            // 
            // sbCancel
            // 
            resources.ApplyResources(this.sbCancel, "sbCancel");
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // sbOk
            // 
            resources.ApplyResources(this.sbOk, "sbOk");
            this.sbOk.Name = "sbOk";
            this.sbOk.Click += new System.EventHandler(this.ButtonOkClick);
            // 
            // brarovoGridView2
            // 
            this.brarovoGridView2.AllowCopy = false;
            this.brarovoGridView2.AllowCut = false;
            this.brarovoGridView2.AllowPaste = false;
            this.brarovoGridView2.Appearance.FixedLine.Options.UseTextOptions = true;
            this.brarovoGridView2.Appearance.FixedLine.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.brarovoGridView2.Appearance.FixedLine.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.brarovoGridView2.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.FocusedCell.BackColor")));
            this.brarovoGridView2.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.FocusedCell.ForeColor")));
            this.brarovoGridView2.Appearance.FocusedCell.Options.UseBackColor = true;
            this.brarovoGridView2.Appearance.FocusedCell.Options.UseForeColor = true;
            this.brarovoGridView2.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.FocusedRow.BackColor")));
            this.brarovoGridView2.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.FocusedRow.ForeColor")));
            this.brarovoGridView2.Appearance.FocusedRow.Options.UseBackColor = true;
            this.brarovoGridView2.Appearance.FocusedRow.Options.UseForeColor = true;
            this.brarovoGridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.brarovoGridView2.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.brarovoGridView2.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.brarovoGridView2.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.HideSelectionRow.BackColor")));
            this.brarovoGridView2.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.HideSelectionRow.ForeColor")));
            this.brarovoGridView2.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.brarovoGridView2.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.brarovoGridView2.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.HorzLine.BackColor")));
            this.brarovoGridView2.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.HorzLine.ForeColor")));
            this.brarovoGridView2.Appearance.HorzLine.Options.UseBackColor = true;
            this.brarovoGridView2.Appearance.HorzLine.Options.UseForeColor = true;
            this.brarovoGridView2.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.OddRow.BackColor")));
            this.brarovoGridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.brarovoGridView2.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.SelectedRow.BackColor")));
            this.brarovoGridView2.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("brarovoGridView2.Appearance.SelectedRow.ForeColor")));
            this.brarovoGridView2.Appearance.SelectedRow.Options.UseBackColor = true;
            this.brarovoGridView2.Appearance.SelectedRow.Options.UseForeColor = true;
            this.brarovoGridView2.ColumnPanelRowHeight = 50;
            this.brarovoGridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.brarovoGridView2.Name = "brarovoGridView2";
            this.brarovoGridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.brarovoGridView2.OptionsCustomization.AllowColumnMoving = false;
            this.brarovoGridView2.OptionsFilter.AllowColumnMRUFilterList = false;
            this.brarovoGridView2.OptionsFilter.AllowMRUFilterList = false;
            this.brarovoGridView2.OptionsMenu.EnableColumnMenu = false;
            this.brarovoGridView2.OptionsMenu.EnableFooterMenu = false;
            this.brarovoGridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.brarovoGridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.brarovoGridView2.OptionsView.EnableAppearanceOddRow = true;
            this.brarovoGridView2.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.brarovoGridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "DiscName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowMove = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn1.OptionsFilter.AllowFilter = false;
            this.gridColumn1.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "MinDisc";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn2.OptionsFilter.AllowFilter = false;
            this.gridColumn2.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sbOk);
            this.Controls.Add(this.sbCancel);
            this.Controls.Add(this.tabControlVideoSettings);
            this.MinimizeBox = false;
            this.Name = "VideoStorageEdit";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.tabControlVideoSettings)).EndInit();
            this.tabControlVideoSettings.ResumeLayout(false);
            this.tabVideoSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridVideoSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewVideoSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVideoContaner)).EndInit();
            this.tabDiscSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDisc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brarovoGridView1)).EndInit();
            this.tabNotification.ResumeLayout(false);
            this.tabNotification.PerformLayout();
            this.tabPageProxy.ResumeLayout(false);
            this.tabPageProxy.PerformLayout();
            this.tabFiles.ResumeLayout(false);
            this.tabFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brarovoGridView2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
