/*
 * Fetches the stored video file list from an agent, shows it in a read-only grid, and lets the
 * user remove files whose Name is empty. BeforeShow loads data only while the list is empty: it
 * takes a response stream from the agent at AgentUrl, parses it into StorageFileInfo rows and
 * refreshes the grid. Init sets up the field chooser, group summaries and event handlers. Removal
 * sends serialized device ids to the agent through a LongTaskDialog, then clears the list and
 * calls BeforeShow to reload it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using log4net;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Brarovo.Framework.Common;
using Brarovo.UI.Common.Controls;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.Common.Helpers;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils
{
    public partial class VideoFilesListControl : XtraUserControl
    {
        /// <summary>
        /// The grid is bound to this exact instance, so it is filled and cleared in place and the
        /// grid only shows changes after RefreshDataSource. An empty list is what makes BeforeShow
        /// fetch again.
        /// </summary>
        private readonly List<StorageFileInfo> storageFileList = new List<StorageFileInfo>();
        /// <summary>
        /// Base address of the agent; command paths such as "/removevideofiles" are appended to it
        /// directly.
        /// </summary>
        public string AgentUrl { get; set; }

        public VideoFilesListControl()
        {
            InitializeComponent();
            gridStorageList.DataSource = storageFileList;
        }

        /// <summary>
        /// Each call subscribes the three event handlers again, so every call adds another set of
        /// handlers.
        /// </summary>
        public void Init()
        {
            gridStorageList.UseFieldChooser = true;
            if (gridStorageList.Chooser == null)
            {
                gridStorageList.CreateFieldChooser();
            }
            // Checked again after creation, so column setup runs only if a chooser now exists.
            if (gridStorageList.Chooser != null)
            {
                var list = gridViewStorageList.Columns.Cast<GridColumn>().ToList();
                gridStorageList.Chooser.UpdateColumns(list);
            }
            gridViewStorageList.GroupSummary.Clear();
            // Gives every column a group summary with that column's own summary type and display
            // format, so group rows show the same kind of value as the footer.
            gridViewStorageList.GroupSummary.AddRange(gridViewStorageList.Columns.Cast<GridColumn>().Select(
            column => new GridGroupSummaryItem(column.SummaryItem.SummaryType, column.FieldName, column,
                            column.SummaryItem.DisplayFormat)).Cast<GridSummaryItem>().ToArray());
            gridViewStorageList.CustomSummaryCalculate += GridViewStorageListCustomSummaryCalculate;
            gridViewStorageList.RowCellStyle += GridViewStorageListRowCellStyle;
            gridViewStorageList.PopupMenuShowing += GridViewStorageListPopupMenuShowing;
            gridStorageList.RefreshDataSource();
        }

        /// <summary>
        /// Any menu items already present are removed. The removal items are added only when the
        /// focused row's file has an empty Name. Setting Allow to false when nothing was added
        /// stops an empty menu from showing.
        /// </summary>
        private void GridViewStorageListPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
            {
                e.Menu = new GridViewMenu(gridViewStorageList);
            }
            e.Menu.Items.Clear();
            if (gridViewStorageList.IsValidFocusedDataRow())
            {
                // The row handle is mapped to a list index because sorting or grouping can make
                // handles differ from list positions.
                var fileInfo = storageFileList[gridViewStorageList.GetDataSourceRowIndex(gridViewStorageList.FocusedRowHandle)];
                if (fileInfo != null && string.IsNullOrEmpty(fileInfo.Name))
                {
                    ContextMenuHelper.AddMenuItem(e.Menu, Resources.VideoStorageEditRemoveFilesForDevice, null, RemoveVideoFileForDevice);
                    ContextMenuHelper.AddMenuItem(e.Menu, Resources.VideoStorageEditRemoveAllFilesForDeletedDevices, null, RemoveVideoAllFilesForDeletedDevice);
                }
            }
            e.Allow = e.Menu.Items.Count > 0;
        }

        private void RemoveVideoFileForDevice(object sender, EventArgs e)
        {
            var fileInfo = storageFileList[gridViewStorageList.GetDataSourceRowIndex(gridViewStorageList.FocusedRowHandle)];
            var devices = new VideoDevicesList();
            devices.DeviceIds.Add(fileInfo.StorageId);
            RemoveVideoFileForDevices(devices);
        }

        /// <summary>
        /// Adds a StorageId once per matching file, so a device with three such files appears three
        /// times in the list.
        /// </summary>
        private void RemoveVideoAllFilesForDeletedDevice(object sender, EventArgs e)
        {
            var devices = new VideoDevicesList();
            foreach (var file in storageFileList.Where(file => string.IsNullOrEmpty(file.Name)))
            {
                devices.DeviceIds.Add(file.StorageId);
            }
            RemoveVideoFileForDevices(devices);
        }

        /// <summary>
        /// An empty id list returns without contacting the agent. The upload runs in DoUploadData
        /// while the dialog is shown. Afterwards the list is cleared, because BeforeShow only
        /// fetches when the list is empty.
        /// </summary>
        private void RemoveVideoFileForDevices(VideoDevicesList devices)
        {
            if (devices.DeviceIds.Count <= 0)
            {
                return;
            }
            var serializedVideoDevices = ProtocolHelper.SerializeObjectToBytes(devices);
            var dialog = new LongTaskDialog
            {
                Caption = Resources.VideoStorageEditSaveCaption,
                MessageText = Resources.VideoStorageEditSave
            };
            dialog.DoWork += DoUploadData;
            var request = new RequestToAgent(serializedVideoDevices, "/removevideofiles");
            dialog.ShowDialog(request);
            storageFileList.Clear();
            BeforeShow();
        }

        /// <summary>
        /// Runs through the dialog's DoWork event. It receives the RequestToAgent given to
        /// ShowDialog and posts it to AgentUrl plus the request's command, passing the worker along
        /// to the upload call.
        /// </summary>
        private void DoUploadData(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            var request = (RequestToAgent)e.Argument;
            request.UploadDataSync(AgentUrl + request.Command, bw);
        }

        private void GridViewStorageListRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var row = gridViewStorageList.GetDataSourceRowIndex(e.RowHandle);
            // Skips the first column (AbsoluteIndex 0) and any index outside the list. Red text
            // then marks every other cell of a row whose Name is empty.
            if (e.Column.AbsoluteIndex <= 0 || row < 0 || row >= storageFileList.Count)
            {
                return;
            }
            if (string.IsNullOrEmpty(storageFileList[row].Name))
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Does nothing when the list already has rows. A null stream is reported as a connection
        /// error. Error display and grid refresh go through Invoke when called off the UI thread.
        /// The grid is refreshed in both cases.
        /// </summary>
        public void BeforeShow()
        {
            if (storageFileList.Count == 0)
            {
                var responseStream = Brarovo.UI.VideoUtils.Settings.RequestToAgentUI.GetVideostorageFullListAsStream(AgentUrl, 5000);
                if (responseStream != null)
                {
                    ReadFilesCompleted(responseStream);
                }
                else
                {
                    if (gridStorageList.InvokeRequired)
                        gridStorageList.Invoke((MethodInvoker)delegate { GuiUtil.ShowErrorMessage(null, Resources.VideoStorageEditNoConnection, Resources.VideoStorageEditErrorCaption); });
                    else
                        GuiUtil.ShowErrorMessage(null, Resources.VideoStorageEditNoConnection, Resources.VideoStorageEditErrorCaption);
                }
                if (gridStorageList.InvokeRequired)
                    gridStorageList.Invoke((MethodInvoker)delegate { gridStorageList.RefreshDataSource(); });
                else
                    gridStorageList.RefreshDataSource();
            }
        }

        /// <summary>
        /// Acts only in the Calculate step and only for RecordTime, where it adds TimeSpan values.
        /// Null values are skipped, and the first non-null value starts the total. For example,
        /// 00:10:00 and then 00:05:00 give 00:15:00.
        /// </summary>
        private void GridViewStorageListCustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            if (e.SummaryProcess != CustomSummaryProcess.Calculate)
            {
                return;
            }

            if (e.IsGroupSummary || e.IsTotalSummary)
            {
                var fieldName = e.IsGroupSummary
                    ? ((GridGroupSummaryItem) e.Item).FieldName
                    : ((GridColumnSummaryItem) e.Item).FieldName;
                if (fieldName == "RecordTime")
                {
                    // Casting a null object to TimeSpan? gives null, so the null check below
                    // returns before any addition.
                    var value = (TimeSpan?)e.FieldValue;
                    if (e.FieldValue == null)
                    {
                        return;
                    }
                    if (value != null)
                    {
                        var totalValue = e.TotalValue as TimeSpan?;
                        e.TotalValue = totalValue != null ? totalValue.Value.Add(value.Value) : value.Value;
                    }
                }
            }
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(VideoFilesListControl));

        /// <summary>
        /// The stream is always disposed. Parsing starts at the first root element found and walks
        /// its direct children. Each "i" element inside a "v" element becomes one entry, and all
        /// other nodes are ignored. For example,
        /// &lt;root&gt;&lt;v&gt;&lt;i/&gt;&lt;i/&gt;&lt;/v&gt;&lt;v&gt;&lt;i/&gt;&lt;/v&gt;&lt;/root&gt;
        /// adds three entries. On any exception the error is logged and shown, and entries added
        /// before the failure stay in the list.
        /// </summary>
        private void ReadFilesCompleted(Stream response)
        {
            try
            {
                using (response)
                {
                    // With XmlResolver set to null, external resources referenced by the document
                    // are not resolved while loading.
                    var xmlDoc = new XmlDocument { XmlResolver = null };
                    xmlDoc.Load(response);
                    var videoNode = xmlDoc.SelectSingleNode("//root");
                    var videoChild = videoNode != null ? videoNode.FirstChild : null;
                    while (videoChild != null)
                    {
                        if (videoChild.NodeType == XmlNodeType.Element && videoChild.Name == "v")
                        {
                            for (var nodeChild = videoChild.FirstChild; nodeChild != null;
                                nodeChild = nodeChild.NextSibling)
                            {
                                if (nodeChild.NodeType == XmlNodeType.Element && nodeChild.Name == "i")
                                {
                                    storageFileList.Add(new StorageFileInfo(nodeChild));
                                }
                            }
                        }
                        videoChild = videoChild.NextSibling;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Bad responce from agent: " + AgentUrl, ex);
                if (gridStorageList.InvokeRequired)
                    gridStorageList.Invoke((MethodInvoker)delegate { GuiUtil.ShowErrorMessage(this, Resources.VideStorageEditException, Resources.VideoStorageEditErrorCaption); });
                else
                    GuiUtil.ShowErrorMessage(this, Resources.VideStorageEditException, Resources.VideoStorageEditErrorCaption);
            }
        }
    }
}
