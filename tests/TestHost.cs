using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brarovo.AgentStub;
using Brarovo.Data;
using Brarovo.Framework;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.VideoUtils.Protocol;

// WinForms under Mono and the shared statics (EntityManager, VideoSettings, the storage dialog's maps) want one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Brarovo.VideoUtils.Tests
{
    /// <summary>
    /// Joins the parts as the example does: a temporary home, the agent stand-in on a free loopback
    /// port, the agent and its cameras in the EntityManager, and a main form.
    /// </summary>
    public sealed class TestHost : IDisposable
    {
        public readonly Guid AgentId = Guid.NewGuid();
        public static readonly Guid Cam1 = new Guid("E0F9716E-3962-4426-8BC8-9C04F11D7466");
        public static readonly Guid IpCam = new Guid("2A99F180-ACCA-4453-8534-001AD876E431");
        public static readonly DateTime RecordStart = new DateTime(2026, 12, 1, 10, 0, 0);
        private static readonly object Gate = new object();
        public static string Messages = "";

        public AgentServer Agent { get; private set; }

        static TestHost()
        {
            var home = Path.Combine(Path.GetTempPath(), "VideoUtilsTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("VIDEOUTILS_HOME", home);
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            MainFormInstance.MainForm = new Form();
            MainFormInstance.MainForm.CreateControl();
            ServiceClientFactory.InformationService = new InformationServiceStub();
            GuiUtil.MessageBoxHandler = (owner, text, caption, icon) =>
            {
                Messages += text + "\n";
                return DialogResult.OK;
            };
        }

        public TestHost(string encoder = "other.exe")
        {
            Monitor.Enter(Gate);
            Messages = "";
            Agent = new AgentServer();
            Agent.Start(FreePort(), null, encoder);
            EntityManager.INSTANCE.Put(new Agent { Id = AgentId });
            foreach (var device in ProtocolHelper.Deserialize<VideoConnectionInfoList>(new WebClient().DownloadString(Agent.Url + ClientCommands.VideoProtocolCmd + ClientCommands.GetDevicesList)).Devices)
            {
                EntityManager.INSTANCE.Put(new Camera { Id = device.Id, AgentId = AgentId, NameLocal = device.FriendlyName });
            }
            VideoSettings.Instance.AgentAddressSettingses.RemoveAll(s => s.AgentId == AgentId);
            VideoSettings.Instance.AgentAddressSettingses.Add(new AgentAddressSettings(AgentId) { AgentAddressType = AgentAddressType.Manual, ManualUrl = Agent.Url });
            VideoSettings.Instance.PlayerSettings = new VideoPlayerSettings();
            AgentHelper.Clear();
        }

        public Camera Camera(Guid id)
        {
            return EntityManager.INSTANCE.Get<Camera>(id);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Pumps the UI until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                {
                    return (T)f.GetValue(o);
                }
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Raises a field-like event of the object through its delegate, as the object itself would.
        /// </summary>
        public static void Raise(object o, string eventName, EventArgs args)
        {
            var handler = Field<Delegate>(o, eventName);
            if (handler != null)
            {
                handler.DynamicInvoke(o, args);
            }
        }

        /// <summary>
        /// An instance of the library's internal type Brarovo.UI.VideoUtils.{name}.
        /// </summary>
        public static object New(string name, params object[] args)
        {
            return Activator.CreateInstance(typeof(Brarovo.UI.VideoUtils.CameraWrapper).Assembly.GetType("Brarovo.UI.VideoUtils." + name), args);
        }

        /// <summary>
        /// A public property of an object whose type the tests cannot name.
        /// </summary>
        public static T Prop<T>(object o, string name)
        {
            return (T)o.GetType().GetProperty(name).GetValue(o);
        }

        /// <summary>
        /// A text of the library's resources.
        /// </summary>
        public static string Res(string name)
        {
            var type = typeof(Brarovo.UI.VideoUtils.CameraWrapper).Assembly.GetType("Brarovo.VideoUtils.UI.Properties.Resources");
            return (string)type.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        /// <summary>
        /// Runs the action once on the first shown form of type T, from a timer of this thread: to
        /// drive a modal dialog (click OK) while ShowDialog runs. The form is closed afterwards if
        /// still open; an exception of the action goes to Messages.
        /// </summary>
        public static void OnShown<T>(Action<T> action) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    try
                    {
                        action(form);
                    }
                    catch (Exception ex)
                    {
                        Messages += ex + "\n";
                    }
                    if (form.Visible)
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            Agent.Stop();
            AgentHelper.Clear();
            Monitor.Exit(Gate);
        }
    }
}
