/*
 * Drives the storage settings dialog VideoStorageEdit and its row types through their DevExpress
 * grids. The tests open the dialog over the host's cameras and add, edit and delete storage rows
 * through the grid's row menu. They then check what OK writes back to the agent's storage.json.
 * Menus, cell colors and tooltips are read by raising the grid's own events with hand-built event
 * args through TestHost.Raise, and cell editors are opened and closed as a user would. Hidden row
 * types are built with TestHost.New and read with TestHost.Prop. The static DevPathToCamera and
 * absentCameraId maps are shared between tests, so tests clear or read them explicitly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Brarovo.UI.VideoUtils;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    public class StorageTests
    {
        /// <summary>
        /// Camera ids as upper-case strings, the form used by the storage rows and the saved
        /// configs.
        /// </summary>
        private static readonly string Cam1 = TestHost.Cam1.ToString().ToUpper();
        private static readonly string IpCam = TestHost.IpCam.ToString().ToUpper();
        /// <summary>
        /// An id that matches no known camera. Sample recordings and rows carry it as a deleted
        /// camera.
        /// </summary>
        private const string Deleted = "C58D51A4-C337-4046-BE48-981CACB75026";

        /// <summary>
        /// The storage dialog of the host's cameras (plus the extra ones), shown without blocking.
        /// </summary>
        private static VideoStorageEdit Open(TestHost host, CameraWrapper current, params CameraWrapper[] extra)
        {
            // The camera list is every camera from the entity store followed by the extras.
            // Current is passed on to the dialog as its current camera.
            var edit = new VideoStorageEdit(host.Agent.Url, CameraWrapper.GetAllFromEntity().Concat(extra), current, false);
            edit.Show();
            return edit;
        }

        /// <summary>
        /// Reads a list field by name. By default this is storageCfgList, the dialog's storage rows
        /// in data-source order.
        /// </summary>
        private static IList Rows(object owner, string field = "storageCfgList")
        {
            return TestHost.Field<IList>(owner, field);
        }

        /// <summary>
        /// Joins the StorageIds with commas. For example, ",CAM" means a default row with an empty
        /// id followed by one camera row.
        /// </summary>
        private static string Ids(VideoStorageEdit edit)
        {
            return string.Join(",", Rows(edit).Cast<object>().Select(r => TestHost.Prop<string>(r, "StorageId")));
        }

        /// <summary>
        /// Raises PopupMenuShowing as a right-click on a row would. If the handler sets Allow to
        /// false, the result is an empty list.
        /// </summary>
        private static List<DXMenuItem> Menu(GridView view)
        {
            var e = new PopupMenuShowingEventArgs(GridMenuType.Row, null, new GridHitInfo(), Point.Empty);
            TestHost.Raise(view, "PopupMenuShowing", e);
            return e.Allow ? e.Menu.Items.ToList() : new List<DXMenuItem>();
        }

        /// <summary>
        /// Clicks the single item whose caption is the resource text. Single throws when that item
        /// is missing or appears twice.
        /// </summary>
        private static void Click(GridView view, string resource)
        {
            Menu(view).Single(i => i.Caption == TestHost.Res(resource)).PerformClick();
        }

        /// <summary>
        /// Types the value into the focused row's cell editor and closes it, as a user does.
        /// </summary>
        private static void Edit(GridView view, GridColumn column, object value)
        {
            view.FocusedColumn = column;
            view.ShowEditor();
            var editor = view.ActiveEditor;
            // BaseEdit editors take a typed value, such as a CameraWrapper; other editors take
            // text only.
            if (editor is BaseEdit)
            {
                ((BaseEdit)editor).EditValue = value;
            }
            else
            {
                editor.Text = (string)value;
            }
            // Closing the editor posts the value into the row.
            view.CloseEditor();
        }

        /// <summary>
        /// Raises RowCellStyle for column 1 of the row with a fresh appearance, and returns the
        /// fore color the handler set.
        /// </summary>
        private static Color CellColor(GridView view, int handle)
        {
            var e = new RowCellStyleEventArgs(handle, view.Columns[1], new AppearanceObject());
            TestHost.Raise(view, "RowCellStyle", e);
            return e.Appearance.ForeColor;
        }

        [Fact]
        public void StorageDialogOkSendsEditedRowsDisksNotificationAndProxy()
        {
            using (var host = new TestHost())
            {
                // Places the two existing rows under /srv/video before the dialog loads them.
                var cfg = host.Agent.Data.Load<VideoStorageCfgList>("storage.json");
                cfg.Configs[0].StoragePath = "/srv/video";
                cfg.Configs[1].StoragePath = "/srv/video/kassa1";
                host.Agent.Data.Save("storage.json", cfg);
                using (var edit = Open(host, new CameraWrapper(host.Camera(TestHost.IpCam))))
                {
                    var view = TestHost.Field<GridView>(edit, "gridViewVideoSettings");
                    // The dialog starts with the default row, whose id is empty, and Cam1's row.
                    Assert.Equal("," + Cam1, Ids(edit));
                    // The added row takes the current camera, IpCam, and becomes the focused row
                    // at data index 2.
                    Click(view, "VideoStorageEditAddStorage");
                    Assert.Equal(2, view.GetDataSourceRowIndex(view.FocusedRowHandle));
                    Edit(view, TestHost.Field<GridColumn>(edit, "columnPath"), "/srv/video/entrance");

                    var tabs = TestHost.Field<XtraTabControl>(edit, "tabControlVideoSettings");
                    tabs.SelectedTabPage = TestHost.Field<XtraTabPage>(edit, "tabDiscSettings");
                    var discs = TestHost.Field<GridView>(edit, "brarovoGridView1");
                    // One disk holds all three storages; it shows the first one's minimum, and its new minimum goes to all.
                    Assert.Equal(new[] { 200u }, Rows(edit, "discInfo").Cast<object>().Select(d => TestHost.Prop<uint>(d, "MinDisc")));
                    // The one disk row is edited to 321. The save check below expects every config
                    // to receive it.
                    discs.FocusedRowHandle = 0;
                    Edit(discs, TestHost.Field<GridColumn>(edit, "gridColumn8"), "321");

                    tabs.SelectedTabPage = TestHost.Field<XtraTabPage>(edit, "tabNotification");
                    var notification = TestHost.Field<NotificationControl>(edit, "notification");
                    TestHost.Field<TextEdit>(notification, "textEditSMTPServer").Text = "smtp.example.org";
                    tabs.SelectedTabPage = TestHost.Field<XtraTabPage>(edit, "tabPageProxy");
                    TestHost.Field<TextEdit>(TestHost.Field<ProxyConfigControl>(edit, "proxyConfigControl"), "textEditExternalIp").Text = "203.0.113.99";
                    tabs.SelectedTabPage = TestHost.Field<XtraTabPage>(edit, "tabFiles");
                    // The files tab lists the three sample recordings.
                    Assert.Equal(3, Rows(TestHost.Field<VideoFilesListControl>(edit, "filesListControl"), "storageFileList").Count);

                    TestHost.Field<SimpleButton>(edit, "sbOk").PerformClick();
                    Assert.Equal(DialogResult.OK, edit.DialogResult);
                }
                var saved = host.Agent.Data.Load<VideoStorageCfgList>("storage.json");
                // Saved configs keep their order: default, Cam1, then the new IpCam row.
                Assert.Equal(new[] { "", Cam1, IpCam }, saved.Configs.Select(c => c.VideoDevicePath));
                Assert.Equal("/srv/video/entrance", saved.Configs[2].StoragePath);
                // The new row carries the default storage time: 2592000 s / 86400 = 30 days.
                Assert.Equal(2592000u, saved.Configs[2].StorageTime);
                Assert.All(saved.Configs, c => Assert.Equal(321L, c.MinFreeDisc));
                Assert.Equal("smtp.example.org", saved.Notification.SmtpServerUrl);
                Assert.Equal("203.0.113.99", saved.ProxyConfig.ExternalRouterIp);
                Assert.Equal(2, saved.ProxyConfig.ProxyItems.Count);
                Assert.Equal("", TestHost.Messages);
            }
        }

        [Fact]
        public void StorageGridSortsNewRowsLastShowsMissingCamerasRedAndDaysInTooltips()
        {
            using (var host = new TestHost())
            {
                var cfg = host.Agent.Data.Load<VideoStorageCfgList>("storage.json");
                cfg.Configs[2].ItemStatus = 0;
                // Adds a fourth config, an extra IpCam row with a 3600 s storage time.
                cfg.Configs.Add(new VideoStorageCfg { VideoDevicePath = IpCam, StoragePath = "/v", StorageTime = 3600 });
                host.Agent.Data.Save("storage.json", cfg);
                var extra = new[] { new CameraWrapper("7C1E2A55-0B4D-4E8A-9F31-5D6A7B8C9D0E", "Ясли"), new CameraWrapper("0D4C3B2A-1F0E-4D9C-8B7A-695847362514", "Архив") };
                using (var edit = Open(host, new CameraWrapper(host.Camera(TestHost.IpCam)), extra))
                {
                    var view = TestHost.Field<GridView>(edit, "gridViewVideoSettings");
                    Click(view, "VideoStorageEditAddStorage");
                    Click(view, "VideoStorageEditAddStorage");
                    // Missing camera first, the default row, the old rows by name (Вход, Касса 1), the new rows as added.
                    Assert.Equal(new[] { 2, 0, 3, 1, 4, 5 }, Enumerable.Range(0, view.RowCount).Select(view.GetDataSourceRowIndex));
                    // Data row 2 belongs to the missing camera and is drawn red; data row 1 is
                    // not.
                    Assert.Equal(Color.Red, CellColor(view, view.GetRowHandle(2)));
                    Assert.NotEqual(Color.Red, CellColor(view, view.GetRowHandle(1)));

                    var grid = TestHost.Field<Control>(edit, "gridVideoSettings");
                    // The tooltip over data row 1's max-time cell shows that time in days, here 7
                    // formatted with "n1".
                    var bounds = view.GetCellBounds(view.GetRowHandle(1), TestHost.Field<GridColumn>(edit, "columnMaxTime"));
                    var tip = new ToolTipControllerGetActiveObjectInfoEventArgs(grid, new Point(bounds.X + 2, bounds.Y + 2));
                    TestHost.Raise(TestHost.Field<ToolTipController>(edit, "toolTipControllerGridStorage"), "GetActiveObjectInfo", tip);
                    Assert.Equal(string.Format(TestHost.Res("VideoStorageEditDays"), 7m.ToString("n1")), tip.Info.Text);
                }
            }
        }

        /// <summary>
        /// Sorting is ordinal: 'B' (0x42) comes before 'a' (0x61) and 'b', and the Cyrillic 'В'
        /// (0x412) comes last. Any camera compares greater than null.
        /// </summary>
        [Fact]
        public void CameraWrappersSortByOrdinalNameAfterNull()
        {
            var cameras = new[] { "b", "Вход", "B", "a" }.Select((n, i) => new CameraWrapper(i.ToString(), n)).ToList();
            cameras.Sort();
            Assert.Equal(new[] { "B", "a", "b", "Вход" }, cameras.Select(c => c.FriendlyName));
            Assert.Equal(0, cameras[0].CompareTo(cameras[0]));
            Assert.Equal(1, cameras[0].CompareTo((object)null));
        }

        /// <summary>
        /// Reads the private static absentCameraId map, keyed by id. The tests expect it to hold
        /// only cameras that have no storage row yet.
        /// </summary>
        private static Dictionary<string, CameraWrapper> Free()
        {
            return (Dictionary<string, CameraWrapper>)typeof(VideoStorageEdit).GetField("absentCameraId", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>
        /// Sorted so that the comparisons do not depend on dictionary order.
        /// </summary>
        private static string FreeIds()
        {
            return string.Join(",", Free().Keys.OrderBy(k => k));
        }

        [Fact]
        public void StorageDialogKeepsFreeCamerasOnAddChooseAndRemove()
        {
            using (var host = new TestHost())
            {
                var store = new CameraWrapper("7C1E2A55-0B4D-4E8A-9F31-5D6A7B8C9D0E", "Склад");
                using (var edit = Open(host, store, store))
                {
                    var view = TestHost.Field<GridView>(edit, "gridViewVideoSettings");
                    var video = TestHost.Field<GridColumn>(edit, "columnVideo");
                    var added = TestHost.Field<List<int>>(edit, "newCameraStorages");
                    // At open, IpCam and the extra store camera have no row.
                    Assert.Equal(IpCam + "," + store.Id, FreeIds());

                    // The current camera is taken first; only a new row may change its camera.
                    Click(view, "VideoStorageEditAddStorage");
                    Assert.Equal(store.Id, TestHost.Prop<string>(Rows(edit)[2], "StorageId"));
                    // Choosing IpCam in the new row's video cell swaps cameras: IpCam leaves the
                    // free set and the store camera goes back into it.
                    Edit(view, video, Free()[IpCam]);
                    Assert.Equal("," + Cam1 + "," + IpCam, Ids(edit));
                    Assert.Equal(store.Id, FreeIds());
                    // On an existing row, the video cell's editor must not open.
                    view.FocusedRowHandle = view.GetRowHandle(1);
                    view.FocusedColumn = video;
                    view.ShowEditor();
                    Assert.False(view.IsEditing);

                    // A third added row takes the last free camera. With none left, the menu
                    // offers only delete.
                    Click(view, "VideoStorageEditAddStorage");
                    Assert.Empty(Free());
                    Assert.Equal(new[] { TestHost.Res("VideoStorageEditDeleteStorage") }, Menu(view).Select(i => i.Caption));

                    // Removing a row frees its camera and shifts the later new rows down.
                    view.FocusedRowHandle = view.GetRowHandle(2);
                    Click(view, "VideoStorageEditDeleteStorage");
                    Assert.Equal("," + Cam1 + "," + store.Id, Ids(edit));
                    Assert.Equal(new[] { 2 }, added);
                    Assert.Equal(IpCam, FreeIds());
                    view.FocusedRowHandle = view.GetRowHandle(1);
                    // Deleting Cam1's old row frees Cam1, shifts the new row from index 2 to 1,
                    // and returns Cam1's name to the combo box.
                    Click(view, "VideoStorageEditDeleteStorage");
                    Assert.Equal(new[] { 1 }, added);
                    Assert.Equal(IpCam + "," + Cam1, FreeIds());
                    Assert.Contains(host.Camera(TestHost.Cam1).NameLocal, TestHost.Field<DevExpress.XtraEditors.Repository.RepositoryItemComboBox>(edit, "comboBoxVideoContaner").Items.Select(i => i.ToString()));
                    // On the default row, the menu offers only adding a storage.
                    view.FocusedRowHandle = view.GetRowHandle(0);
                    Assert.Equal(new[] { TestHost.Res("VideoStorageEditAddStorage") }, Menu(view).Select(i => i.Caption));
                }
            }
        }

        [Fact]
        public void StorageCfgDefaultsTemplateAndCameraNaming()
        {
            // DevPathToCamera is static, so it is cleared before being filled with one camera.
            VideoStorageEdit.DevPathToCamera.Clear();
            var cam = new CameraWrapper(Cam1, "Касса 1");
            VideoStorageEdit.DevPathToCamera.Add(Cam1, cam);

            // A StorageCfg made from a camera alone gets these defaults: 2592000 s (30 days), 0
            // MB, a disk minimum of 200, a save time of 30, and the camera's id.
            var fresh = TestHost.New("StorageCfg", null, cam);
            Assert.Equal(new object[] { 2592000u, 0u, 200u, 30, Cam1 }, new object[] { TestHost.Prop<uint>(fresh, "MaxTime"), TestHost.Prop<uint>(fresh, "MaxMb"), TestHost.Prop<uint>(fresh, "MinDisc"), TestHost.Prop<int>(fresh, "FileSaveTime"), TestHost.Prop<string>(fresh, "StorageId") });
            Assert.Equal(System.IO.Path.Combine(Brarovo.Deployment.InstallerHelper.RmsFrontInstallationFolder, "VideoData"), TestHost.Prop<string>(fresh, "Path"));
            Assert.Same(cam, TestHost.Prop<CameraWrapper>(fresh, "Name"));

            // A lower-case device path still finds its camera; a non-positive save time keeps 0.
            var loaded = TestHost.New("StorageCfg", new VideoStorageCfg { VideoDevicePath = Cam1.ToLower(), StoragePath = "/v", MaxStorage = 5, MinFreeDisc = 7, StorageTime = 129600, FileSaveTime = -5 });
            Assert.Same(cam, TestHost.Prop<CameraWrapper>(loaded, "Name"));
            Assert.Equal(0, TestHost.Prop<int>(loaded, "FileSaveTime"));
            // 129600 s is 36 hours, or 1.5 days.
            Assert.Equal(1.5m.ToString("n1"), TestHost.Prop<string>(loaded, "MaxTimeDays"));
            Assert.Equal(36u, TestHost.Prop<uint>(loaded, "MaxTimeHour"));
            // Convert, on a row built from loaded with another camera, keeps loaded's values but
            // writes the new camera's id as the device path; the sizes come back as long.
            var copy = (VideoStorageCfg)loaded.GetType().GetMethod("Convert").Invoke(TestHost.New("StorageCfg", loaded, new CameraWrapper(IpCam, "Вход")), null);
            Assert.Equal(new object[] { IpCam, "/v", 5L, 7L, 129600L, 0 }, new object[] { copy.VideoDevicePath, copy.StoragePath, copy.MaxStorage, copy.MinFreeDisc, copy.StorageTime, copy.FileSaveTime });

            // No device path shows the default camera; an unknown one shows none; a chosen camera names the row.
            Assert.Same(DefCamera(), TestHost.Prop<CameraWrapper>(TestHost.New("StorageCfg", new VideoStorageCfg { VideoDevicePath = "" }), "Name"));
            // Assigning a camera through Name sets StorageId to that camera's id.
            var unknown = TestHost.New("StorageCfg", new VideoStorageCfg { VideoDevicePath = Deleted });
            Assert.Null(TestHost.Prop<CameraWrapper>(unknown, "Name"));
            unknown.GetType().GetProperty("Name").SetValue(unknown, cam);
            Assert.Equal(Cam1, TestHost.Prop<string>(unknown, "StorageId"));
            unknown.GetType().GetProperty("Name").SetValue(unknown, new CameraWrapper(IpCam, "Вход"));
            Assert.Equal(IpCam, TestHost.Prop<string>(unknown, "StorageId"));
        }

        /// <summary>
        /// Reads the public static DefCamera field of the StorageCfg type through a throwaway
        /// instance.
        /// </summary>
        private static CameraWrapper DefCamera()
        {
            return (CameraWrapper)TestHost.New("StorageCfg", new VideoStorageCfg()).GetType().GetField("DefCamera").GetValue(null);
        }

        /// <summary>
        /// Wraps the fragment in one root element, so StorageFileInfo is built from an XmlElement.
        /// </summary>
        private static object FileInfo(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml("<i>" + xml + "</i>");
            return TestHost.New("StorageFileInfo", doc.DocumentElement);
        }

        [Fact]
        public void StorageFileInfoReadsTimesAndBitRate()
        {
            VideoStorageEdit.DevPathToCamera.Clear();
            VideoStorageEdit.DevPathToCamera.Add(Cam1, new CameraWrapper(Cam1, "Касса 1"));
            // The timestamp form of RecordStart that beginLocal carries.
            var local = IPCameraUtils.GetTimeStamp(0, TestHost.RecordStart);
            // Begin in seconds since 1970, UTC.
            const long Unix = 1796112000;

            // The local begin wins in either order; the end gives the length; KB over seconds gives the bit rate.
            foreach (var begins in new[] { "<begin>" + Unix + "</begin><beginLocal>" + local + "</beginLocal>", "<beginLocal>" + local + "</beginLocal><begin>" + Unix + "</begin>" })
            {
                var info = FileInfo("<filePath>/v/cam1.avi</filePath><devicePath>" + Cam1 + "</devicePath>" + begins + "<end>3</end><fileSizeKb>100</fileSizeKb><fps>12.5</fps><audio>True</audio>");
                Assert.Equal(TestHost.RecordStart, TestHost.Prop<DateTime>(info, "StartTime"));
                Assert.Equal(TestHost.RecordStart.AddSeconds(3), TestHost.Prop<DateTime?>(info, "EndTime"));
                // 100 KB over 3 s is 33.333, shown as 33.33.
                Assert.Equal(33.33m, TestHost.Prop<decimal?>(info, "BitRate"));
                // The name comes from DevPathToCamera, the container is "AVI", fps is parsed as a
                // decimal, and audio True shows the yes resource.
                Assert.Equal(new object[] { "Касса 1", "AVI", 12.5m, TestHost.Res("StorageFileInfoYes") }, new object[] { TestHost.Prop<string>(info, "Name"), TestHost.Prop<string>(info, "Container"), TestHost.Prop<decimal?>(info, "FPS"), TestHost.Prop<string>(info, "Audio") });
            }

            // Only a UTC begin, an empty end and a bad fps: no length, no bit rate, no fps, no camera.
            var open = FileInfo("<devicePath>" + Deleted + "</devicePath><begin>" + Unix + "</begin><end></end><fileSizeKb>100</fileSizeKb><fps>x</fps>");
            // Without beginLocal, the start is the Unix epoch plus begin, in UTC.
            Assert.Equal(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(Unix), TestHost.Prop<DateTime>(open, "StartTime"));
            Assert.Null(TestHost.Prop<TimeSpan?>(open, "RecordTime"));
            Assert.Null(TestHost.Prop<DateTime?>(open, "EndTime"));
            Assert.Null(TestHost.Prop<decimal?>(open, "BitRate"));
            Assert.Null(TestHost.Prop<decimal?>(open, "FPS"));
            Assert.Null(TestHost.Prop<string>(open, "Name"));
        }

        [Fact]
        public void FilesListSumsRecordTimesMarksDeletedCamerasAndRemovesTheirFiles()
        {
            using (var host = new TestHost())
            using (var form = new Form())
            {
                // The map is filled from all cameras, so file rows can be named.
                VideoStorageEdit.DevPathToCamera.Clear();
                foreach (var camera in CameraWrapper.GetAllFromEntity())
                {
                    VideoStorageEdit.DevPathToCamera.Add(camera.Id, camera);
                }
                var list = new VideoFilesListControl { AgentUrl = host.Agent.Url, Dock = DockStyle.Fill };
                form.Controls.Add(list);
                form.Show();
                list.Init();
                list.BeforeShow();
                var rows = Rows(list, "storageFileList");
                var view = TestHost.Field<GridView>(list, "gridViewStorageList");
                // The file of the deleted camera has no name.
                Assert.Equal(new[] { "Касса 1", "Касса 1", null }, rows.Cast<object>().Select(r => TestHost.Prop<string>(r, "Name")));
                var time = TestHost.Field<GridColumn>(list, "gridColumn4");
                // Sample data: two 15 s files of Касса 1 and one 10 s file of the deleted camera.
                Assert.Equal(TimeSpan.FromSeconds(40), view.CalcSummary(time.SummaryItem, time));
                Assert.Equal(Color.Red, CellColor(view, view.GetRowHandle(2)));
                Assert.NotEqual(Color.Red, CellColor(view, view.GetRowHandle(0)));

                // Rows of known cameras show no menu.
                view.FocusedRowHandle = view.GetRowHandle(0);
                Assert.Empty(Menu(view));
                view.FocusedRowHandle = view.GetRowHandle(2);
                // On the deleted camera's row, the menu removes that device's files. The row
                // leaves the list and the recordings leave the agent's data.
                Click(view, "VideoStorageEditRemoveFilesForDevice");
                Assert.Equal(2, rows.Count);
                Assert.DoesNotContain(host.Agent.Data.Recordings, r => r.DeviceId == new Guid(Deleted));
                Assert.Equal("", TestHost.Messages);
            }
        }
    }
}
