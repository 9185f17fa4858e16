using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using Brarovo.UI.Common.Controls;
using Brarovo.UI.Common.Controls.BrarovoGrid;

namespace Brarovo.UI.VideoUtils
{
    partial class VideoFilesListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoFilesListControl));
            Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            this.gridStorageList = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.gridViewStorageList = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFileLength = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnBitRate = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnResolution = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnCodec = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnFPS = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnContainer = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumnAudio = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridStorageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStorageList)).BeginInit();
            this.SuspendLayout();
            // 
            // gridStorageList
            // 
            this.gridStorageList.ColumnsRemovingAvailable = true;
            resources.ApplyResources(this.gridStorageList, "gridStorageList");
            // 
            // 
            // 
            this.gridStorageList.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridStorageList.EmbeddedNavigator.Margin")));
            this.gridStorageList.MainView = this.gridViewStorageList;
            this.gridStorageList.MenuItemsFactory = defaultMenuItemsFactory1;
            this.gridStorageList.Name = "gridStorageList";
            this.gridStorageList.RestoreLayout = true;
            this.gridStorageList.SaveLayout = false;
            this.gridStorageList.ShowAddMenuItem = false;
            this.gridStorageList.ShowClipboardMenu = false;
            this.gridStorageList.ShowContextMenu = false;
            this.gridStorageList.ShowDeleteMenuItem = false;
            this.gridStorageList.ShowEditMenuItem = false;
            this.gridStorageList.UseMultyColumnSortHelper = false;
            this.gridStorageList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStorageList});
            // 
            // gridViewStorageList
            // 
            this.gridViewStorageList.AllowCopy = false;
            this.gridViewStorageList.AllowCut = false;
            this.gridViewStorageList.AllowPaste = false;
            this.gridViewStorageList.Appearance.FixedLine.Options.UseTextOptions = true;
            this.gridViewStorageList.Appearance.FixedLine.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewStorageList.Appearance.FixedLine.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewStorageList.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.FocusedCell.BackColor")));
            this.gridViewStorageList.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.FocusedCell.ForeColor")));
            this.gridViewStorageList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewStorageList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewStorageList.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.FocusedRow.BackColor")));
            this.gridViewStorageList.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.FocusedRow.ForeColor")));
            this.gridViewStorageList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewStorageList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewStorageList.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewStorageList.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewStorageList.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewStorageList.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.HideSelectionRow.BackColor")));
            this.gridViewStorageList.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewStorageList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewStorageList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewStorageList.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.HorzLine.BackColor")));
            this.gridViewStorageList.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.HorzLine.ForeColor")));
            this.gridViewStorageList.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewStorageList.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewStorageList.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.OddRow.BackColor")));
            this.gridViewStorageList.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStorageList.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.SelectedRow.BackColor")));
            this.gridViewStorageList.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewStorageList.Appearance.SelectedRow.ForeColor")));
            this.gridViewStorageList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewStorageList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewStorageList.ColumnPanelRowHeight = 50;
            this.gridViewStorageList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn6,
            this.gridColumn4,
            this.gridColumnFileLength,
            this.gridColumnBitRate,
            this.gridColumnResolution,
            this.gridColumnCodec,
            this.gridColumnFPS,
            this.gridColumnContainer,
            this.gridColumnAudio,
            this.gridColumn5});
            this.gridViewStorageList.GridControl = this.gridStorageList;
            this.gridViewStorageList.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            resources.ApplyResources(this.gridViewStorageList, "gridViewStorageList");
            this.gridViewStorageList.Name = "gridViewStorageList";
            this.gridViewStorageList.OptionsBehavior.Editable = false;
            this.gridViewStorageList.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStorageList.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStorageList.OptionsFilter.AllowMRUFilterList = false;
            this.gridViewStorageList.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStorageList.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStorageList.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStorageList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStorageList.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStorageList.OptionsView.ShowFooter = true;
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumn1.Summary"))), resources.GetString("gridColumn1.Summary1"), resources.GetString("gridColumn1.Summary2"))});
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "StorageId";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn2.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.gridColumn3.FieldName = "StartTime";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn3.OptionsFilter.AllowFilter = false;
            this.gridColumn3.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.gridColumn6.FieldName = "EndTime";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn6.OptionsFilter.AllowFilter = false;
            this.gridColumn6.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "RecordTime";
            this.gridColumn4.GroupFormat.FormatString = "d";
            this.gridColumn4.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn4.OptionsFilter.AllowFilter = false;
            this.gridColumn4.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumn4.Summary"))), resources.GetString("gridColumn4.Summary1"), resources.GetString("gridColumn4.Summary2"))});
            this.gridColumn4.Tag = new System.DateTime(2009, 10, 1, 0, 7, 46, 282);
            // 
            // gridColumnFileLength
            // 
            this.gridColumnFileLength.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnFileLength.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnFileLength.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnFileLength, "gridColumnFileLength");
            this.gridColumnFileLength.DisplayFormat.FormatString = "n0";
            this.gridColumnFileLength.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnFileLength.FieldName = "FileLength";
            this.gridColumnFileLength.Name = "gridColumnFileLength";
            this.gridColumnFileLength.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnFileLength.OptionsFilter.AllowFilter = false;
            this.gridColumnFileLength.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumnFileLength.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnFileLength.Summary"))), resources.GetString("gridColumnFileLength.Summary1"), resources.GetString("gridColumnFileLength.Summary2"))});
            // 
            // gridColumnBitRate
            // 
            this.gridColumnBitRate.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnBitRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnBitRate.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnBitRate, "gridColumnBitRate");
            this.gridColumnBitRate.DisplayFormat.FormatString = "n2";
            this.gridColumnBitRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnBitRate.FieldName = "BitRate";
            this.gridColumnBitRate.Name = "gridColumnBitRate";
            this.gridColumnBitRate.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnBitRate.OptionsFilter.AllowFilter = false;
            this.gridColumnBitRate.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumnBitRate.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnBitRate.Summary"))), resources.GetString("gridColumnBitRate.Summary1"), resources.GetString("gridColumnBitRate.Summary2"))});
            // 
            // gridColumnResolution
            // 
            this.gridColumnResolution.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnResolution.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnResolution.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnResolution, "gridColumnResolution");
            this.gridColumnResolution.FieldName = "Resolution";
            this.gridColumnResolution.Name = "gridColumnResolution";
            // 
            // gridColumnCodec
            // 
            this.gridColumnCodec.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnCodec.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnCodec.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnCodec, "gridColumnCodec");
            this.gridColumnCodec.FieldName = "Codec";
            this.gridColumnCodec.Name = "gridColumnCodec";
            // 
            // gridColumnFPS
            // 
            this.gridColumnFPS.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnFPS.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnFPS.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnFPS, "gridColumnFPS");
            this.gridColumnFPS.DisplayFormat.FormatString = "n2";
            this.gridColumnFPS.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumnFPS.FieldName = "FPS";
            this.gridColumnFPS.Name = "gridColumnFPS";
            this.gridColumnFPS.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnFPS.Summary"))), resources.GetString("gridColumnFPS.Summary1"), resources.GetString("gridColumnFPS.Summary2"))});
            // 
            // gridColumnContainer
            // 
            this.gridColumnContainer.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnContainer.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnContainer.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnContainer, "gridColumnContainer");
            this.gridColumnContainer.FieldName = "Container";
            this.gridColumnContainer.Name = "gridColumnContainer";
            // 
            // gridColumnAudio
            // 
            this.gridColumnAudio.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnAudio.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumnAudio.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnAudio, "gridColumnAudio");
            this.gridColumnAudio.FieldName = "Audio";
            this.gridColumnAudio.Name = "gridColumnAudio";
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.FieldName = "FileName";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn5.OptionsFilter.AllowFilter = false;
            this.gridColumn5.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // VideoFilesListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridStorageList);
            this.Name = "VideoFilesListControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridStorageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStorageList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private BrarovoGrid gridStorageList;
        private BrarovoGridView gridViewStorageList;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn6;
        private GridColumn gridColumn4;
        private BrarovoGridColumn gridColumnFileLength;
        private BrarovoGridColumn gridColumnBitRate;
        private BrarovoGridColumn gridColumnResolution;
        private BrarovoGridColumn gridColumnCodec;
        private BrarovoGridColumn gridColumnFPS;
        private BrarovoGridColumn gridColumnContainer;
        private BrarovoGridColumn gridColumnAudio;
        private GridColumn gridColumn5;
    }
}
