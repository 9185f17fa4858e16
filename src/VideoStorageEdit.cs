/*
 * Loads the agent's video storage configuration when the form is built, lets the user bind cameras
 * to storage rows, set per-disc minimums, notification and proxy settings, and uploads the whole
 * configuration when OK is pressed. The grid handlers share three pieces of state: storageCfgList,
 * which is the grid's data source; absentCameraId, the cameras that have no row yet, keyed by
 * upper-case Id; and newCameraStorages, the list indices of rows added in this session. Each
 * handler turns grid row handles into list indices with GetDataSourceRowIndex, because the custom
 * sort makes the visible order differ from the list order. Disc minimums are edited in a separate
 * grid and are copied back into the rows by UpdateMinDisc, both when the disc tab is left and
 * before saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using log4net;
using Brarovo.UI.Common.Controls;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils
{
    public partial class VideoStorageEdit : XtraForm
    {
        /// <summary>
        /// Rows of the storage grid. Indices into this list are what newCameraStorages stores, so
        /// removing a row requires shifting those indices.
        /// </summary>
        private readonly List<StorageCfg> storageCfgList = new List<StorageCfg>();

        /// <summary>
        /// One entry per distinct path root among the rows. UpdateDiscInfo rebuilds it each time
        /// the disc tab is opened, and UpdateMinDisc reads it back.
        /// </summary>
        private readonly List<DiscInfo> discInfo = new List<DiscInfo>();

        /// <summary>
        /// Indices of rows added through AddVideoStorage. Only these rows allow their camera cell
        /// to be edited and get an underlined storage id.
        /// </summary>
        private readonly List<int> newCameraStorages = new List<int>();
        private readonly string agentUrl;
        private readonly VideoStorageCfgList storageCfg;
        
        /// <summary>
        /// Becomes true the first time the notification tab is opened. Only after that does OK
        /// write the control's config back, so an unopened tab leaves the loaded notification
        /// settings untouched.
        /// </summary>
        private bool viewNotification;

        private static readonly ILog Log = LogManager.GetLogger(typeof (VideoStorageEdit));
        /// <summary>
        /// Static and therefore shared by all instances; each constructor clears and refills it.
        /// The key is the camera Id as given, compared case-sensitively.
        /// </summary>
        private static readonly Dictionary<string, CameraWrapper> devPathToCamera = new Dictionary<string, CameraWrapper>();

        public static Dictionary<string, CameraWrapper> DevPathToCamera
        {
            get { return devPathToCamera; }
        }

        /// <summary>
        /// Cameras without a configured row, keyed by upper-case Id. The add menu item appears only
        /// while this is non-empty, and the camera combo is filled from it.
        /// </summary>
        private static readonly Dictionary<string, CameraWrapper> absentCameraId = new Dictionary<string, CameraWrapper>();
        private readonly CameraWrapper currentCamera;

        /// <summary>
        /// Both dictionaries are filled before the configs are loaded, because loading removes
        /// every configured camera from the free set. If no configuration comes back from the
        /// agent, DialogResult becomes Cancel and the constructor returns before any rows are
        /// loaded.
        /// </summary>
        public VideoStorageEdit(string agentUrl, IEnumerable<CameraWrapper> cameras, CameraWrapper currentCamera, bool isNewCamera)
        {
            InitializeComponent();
            newCameraStorages.Clear();

            devPathToCamera.Clear();
            absentCameraId.Clear();

            this.agentUrl = agentUrl;
            notification.AgentUrl = agentUrl;
            if (cameras != null)
            {
                foreach (var camera in cameras)
                {
                    // Dictionary.Add throws if cameras holds two equal Ids, or two Ids that differ
                    // only in case, since the second dictionary upper-cases its keys.
                    devPathToCamera.Add(camera.Id, camera);
                    absentCameraId.Add(camera.Id.ToUpper(), camera);
                }
            }

            // The current camera may be missing from cameras, so it is added only when absent;
            // adding it again would throw on the duplicate key.
            if (currentCamera != null)
            {
                if (!devPathToCamera.ContainsKey(currentCamera.Id))
                    devPathToCamera.Add(currentCamera.Id, currentCamera);

                if (!absentCameraId.ContainsKey(currentCamera.Id.ToUpper()))
                    absentCameraId.Add(currentCamera.Id.ToUpper(), currentCamera);
            }

            this.currentCamera = currentCamera;

            DialogResult = DialogResult.OK;
            gridViewVideoSettings.ShowingEditor += GridViewVideoSettingsShowingEditor;
            gridViewVideoSettings.RowCellStyle += GridViewVideoSettingsRowCellStyle;
            gridViewVideoSettings.CustomColumnSort += GridViewVideoSettingsCustomColumnSort;
            gridViewVideoSettings.PopupMenuShowing += GridViewVideoSettingsPopupMenuShowing;
            gridVideoSettings.DataSource = storageCfgList;
            gridDisc.DataSource = discInfo;
            columnVideo.ColumnEdit = comboBoxVideoContaner;

            storageCfg = RequestToAgentUI.GetStorageCfg(agentUrl, 5000);
            if (storageCfg == null)
            {
                DialogResult = DialogResult.Cancel;
                GuiUtil.ShowErrorMessage(null, Resources.VideoStorageEditNoConnection,
                                         Resources.VideoStorageEditErrorCaption);
                return;
            }

            storageCfgList.Clear();
            // Only items with ItemStatus 0 become rows. Because OK rebuilds Configs from the rows
            // alone, any other items are not sent back.
            if (storageCfg.Configs != null)
            {
                // загружаем настроенные
                foreach (
                    var cfg in
                        storageCfg.Configs.Where(s => s.ItemStatus == 0))
                {
                    storageCfgList.Add(new StorageCfg(cfg));
                    // A camera that already has a row leaves the free set. The match is made on
                    // upper-case Ids.
                    if (cfg.VideoDevicePath != null && absentCameraId.ContainsKey(cfg.VideoDevicePath.ToUpper()))
                        absentCameraId.Remove(cfg.VideoDevicePath.ToUpper());
                }
            }

            // For a new camera, the first row with an empty StorageId serves as a template. If any
            // row already holds the current camera, nothing is added. For example, with rows
            // [template, camera X] and current camera X, the loop breaks and toConfigure is null.
            // A row added here is not recorded in newCameraStorages, so its camera cell stays
            // locked.
            if (currentCamera != null && isNewCamera)
            {
                StorageCfg toConfigure = null;
                foreach (StorageCfg s in storageCfgList)
                {
                    if (string.IsNullOrEmpty(s.StorageId) && toConfigure == null)
                        toConfigure = s;
                    if (s.Name != null && s.Name.Id == currentCamera.Id)
                    {
                        toConfigure = null;
                        break;
                    }
                }

                // The camera now has its row, so it leaves the free set and is no longer offered in
                // the combo box and the add menu.
                if (toConfigure != null)
                {
                    storageCfgList.Add(new StorageCfg(toConfigure, currentCamera));
                    absentCameraId.Remove(currentCamera.Id.ToUpper());
                }
            }
            // The combo gets the free cameras as they are now. Later, only RemoveVideoStorage adds
            // items to it.
            comboBoxVideoContaner.Items.Clear();
            comboBoxVideoContaner.Items.AddRange(absentCameraId.Values);

            filesListControl.AgentUrl = this.agentUrl;
            filesListControl.Init();
            gridVideoSettings.RefreshDataSource();
            gridDisc.RefreshDataSource();
        }

        /// <summary>
        /// Rebuilt on every right-click. The add item is offered while free cameras remain, and the
        /// delete item only for a focused row with a StorageId. With no items, e.Allow is false and
        /// no menu appears.
        /// </summary>
        private void GridViewVideoSettingsPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null)
                e.Menu = new GridViewMenu(gridViewVideoSettings);

            e.Menu.Items.Clear();

            //Создаем контекстное меню
            if (absentCameraId.Count > 0)
            {
                ContextMenuHelper.AddMenuItem(e.Menu,
                                              Resources.VideoStorageEditAddStorage,
                                              null,
                                              AddVideoStorage);
            }

            if (gridViewVideoSettings.IsValidFocusedDataRow())
            {
                var curCfg =
                    storageCfgList[
                        gridViewVideoSettings.GetDataSourceRowIndex(gridViewVideoSettings.FocusedRowHandle)];

                if (curCfg != null && (!string.IsNullOrEmpty(curCfg.StorageId)))
                {
                    ContextMenuHelper.AddMenuItem(e.Menu,
                                                  Resources.VideoStorageEditDeleteStorage,
                                                  null,
                                                  RemoveVideoStorage);
                }
            }

            e.Allow = e.Menu.Items.Count > 0;
        }

        /// <summary>
        /// Custom order for the camera column. Rows without a camera come first in ascending order
        /// and are ordered among themselves by StorageId. Two new rows keep their list order
        /// whichever way the column is sorted. A new row, a non-camera value, or an opposite row
        /// with an empty StorageId puts row 1 after row 2, and the mirror test puts it before. Any
        /// remaining pair is ordered by CameraWrapper.CompareTo. Example: ascending, new row 1
        /// against an existing camera row gives coef = 1, so the new row sorts after it.
        /// </summary>
        private void GridViewVideoSettingsCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == columnVideo)
            {
                var coef = e.SortOrder == ColumnSortOrder.Ascending ? 1 : -1;

                if (storageCfgList[e.ListSourceRowIndex1].Name == null &&
                    storageCfgList[e.ListSourceRowIndex2].Name == null)
                {
                    e.Result =
                        storageCfgList[e.ListSourceRowIndex1].StorageId.CompareTo(storageCfgList[e.ListSourceRowIndex2].StorageId);
                }
                else if (storageCfgList[e.ListSourceRowIndex1].Name == null)
                {
                    e.Result = -coef;
                }
                else if (storageCfgList[e.ListSourceRowIndex2].Name == null)
                {
                    e.Result = coef;
                }
                else
                    if (newCameraStorages.Contains(e.ListSourceRowIndex1) &&
                        newCameraStorages.Contains(e.ListSourceRowIndex2))
                    {
                        e.Result = e.ListSourceRowIndex1.CompareTo(e.ListSourceRowIndex2);
                    }
                    else
                        if (newCameraStorages.Contains(e.ListSourceRowIndex1) ||
                            !(e.Value1 is CameraWrapper) ||
                            string.IsNullOrEmpty(storageCfgList[e.ListSourceRowIndex2].StorageId))
                        {
                            e.Result = coef;
                        }
                        else
                            if (newCameraStorages.Contains(e.ListSourceRowIndex2) ||
                                !(e.Value2 is CameraWrapper) || string.IsNullOrEmpty(storageCfgList[e.ListSourceRowIndex1].StorageId))
                            {
                                e.Result = -coef;
                            }
                            else
                            {
                                e.Result = ((CameraWrapper) e.Value1).CompareTo((CameraWrapper) e.Value2);
                            }
                e.Handled = true;
            }
        }

        /// <summary>
        /// The camera cell can be edited only in rows added this session that have a StorageId.
        /// Editors in other columns are never cancelled here.
        /// </summary>
        private void GridViewVideoSettingsShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var index = gridViewVideoSettings.GetDataSourceRowIndex(gridViewVideoSettings.FocusedRowHandle);
            //Режим редактирования
            StorageCfg cfg = storageCfgList[index];

            if (gridViewVideoSettings.FocusedColumn == columnVideo)
            {
                if (string.IsNullOrEmpty(cfg.StorageId) || index < 0 || !newCameraStorages.Contains(index))
                    e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// AbsoluteIndex 0 is the camera column, which is left unstyled. Rows without a camera are
        /// red, the current camera's row is bold, and a new row's storage id cell is underlined.
        /// </summary>
        private void GridViewVideoSettingsRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            //Изменение стиля вывода информации
            int index = gridViewVideoSettings.GetDataSourceRowIndex(e.RowHandle);
            if (e.Column.AbsoluteIndex <= 0 || index < 0 || index >= storageCfgList.Count)
                return;

            StorageCfg storageData = storageCfgList[index];

            if (storageData.Name == null)
            {
                e.Appearance.ForeColor = Color.Red;
                return;
            }

            if (currentCamera != null && storageData.Name.Id == currentCamera.Id)
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);

            if (newCameraStorages.Contains(index) && e.Column.AbsoluteIndex == columnSorageId.AbsoluteIndex)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
            }
        }

        /// <summary>
        /// Assigns the chosen camera to the focused row. The old camera returns to the free set and
        /// the new one leaves it only when: the two differ ignoring case, the old camera is not
        /// already free, and at most one row has a StorageId equal to the old camera's Id, ignoring
        /// case. Only the dictionary changes here; the combo's items stay as they are.
        /// </summary>
        private void ComboBoxVideoContanerEditValueChanged(object sender, EventArgs e)
        {
            if (gridViewVideoSettings.FocusedColumn != columnVideo)
                return;
            StorageCfg cfg = storageCfgList[gridViewVideoSettings.GetDataSourceRowIndex(gridViewVideoSettings.FocusedRowHandle)];

            var editor = sender as ComboBoxEdit;
            if (editor != null)
            {
                var newCamera = editor.EditValue as CameraWrapper;
                if (newCamera != null && cfg.Name.Id.ToUpper() != newCamera.Id.ToUpper() &&
                    !absentCameraId.ContainsKey(cfg.Name.Id.ToUpper()) &&
                    storageCfgList.Count(item => string.Compare(cfg.Name.Id, item.StorageId, true) == 0) <= 1)
                {
                    // Если заменяем уже используемую на новую камеру, добавялем ее в список доступных
                    absentCameraId.Add(cfg.Name.Id.ToUpper(), cfg.Name);
                    // Удаляем используемую камеру из списка доступных
                    absentCameraId.Remove(newCamera.Id.ToUpper());
                }
                // Обновляем камеру для сохранения и показа в таблице
                cfg.Name = newCamera;
            }
            gridVideoSettings.RefreshDataSource();
        }

        /// <summary>
        /// A path edit is rejected when GetDiscName returns null. That happens for a null value,
        /// because DirectoryInfo throws and GetDiscName then returns the null path unchanged.
        /// </summary>
        void GridViewVideoSettingsValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var curCol = gridViewVideoSettings.FocusedColumn;

            if (curCol == columnPath)
            {
                var newpath = e.Value as string;
                if (GetDiscName(newpath) == null)
                {
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Picks as template the first row with an empty StorageId, or the last row if none has
        /// one. The current camera is used if it is still free; otherwise the first free camera in
        /// dictionary order. The new row's list index, Count - 1, is recorded as new before the
        /// grid refresh, so the sort and style handlers already see it.
        /// </summary>
        private void AddVideoStorage(object sender, EventArgs e)
        {
            StorageCfg toConfigure = null;
            foreach (StorageCfg s in storageCfgList)
            {
                toConfigure = s;
                if (string.IsNullOrEmpty(s.StorageId))
                    break;
            }

            if (absentCameraId.Count > 0)
            {
                // выбираем текущую камеру, если она доступна 
                CameraWrapper camera = currentCamera != null && absentCameraId.ContainsKey(currentCamera.Id.ToUpper())
                                           ? currentCamera
                                           : absentCameraId.Values.ElementAt(0);

                storageCfgList.Add(new StorageCfg(toConfigure, camera));
                absentCameraId.Remove(camera.Id.ToUpper());
                newCameraStorages.Add(storageCfgList.Count - 1);
                gridVideoSettings.RefreshDataSource();
                gridViewVideoSettings.FocusedRowHandle = gridViewVideoSettings.RowCount - 1;
            }
        }

        /// <summary>
        /// Rows with an empty StorageId act as templates and cannot be removed.
        /// </summary>
        private void RemoveVideoStorage(object sender, EventArgs e)
        {
            StorageCfg cfg = storageCfgList[gridViewVideoSettings.GetDataSourceRowIndex(gridViewVideoSettings.FocusedRowHandle)];
            if (string.IsNullOrEmpty(cfg.StorageId))
                return;

            if (newCameraStorages.Count > 0)
            {
                // The position is taken before Remove so that later new-row indices can be shifted
                // down. For example, new rows [3, 5] with row 4 removed become [3, 4].
                int newCameraStorageId = storageCfgList.IndexOf(cfg);
                if (newCameraStorages.Contains(newCameraStorageId))
                    newCameraStorages.Remove(newCameraStorageId);
                for (int i = 0; i < newCameraStorages.Count; i++)
                {
                    if (newCameraStorages[i] > newCameraStorageId)
                        newCameraStorages[i] = newCameraStorages[i] - 1;
                }
            }

            storageCfgList.Remove(cfg);
            // The camera returns to the free set and the combo only if no remaining row has a
            // StorageId equal to its Id.
            if (!string.IsNullOrEmpty(cfg.StorageId) && cfg.Name != null &&
                !absentCameraId.ContainsKey(cfg.StorageId.ToUpper()) &&
                storageCfgList.Count(item => cfg.Name.Id == item.StorageId) == 0)
            {
                // Если убираем используемую камеру, добавляем ее в список доступных
                absentCameraId.Add(cfg.StorageId.ToUpper(), cfg.Name);
                if (!comboBoxVideoContaner.Items.Contains(cfg.Name))
                    comboBoxVideoContaner.Items.Add(cfg.Name);
            }

            gridVideoSettings.RefreshDataSource();
        }

        /// <summary>
        /// Order matters here. UpdateMinDisc runs first, so disc edits count even if the disc tab
        /// is still open. CheckData can stop the save before anything changes. Then Configs is
        /// rebuilt entirely from the rows, and the proxy config is replaced only when the control
        /// returns one. Any exception along the way is logged and shown, and the method returns
        /// without setting DialogResult to OK, as it also does when the upload is cancelled.
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e)
        {
            try
            {
                UpdateMinDisc();

                if (!CheckData())
                {
                    return;
                }

                if (viewNotification)
                {
                    storageCfg.Notification = notification.NotificationConfig;
                }

                if (storageCfg.Configs == null)
                    storageCfg.Configs = new List<VideoStorageCfg>();
                storageCfg.Configs.Clear();

                foreach (StorageCfg cfg in storageCfgList)
                {
                    storageCfg.Configs.Add(cfg.Convert());
                }

                var proxyConfig = proxyConfigControl.GetProxyConfig();
                if (proxyConfig != null)
                {
                    storageCfg.ProxyConfig = proxyConfig;
                }

                byte[] args = ProtocolHelper.SerializeObjectToBytes(storageCfg);
                var dialog = new LongTaskDialog
                              {
                                  Caption = Resources.VideoStorageEditSaveCaption,
                                  MessageText = Resources.VideoStorageEditSave
                              };
                dialog.DoWork += DoUploadData;
                // The command is appended to agentUrl in DoUploadData. The request reaches the
                // worker as the dialog's argument.
                var req = new RequestToAgent(args, @"/setstorage-0-0-0-0-0");
                dialog.ShowDialog(req);
                req.CheckError();
                if(req.Cancelled)
                    return;
            }
            catch (Exception exc)
            {
                Log.Error("Failed save", exc);
                GuiUtil.ShowErrorMessage(this,
                                         string.Format(Resources.VideoStorageEditSaveFailed, exc.Message),
                                         Resources.VideoStorageEditErrorCaption);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs as the dialog's DoWork handler. It receives the RequestToAgent passed to ShowDialog
        /// and uploads it synchronously, passing the worker along.
        /// </summary>
        private void DoUploadData(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var worker = sender as System.ComponentModel.BackgroundWorker;
            var request =  (RequestToAgent)e.Argument;
            request.UploadDataSync(agentUrl + request.Command, worker);
        }

        /// <summary>
        /// Fails when two rows carry the same camera, using CameraWrapper equality. Rows with no
        /// camera or with the DefCamera Id are skipped. Example: two rows both holding camera X
        /// give an error message and false.
        /// </summary>
        private bool CheckData()
        {
            List<CameraWrapper> names = new List<CameraWrapper>();
            foreach (var cfg in storageCfgList.Where(cfg => (cfg.Name != null && cfg.Name.Id != StorageCfg.DefCamera.Id)))
            {
                if (names.Contains(cfg.Name))
                {
                    GuiUtil.ShowErrorMessage(this, Resources.VideoStorageEditSeveralCameraPath);
                    return false;
                }
                names.Add(cfg.Name);
            }
            return true;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Entering the disc tab rebuilds the disc list from the current paths, and leaving it
        /// copies the minimums back. Other tab switches do nothing here.
        /// </summary>
        private void TabControlVideoSettingsSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page == tabDiscSettings)
            {
                UpdateDiscInfo();
            }
            else 
                if (e.PrevPage == tabDiscSettings)
                {
                    UpdateMinDisc();
                }
        }

        /// <summary>
        /// Every row whose path root is in the disc grid takes that disc's MinDisc; other rows keep
        /// theirs. Example: rows on d:\video and d:\arch both get the value of the "D:\" entry. The
        /// keys are unique because UpdateDiscInfo removes duplicates.
        /// </summary>
        private void UpdateMinDisc()
        {
            var discDict = discInfo.ToDictionary(inf => inf.DiscName,
                                                 inf => inf.MinDisc);
            foreach (var stC in storageCfgList)
            {
                var disc = GetDiscName(stC.Path);
                if (disc != null && discDict.ContainsKey(disc))
                {
                    stC.MinDisc = discDict[disc];
                }
            }
        }

        /// <summary>
        /// Returns the path root in upper case, for example "d:\video\cam1" gives "D:\". If
        /// DirectoryInfo throws, the path is logged and returned unchanged, so a malformed path
        /// becomes its own disc key.
        /// </summary>
        private static String GetDiscName(String path)
        {
            try
            {
                return new DirectoryInfo(path).Root.ToString().ToUpper();
            }
            catch (System.Exception exc)
            {
                Log.Error("Failed to GetDiscName for: " + path, exc);
                return path;
            }
        }


        /// <summary>
        /// The first row on each disc supplies that disc's starting MinDisc; later rows on the same
        /// disc are ignored. The dictionary serves only as a set of discs already seen.
        /// </summary>
        private void UpdateDiscInfo()
        {
            discInfo.Clear();
            var disks = new Dictionary<String, String>();
            foreach (var stC in storageCfgList)
            {
                var disc = GetDiscName(stC.Path);
                if (disc != null && !disks.ContainsKey(disc))
                {
                    disks.Add(disc, "");
                    discInfo.Add(new DiscInfo(disc, stC.MinDisc));
                }
            }

            gridDisc.RefreshDataSource();
        }


        /// <summary>
        /// Fires before the new page shows. The files list is refreshed on every visit. The
        /// notification config is loaded only on the first visit, so edits survive later visits.
        /// The proxy control is re-initialized from the loaded proxy config on every visit.
        /// </summary>
        private void TabControlVideoSettingsSelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            if (e.Page == tabFiles)
            {
                filesListControl.BeforeShow();
            }
            else if (e.Page == tabNotification)
            {
                if (!viewNotification)
                {
                    viewNotification = true;
                    notification.NotificationConfig = storageCfg.Notification;
                }
            }
            else if (e.Page == tabPageProxy)
            {
                proxyConfigControl.Init(agentUrl, storageCfg.ProxyConfig);
            }
        }

        /// <summary>
        /// Shows the MaxTimeDays of the hovered row as a tooltip over MaxTimeHour cells. The info
        /// id joins the hit type and the row handle, so each row gets its own tooltip.
        /// </summary>
        private void ToolTipControllerGridStorageGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridVideoSettings)
            {
                return;
            }

            ToolTipControlInfo toolTipInfo = null;
            var view = gridVideoSettings.GetViewAt(e.ControlMousePosition) as GridView;

            if (view == null)
            {
                return;
            }

            GridHitInfo hitInfoCell = view.CalcHitInfo(e.ControlMousePosition);

            if (hitInfoCell.HitTest == GridHitTest.RowCell && hitInfoCell.Column == columnMaxTime)
            {
                object infoId = hitInfoCell.HitTest.ToString() + hitInfoCell.RowHandle;
                string toolTipText = string.Format(Resources.VideoStorageEditDays, storageCfgList[gridViewVideoSettings.GetDataSourceRowIndex(hitInfoCell.RowHandle)].MaxTimeDays);
                toolTipInfo = new ToolTipControlInfo(infoId, toolTipText);
            }

            if (toolTipInfo != null)
            {
                e.Info = toolTipInfo;
            }
        }
    }
}
