/*
 * Drives the camera settings panels on a shown form and checks that each edit lands at once in the
 * Camera and settings objects passed to Init, without any save step. Editors are reached through
 * private fields by name. The storage button opens VideoStorageEdit, and TestHost.OnShown
 * registers beforehand what to do to that dialog once it appears. An empty TestHost.Messages at
 * the end means no message was shown along the way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.VideoUtils;
using Brarovo.VideoUtils.Protocol;
using DevExpress.XtraEditors;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    public class CameraPanelTests
    {
        /// <summary>
        /// Creates the panel, adds it to the form and shows the form; calling it again on the same
        /// form adds a second panel beside the first.
        /// </summary>
        private static T Show<T>(Form form) where T : Control, new()
        {
            var panel = new T();
            form.Controls.Add(panel);
            form.Show();
            return panel;
        }

        [Fact]
        public void CameraPanelWritesEditsBackAndItsStorageButtonSavesANewCamerasRow()
        {
            using (var host = new TestHost())
            using (var form = new Form())
            {
                var terminal = new Terminal { Id = Guid.NewGuid(), FriendlyName = "Касса 9" };
                // The terminal is put into EntityManager so the panel's terminal list can offer
                // it.
                EntityManager.INSTANCE.Put(terminal);
                var camera = new Camera { Id = Guid.NewGuid(), AgentId = host.AgentId, NameLocal = "Склад" };
                var settings = new VideoDriverSettings { DevicePath = "@device:pnp:usb", Width = 640, Height = 480, PortNumber = 3 };
                var panel = Show<CameraConfig>(form);
                panel.Init(camera, settings);
                var resolution = TestHost.Field<ComboBoxEdit>(panel, "comboBoxResolution");
                var type = TestHost.Field<ComboBoxEdit>(panel, "comboVideoType");
                // Width and Height appear in the resolution box as "640x480", and PortNumber
                // appears in the port editor as the text "3".
                Assert.Equal("640x480", resolution.EditValue);
                Assert.Equal(TestHost.Res("CameraConfigStandardWindowsCamera"), type.EditValue);
                Assert.Equal("3", TestHost.Field<Control>(panel, "sePortNumber").Text);

                resolution.EditValue = "320x240";
                type.EditValue = TestHost.Res("CameraConfigIPCameraAXIS");
                TestHost.Field<TextEdit>(panel, "textEditURL").Text = "192.168.1.80";
                var terminals = TestHost.Field<CheckedListBoxControl>(panel, "listBoxTerminals");
                ((CheckedListBox)terminals.Controls[0]).SetItemChecked(terminals.Items.IndexOf(terminals.Items.Single(i => i.Value == terminal)), true);
                // The settings change as soon as the editors do: "320x240" is split into Width 320
                // and Height 240, and the type and address are copied as they are.
                Assert.Equal(new object[] { 320, 240, TestHost.Res("CameraConfigIPCameraAXIS"), "192.168.1.80" }, new object[] { settings.Width, settings.Height, settings.IpCameraName, settings.IpCameraURL });
                // Checking a terminal in the list adds it to camera.SpyDevices.
                Assert.Contains(terminal, camera.SpyDevices);

                // The camera is not in the EntityManager yet: the dialog adds its row from the default row.
                TestHost.OnShown<VideoStorageEdit>(edit => TestHost.Field<SimpleButton>(edit, "sbOk").PerformClick());
                // The handler registered just above clicks OK as soon as the dialog appears, so
                // this click returns once the dialog has saved.
                TestHost.Field<SimpleButton>(panel, "sbStorageEdit").PerformClick();
                var saved = host.Agent.Data.Load<VideoStorageCfgList>("storage.json").Configs.Last();
                // The saved row names the camera by its id, in upper case, as VideoDevicePath.
                Assert.Equal(camera.Id.ToString().ToUpper(), saved.VideoDevicePath);
                // The row added from the default row carries the default storage folder.
                Assert.Equal(@"C:\VideoData", saved.StoragePath);
                Assert.Equal("", TestHost.Messages);
            }
        }

        [Fact]
        public void IpCameraPanelLoadsSettingsEditsExtraSettingsAndOpensStorage()
        {
            using (var host = new TestHost())
            using (var form = new Form())
            {
                var settings = new Brarovo.Data.IPCameraSettings
                {
                    ModelName = VideoDriverType.AxisCameraDriver, StreamType = VideoStreamType.StreamMJpeg.Id, CameraIP = "192.168.1.64",
                    Login = "admin", Width = 800, Height = 600, Fps = 10, BWriteAudio = true,
                    XmlExtraSettings = "<Settings><ExternalCameraURL>http://old</ExternalCameraURL></Settings>"
                };
                var panel = Show<IPCameraConfig>(form);
                panel.Init(host.Camera(TestHost.IpCam), settings);
                // The stream box holds the VideoStreamType object that matches StreamType's id.
                Assert.Equal(VideoStreamType.StreamMJpeg, TestHost.Field<ComboBoxEdit>(panel, "comboStream").EditValue);
                Assert.Equal(new[] { "192.168.1.64", "admin", "800x600", "10" }, new[] { "textEditURL", "editLogin", "comboBoxResolution", "textEditFPS" }.Select(n => TestHost.Field<Control>(panel, n).Text));
                Assert.True(TestHost.Field<CheckEdit>(panel, "checkWriteAudio").Checked);

                // Another model takes its first driver and offers the driver choice.
                TestHost.Field<ComboBoxEdit>(panel, "comboCameraModel").EditValue = VideoDriverType.VALUES[2];
                // Picking the model at VALUES[2] sets ModelName to Beward and DriverName to that
                // model's first driver, BewardRtsp.
                Assert.Equal(new[] { "BewardRtsp", "Beward" }, new[] { settings.DriverName, settings.ModelName });
                Assert.True(TestHost.Field<Control>(panel, "comboBoxDrivers").Visible);

                // A saved second driver survives loading; FPS and compression above the maximum are stored clamped.
                settings.DriverName = "BewardHttp";
                // A second panel on the same form is initialised from the same settings object.
                var reopened = Show<IPCameraConfig>(form);
                reopened.Init(host.Camera(TestHost.IpCam), settings);
                // Loading keeps the saved driver instead of falling back to the model's first
                // driver, and the driver box shows it.
                Assert.Equal(new object[] { "BewardHttp", "BewardHttp" }, new[] { settings.DriverName, TestHost.Field<ComboBoxEdit>(reopened, "comboBoxDrivers").EditValue });
                TestHost.Field<Control>(reopened, "textEditFPS").Text = "50";
                TestHost.Field<Control>(reopened, "textEditCompression").Text = "150";
                // Typed values above the maximum are stored clamped: FPS 50 becomes 30 and
                // compression 150 becomes 100.
                Assert.Equal(new[] { 30, 100 }, new[] { settings.Fps, settings.Compression });

                string shown = null;
                // The handler records the URL the dialog opens with, sets a new one, and accepts
                // the dialog through its AcceptButton.
                TestHost.OnShown<PropertySettingsForm>(f =>
                {
                    var extra = (IPCameraExtraSettings)f.SelectedObject;
                    shown = extra.ExternalCameraURL;
                    extra.ExternalCameraURL = "http://203.0.113.10:8090";
                    ((Button)f.AcceptButton).PerformClick();
                });
                TestHost.Field<SimpleButton>(panel, "buttonExtraSettings").PerformClick();
                // The dialog starts from the URL held in XmlExtraSettings.
                Assert.Equal("http://old", shown);
                Assert.Equal("http://203.0.113.10:8090", settings.ExternalCameraURL);
                // Accepting the dialog writes the new URL both to the property and back into the
                // XML.
                Assert.Contains("http://203.0.113.10:8090", settings.XmlExtraSettings);

                CameraWrapper current = null;
                TestHost.OnShown<VideoStorageEdit>(edit =>
                {
                    current = TestHost.Field<CameraWrapper>(edit, "currentCamera");
                    // Cancel closes the dialog without saving; the test only needs to see which
                    // camera it was opened for.
                    TestHost.Field<SimpleButton>(edit, "sbCancel").PerformClick();
                });
                TestHost.Field<SimpleButton>(panel, "sbStorageEdit").PerformClick();
                // The dialog's camera id is the IP camera's guid in upper case.
                Assert.Equal(TestHost.IpCam.ToString().ToUpper(), current.Id);
                Assert.Equal("", TestHost.Messages);
            }
        }
    }
}
