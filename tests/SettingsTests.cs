/*
 * Checks the settings held in the VideoSettings singleton. The tests cover saving to XML under the
 * VIDEOUTILS_HOME folder and loading it back, editing a copy in the property form, the range
 * checks of Validate, and how AgentHelper builds an agent URL from the address type. Reloading is
 * forced by invoking the type initializer again, after which Instance is a new object read from
 * the saved file. Each test opens a TestHost, and the one environment variable it changes is reset
 * in finally.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Brarovo.AgentStub;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.VideoUtils.Settings;
using Xunit;

namespace Brarovo.VideoUtils.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreSavedLoadedAndEdited()
        {
            using (var host = new TestHost())
            {
                var player = VideoSettings.Instance.PlayerSettings;
                // Non-default values are used so that the reload checks below can tell them apart
                // from defaults.
                player.StoreCache = true;
                player.EventSelectSec = 7;
                player.PlayerType = PlayerType.VlcPlugin;
                VideoSettings.Instance.IpCameras.Add(new Brarovo.UI.VideoUtils.Settings.IPCameraSettings { CameraId = TestHost.IpCam, Url = "rtsp://192.168.1.64/live", Model = "Axis" });
                VideoSettings.Save();
                // Save writes config/VideoSettings.xml under the folder named by VIDEOUTILS_HOME.
                Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("VIDEOUTILS_HOME"), "config", "VideoSettings.xml")));

                // Load the file again, as the next start of the program does.
                typeof(VideoSettings).TypeInitializer.Invoke(null, null);
                var loaded = VideoSettings.Instance;
                // A different PlayerSettings object proves the values below were read from the
                // file, not kept in memory.
                Assert.NotSame(player, loaded.PlayerSettings);
                Assert.True(loaded.PlayerSettings.StoreCache);
                Assert.Equal(7, loaded.PlayerSettings.EventSelectSec);
                Assert.Equal(PlayerType.VlcPlugin, loaded.PlayerSettings.PlayerType);
                Assert.Equal("rtsp://192.168.1.64/live", loaded.IpCameras.Single(c => c.CameraId == TestHost.IpCam).Url);
                // The reloaded settings also hold the host agent's manual URL.
                Assert.Equal(host.Agent.Url, loaded.AgentAddressSettingses.Single(s => s.AgentId == host.AgentId).ManualUrl);

                // GetCopy returns a separate object: the edits below change only the copy, while
                // loaded keeps VlcPlugin and 7.
                var copy = loaded.PlayerSettings.GetCopy();
                using (var form = new PropertySettingsForm(copy, "Настройки плеера"))
                {
                    form.Show();
                    // Reads the selected object's property through TypeDescriptor, which gives the
                    // display name, category and converter as the form shows them.
                    var type = TypeDescriptor.GetProperties(form.SelectedObject)["PlayerType"];
                    Assert.Equal(TestHost.Res("VideoPlayerSettingsPleer"), type.DisplayName);
                    Assert.Equal(TestHost.Res("VideoPlayerSettingsCash"), type.Category);
                    // The converter lists the enum names in declaration order, but shows and
                    // parses spaced text such as "Windows Media Player".
                    Assert.Equal("MediaPlayerClassic WindowsMediaPlayer VlcPlugin", string.Join(" ", type.Converter.GetStandardValues().Cast<object>()));
                    Assert.Equal("Windows Media Player", type.Converter.ConvertToString(PlayerType.WindowsMediaPlayer));
                    type.SetValue(copy, type.Converter.ConvertFromString("Windows Media Player"));
                }
                copy.EventSelectSec = 3;
                Assert.Equal(PlayerType.WindowsMediaPlayer, copy.PlayerType);
                Assert.Equal(PlayerType.VlcPlugin, loaded.PlayerSettings.PlayerType);
                Assert.Equal(7, loaded.PlayerSettings.EventSelectSec);
                // Removes the added camera and saves again, so the file does not keep it for later
                // runs.
                loaded.IpCameras.RemoveAll(c => c.CameraId == TestHost.IpCam);
                VideoSettings.Save();
            }
        }

        /// <summary>
        /// Each row sets one property just inside or just outside its range. A null error means
        /// Validate returns null. Otherwise the message is PlayerSettingsValidate filled with the
        /// property's resource text, min and max; for example, EventSelectSec 11 reports the range
        /// 0 to 10.
        /// </summary>
        [Theory]
        [InlineData("EventDeltaSecMinus", 5, null, 0, 0)]
        [InlineData("EventDeltaSecMinus", 4, "PlayerSettingsEventDeltaSecMinus", 5, 1000)]
        [InlineData("EventDeltaSecPlus", 1001, "PlayerSettingsEventDeltaSecPlus", 5, 1000)]
        [InlineData("EventSelectSec", 10, null, 0, 0)]
        [InlineData("EventSelectSec", 11, "PlayerSettingsEventSelectSec", 0, 10)]
        [InlineData("EventSecPlusSlit", -1, "PlayerSettingsEventSecPlusSlit", 0, 1000)]
        [InlineData("EventSecPlusSlitMax", 4, "PlayerSettingsEventSecPlusSlitMax", 5, 10000)]
        [InlineData("PreferedDownloadSec", -1, null, 0, 0)]
        [InlineData("PreferedDownloadSec", 1001, "PlayerSettingsPreferedDownloadSec", -1, 1000)]
        [InlineData("CachePath", 0, "PlayerSettingsInvalidePath", 0, 0)]
        public void ValidateChecksEachRange(string property, int value, string error, int min, int max)
        {
            using (new TestHost())
            {
                var settings = new VideoPlayerSettings();
                // GetTempFileName creates a file, so a path beneath it cannot be a folder. The
                // expected message is the bare PlayerSettingsInvalidePath text.
                if (property == "CachePath")
                {
                    var file = Path.GetTempFileName();
                    settings.CachePath = Path.Combine(file, "cache");
                }
                else
                {
                    // The other properties are set by name through reflection.
                    typeof(VideoPlayerSettings).GetProperty(property).SetValue(settings, value);
                }
                var expected = error == null ? null : property == "CachePath" ? TestHost.Res(error) : string.Format(TestHost.Res("PlayerSettingsValidate"), TestHost.Res(error), min, max);
                Assert.Equal(expected, settings.Validate());
            }
        }

        /// <summary>
        /// Manual uses the given URL, and an invalid one gives null. ServerRMS takes its host from
        /// VIDEOUTILS_SERVER. Automatic uses an added agent address, or the host's own address when
        /// none is added. Every URL ends in port 8081.
        /// </summary>
        [Theory]
        [InlineData(AgentAddressType.Manual, "http://127.0.0.1:1234", null, "http://127.0.0.1:1234")]
        [InlineData(AgentAddressType.Manual, "not a url", null, null)]
        [InlineData(AgentAddressType.ServerRMS, null, null, "http://127.0.0.5:8081")]
        [InlineData(AgentAddressType.Automatic, null, "127.0.0.6", "http://127.0.0.6:8081")]
        [InlineData(AgentAddressType.Automatic, null, null, "http://127.0.0.1:8081")]
        public void AgentUrlFollowsTheAddressType(AgentAddressType type, string manualUrl, string address, string expected)
        {
            using (var host = new TestHost())
            {
                Environment.SetEnvironmentVariable("VIDEOUTILS_SERVER", "127.0.0.5");
                try
                {
                    var settings = VideoSettings.Instance.AgentAddressSettingses.Single(s => s.AgentId == host.AgentId);
                    settings.AgentAddressType = type;
                    settings.ManualUrl = manualUrl;
                    if (address != null)
                    {
                        EntityManager.INSTANCE.Get<Agent>(host.AgentId).Addresses.Add(address);
                    }
                    // AgentHelper is reset after the settings change and before the URL is
                    // requested.
                    AgentHelper.Clear();
                    Assert.Equal(expected, AgentHelper.GetAgentUrl(host.AgentId));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("VIDEOUTILS_SERVER", null);
                }
            }
        }

        /// <summary>
        /// Automatic mode first returns the first listed address. Within 10 s it must switch to the
        /// address where an agent answers. An AgentServer is started on the default port when that
        /// port is free.
        /// </summary>
        [Fact]
        public void AutomaticAddressMovesToTheOneWhereTheAgentAnswers()
        {
            using (var host = new TestHost())
            {
                var agent = new AgentServer();
                try
                {
                    agent.Start(AgentServer.DefaultPort, null, null);
                }
                catch (Exception)
                {
                    agent = null; // the port is taken, by the example's agent at best
                }
                VideoSettings.Instance.AgentAddressSettingses.Single(s => s.AgentId == host.AgentId).AgentAddressType = AgentAddressType.Automatic;
                EntityManager.INSTANCE.Get<Agent>(host.AgentId).Addresses.AddRange(new[] { "127.0.0.2", "127.0.0.1" });
                AgentHelper.Clear();
                // The first listed address is returned straight away.
                Assert.Equal("http://127.0.0.2:8081", AgentHelper.GetAgentUrl(host.AgentId));
                Assert.True(TestHost.WaitFor(() => AgentHelper.GetAgentUrl(host.AgentId) == "http://127.0.0.1:8081", 10));
                if (agent != null)
                {
                    agent.Stop();
                }
            }
        }
    }
}
