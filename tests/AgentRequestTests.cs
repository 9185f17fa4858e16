/*
 * Tests the agent-facing UI helpers and controls against the agent that TestHost runs. Each test
 * builds a TestHost and sends requests to host.Agent.Url, either directly or through a control
 * whose private fields it reaches by name. It then checks the answers, the files the agent wrote
 * under host.Agent.Data.Dir, and the messages gathered in TestHost.Messages. Stopping the agent
 * partway through checks the failure path, where the helpers return null or false instead of an
 * answer.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Brarovo.UI.VideoUtils;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.Protocol;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    /// <summary>
    /// Each fact disposes its own TestHost, so no agent state carries from one test to the next.
    /// </summary>
    public class AgentRequestTests
    {
        [Fact]
        public void RequestsBehindTheProgressDialogReturnTheAgentsAnswers()
        {
            using (var host = new TestHost())
            {
                var url = host.Agent.Url;
                // Ids are compared in order, so the agent must list Cam1 before IpCam.
                Assert.Equal(new[] { TestHost.Cam1, TestHost.IpCam }, RequestToAgentUI.GetDevicesList(url, 5000).Devices.Select(d => d.Id));
                Assert.Equal("2.3.1.0", RequestToAgentUI.GetAgentVersion(url, 5000).Version);
                Assert.Equal(3, RequestToAgentUI.GetStorageCfg(url, 5000).Configs.Count);
                using (var stream = RequestToAgentUI.GetVideostorageFullListAsStream(url, 5000))
                {
                    // The full list is parsed as XML and its "i" elements counted; the agent here
                    // holds three.
                    Assert.Equal(3, XDocument.Load(stream).Descendants("i").Count());
                }
                // Builds the raw request by appending the protocol's path parts to the agent URL,
                // then checks only that the reply text contains the version.
                Assert.Contains("2.3.1.0", new RequestToAgentUI().CallAgentSinc<string>(url + ProtocolInfo.VideoInfo + ProtocolInfo.GetVersion));
                host.Agent.Stop();
                // With the agent stopped, the same request returns null within its shorter timeout
                // rather than throwing.
                Assert.Null(RequestToAgentUI.GetAgentVersion(url, 2000));
            }
        }

        [Fact]
        public void AgentUpdateUploadsThePackage()
        {
            using (var host = new TestHost())
            {
                var package = Path.GetTempFileName();
                // Each byte is i * 7 truncated to a byte, so the content keeps changing across all
                // 300000 bytes and a cut or reordered upload would not compare equal.
                var bytes = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
                File.WriteAllBytes(package, bytes);
                Assert.True(new AgentUpdateUI().DownloadUpdate(host.Agent.Url, package, 10000));
                // The agent stores the uploaded package as update.bin in its data folder.
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(host.Agent.Data.Dir, "update.bin")));
                host.Agent.Stop();
                Assert.False(new AgentUpdateUI().DownloadUpdate(host.Agent.Url, package, 10000));
                File.Delete(package);
            }
        }

        [Fact]
        public void NotificationSettingsRoundTripAndTestMailsReachTheAgent()
        {
            using (var host = new TestHost())
            using (var form = new Form())
            {
                var control = new NotificationControl { AgentUrl = host.Agent.Url };
                form.Controls.Add(control);
                form.Show();
                var config = RequestToAgentUI.GetStorageCfg(host.Agent.Url, 5000).Notification;
                var sent = ProtocolHelper.SerializeObject(config);
                control.NotificationConfig = config;
                // Serializing the config before it goes into the control and after it comes back
                // must give the same text, so no field is lost on the way through.
                Assert.Equal(sent, ProtocolHelper.SerializeObject(control.NotificationConfig));

                // Designer fields are looked up by name, so renaming one breaks this test.
                TestHost.Field<TextEdit>(control, "textEditErrorTo").Text = "ops@example.com";
                TestHost.Field<SimpleButton>(control, "buttonTestEmailError").PerformClick();
                TestHost.Field<SimpleButton>(control, "buttonTestEmailNoConnection").PerformClick();
                // Each test-mail click adds one line to the agent's outbox, in click order.
                var outbox = File.ReadAllLines(Path.Combine(host.Agent.Data.Dir, "outbox.txt"));
                Assert.Equal(2, outbox.Length);
                // A line starts with the protocol path minus its leading slash, followed by a
                // space and the JSON body.
                Assert.Contains(ProtocolInfo.TestSendEmailError.TrimStart('/') + " {", outbox[0]);
                Assert.Contains("ops@example.com", outbox[0]);
                Assert.Contains(ProtocolInfo.TestSendEmailCamera.TrimStart('/') + " {", outbox[1]);
                // Every successful send shows NotificationSended once, and TestHost.Messages ends
                // each message with a newline.
                Assert.Equal(TestHost.Res("NotificationSended") + "\n" + TestHost.Res("NotificationSended") + "\n", TestHost.Messages);

                TestHost.Field<CheckEdit>(control, "checkBoxNotifyErrorByEMail").Checked = false;
                // Unchecking error e-mail disables only its own test button; the no-connection
                // button stays enabled.
                Assert.False(TestHost.Field<SimpleButton>(control, "buttonTestEmailError").Enabled);
                Assert.True(TestHost.Field<SimpleButton>(control, "buttonTestEmailNoConnection").Enabled);
            }
        }

        [Fact]
        public void ProxyRowsComeFromTheAgentAndBackFromGetProxyConfig()
        {
            using (var host = new TestHost())
            using (var form = new Form())
            {
                var proxy = new ProxyConfigControl { Dock = DockStyle.Fill };
                form.Controls.Add(proxy);
                form.Show();
                // Before Init the control has no configuration and returns null.
                Assert.Null(proxy.GetProxyConfig());
                proxy.Init(host.Agent.Url, RequestToAgentUI.GetStorageCfg(host.Agent.Url, 5000).ProxyConfig);
                var rows = TestHost.Field<IList>(proxy, "items");
                // The grid's "items" list holds one row per proxy entry from the agent, in the
                // agent's order.
                Assert.Equal(new[] { "192.168.1.64", "192.168.1.70" }, rows.Cast<object>().Select(r => TestHost.Prop<string>(r, "CameraIp")));

                // A new row linked to Касса 1 gets port 80 and a read-only address; the first row goes.
                var view = TestHost.Field<GridView>(proxy, "gridViewProxy");
                // The added row becomes the third one, with row handle 2.
                TestHost.Field<SimpleButton>(proxy, "buttonAdd").PerformClick();
                view.FocusedRowHandle = 2;
                view.FocusedColumn = TestHost.Field<GridColumn>(proxy, "gridColumnCamera");
                view.ShowEditor();
                ((BaseEdit)view.ActiveEditor).EditValue = ProxyConfigControl.DeviceList.Devices.Single(d => d.Id == TestHost.Cam1);
                view.CloseEditor();
                view.FocusedColumn = TestHost.Field<GridColumn>(proxy, "gridColumnCameraIp");
                view.ShowEditor();
                // Once a camera is linked, the address cell refuses to open an editor.
                Assert.False(view.IsEditing);
                // Opening the camera list of another row no longer offers Касса 1.
                view.FocusedRowHandle = 1;
                view.FocusedColumn = TestHost.Field<GridColumn>(proxy, "gridColumnCamera");
                view.ShowEditor();
                // Raises the drop-down as a user would, by calling the protected
                // ComboBox.OnDropDown through reflection, and only then reads the items offered.
                typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view.ActiveEditor.Controls[0], new object[] { EventArgs.Empty });
                Assert.DoesNotContain(TestHost.Cam1, ((ComboBoxEdit)view.ActiveEditor).Properties.Items.Cast<VideoConnectionInfo>().Select(d => d.Id));
                // HideEditor closes the editor without committing a value, so row 1 stays
                // unchanged before row 0 is deleted.
                view.HideEditor();
                view.FocusedRowHandle = 0;
                TestHost.Field<SimpleButton>(proxy, "buttonDelete").PerformClick();

                var result = proxy.GetProxyConfig();
                Assert.Equal("203.0.113.10", result.ExternalRouterIp);
                // After the delete, the remaining original row comes first with no camera id, its
                // address and ports 554 and 8554. The new row follows with Cam1, no address,
                // internal port 80 and external port 0.
                Assert.Equal(new object[] { null, "192.168.1.70", 554, 8554 }, Item(result.ProxyItems[0]));
                Assert.Equal(new object[] { TestHost.Cam1, null, 80, 0 }, Item(result.ProxyItems[1]));
                Assert.Equal(2, result.ProxyItems.Count);
            }
        }

        /// <summary>
        /// Flattens an item into an array so that one Assert.Equal compares all four fields.
        /// </summary>
        private static object[] Item(ProxyItem item)
        {
            return new object[] { item.CameraId, item.InternalIp, item.InternalPort, item.ExternalPort };
        }
    }
}
