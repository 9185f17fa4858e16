/*
 * Sets up logging, the main window and a stub information service, then stores one agent, two
 * terminals and the agent's cameras in EntityManager before running the window. Each camera the
 * agent reports also gets an IP-camera settings entry and a driver settings entry, kept in two
 * static dictionaries keyed by the device Id. MainForm lists the stored cameras, plays a picked
 * time span of the selected one through a VideoCache into a VideoPlayerPanel, and opens storage,
 * camera and player-settings dialogs. The order in Main matters: FillCameras reads EntityManager
 * only once, so it has to follow LoadEntities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.VideoUtils;
using Brarovo.UI.VideoUtils.Player;
using Brarovo.UI.VideoUtils.Settings;
using Brarovo.UI.VideoUtils.VideoCache;

namespace Brarovo.VideoUtils.Example
{
    /// <summary>
    /// Does the host's part: the agent, two terminals and the agent's cameras go into the
    /// EntityManager, then one window plays spans and opens the library's dialogs.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The agent this example shows; its address comes from VIDEOUTILS_AGENT, by default this
        /// machine.
        /// </summary>
        public static readonly Guid AgentId = new Guid("6F1D2C0B-6A64-4C35-9E8B-2B1A7C5D0E11");

        [STAThread]
        public static void Main()
        {
            log4net.Config.BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            var form = new MainForm();
            MainFormInstance.MainForm = form;
            ServiceClientFactory.InformationService = new InformationServiceStub();
            // An unset VIDEOUTILS_AGENT falls back to the loopback address; an empty value is
            // passed on as is, since ?? only tests for null.
            LoadEntities(Environment.GetEnvironmentVariable("VIDEOUTILS_AGENT") ?? "127.0.0.1");
            form.FillCameras();
            Application.Run(form);
        }

        /// <summary>
        /// Filled by LoadEntities per device Id and indexed directly by MainForm.OpenCamera, so a
        /// camera stored in EntityManager without an entry here would throw KeyNotFoundException
        /// when its dialog opens.
        /// </summary>
        public static readonly Dictionary<Guid, Brarovo.Data.IPCameraSettings> IpSettings = new Dictionary<Guid, Brarovo.Data.IPCameraSettings>();
        public static readonly Dictionary<Guid, VideoDriverSettings> DriverSettings = new Dictionary<Guid, VideoDriverSettings>();

        public static void LoadEntities(string agentAddress)
        {
            var agent = new Agent { Id = AgentId };
            agent.Addresses.Add(agentAddress);
            // Put replaces by type and Id, so a second LoadEntities keeps one agent but adds two
            // more terminals, because each gets a fresh Guid.
            EntityManager.INSTANCE.Put(agent,
                new Terminal { Id = Guid.NewGuid(), FriendlyName = "Касса 1" },
                new Terminal { Id = Guid.NewGuid(), FriendlyName = "Касса 2" });
            var devices = RequestToAgentUI.GetDevicesList(AgentHelper.GetAgentUrl(AgentId), 5000);
            // With no reply, only the agent and terminals are stored; the camera list stays empty
            // and every button except player settings returns early.
            if (devices == null)
            {
                return;
            }
            foreach (var device in devices.Devices)
            {
                // A device Id seen twice overwrites the Camera and both settings entries, the last
                // one winning.
                EntityManager.INSTANCE.Put(new Camera { Id = device.Id, AgentId = AgentId, NameLocal = device.FriendlyName });
                IpSettings[device.Id] = new Brarovo.Data.IPCameraSettings { CameraIP = device.IpCameraUrl };
                // DevicePath is what OpenCamera tests to choose between the IP-camera panel and
                // the driver panel.
                DriverSettings[device.Id] = new VideoDriverSettings { DevicePath = device.DevicePath, IpCameraURL = device.IpCameraUrl };
            }
        }
    }

    public class MainForm : Form
    {
        private readonly VideoPlayerPanel player = new VideoPlayerPanel { Dock = DockStyle.Fill };
        private readonly VideoCache cache;
        private readonly ComboBox cameras = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly DateTimePicker start = NewPicker(new DateTime(2026, 12, 1, 10, 0, 0));
        private readonly DateTimePicker end = NewPicker(new DateTime(2026, 12, 1, 10, 0, 30));

        public MainForm()
        {
            Text = "VideoUtils";
            ClientSize = new System.Drawing.Size(900, 520);
            // The cache is built on the player and is closed before it when the form closes.
            cache = new VideoCache(player);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            bar.Controls.AddRange(new Control[]
            {
                cameras, start, end,
                NewButton("Воспроизвести", (s, e) => Play()),
                NewButton("Хранилище…", (s, e) => OpenStorage()),
                NewButton("Камера…", (s, e) => OpenCamera()),
                NewButton("Плеер…", (s, e) => OpenPlayerSettings())
            });
            Controls.Add(player);
            Controls.Add(bar);
            FormClosed += (s, e) =>
            {
                cache.Close();
                player.Close();
            };
        }

        private static DateTimePicker NewPicker(DateTime value)
        {
            return new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm:ss", Width = 165, Value = value };
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        public void FillCameras()
        {
            // The combo box shows each Camera through ToString, which gives NameLocal; cameras
            // marked Deleted are left out.
            cameras.Items.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<Camera>().Cast<object>().ToArray());
            // With no cameras nothing is selected, so the Camera property stays null.
            if (cameras.Items.Count > 0)
            {
                cameras.SelectedIndex = 0;
            }
        }

        private Camera Camera
        {
            get { return cameras.SelectedItem as Camera; }
        }

        public void Play()
        {
            if (Camera != null)
            {
                // Each press hands the cache a new PlayerTask built from the two picker values and
                // the selected camera.
                cache.Play(new PlayerTask(start.Value, end.Value, Camera));
            }
        }

        private void OpenStorage()
        {
            if (Camera == null)
            {
                return;
            }
            // The dialog gets the agent URL, every camera wrapped, the selected one wrapped and
            // whether CameraWrapper counts it as new; using disposes it once the modal dialog
            // closes.
            using (var edit = new VideoStorageEdit(AgentHelper.GetAgentUrl(Program.AgentId), CameraWrapper.GetAllFromEntity(), new CameraWrapper(Camera), CameraWrapper.IsNewCamera(Camera)))
            {
                edit.ShowDialog(this);
            }
        }

        private void OpenCamera()
        {
            if (Camera == null)
            {
                return;
            }
            UserControl panel;
            // A device whose DevicePath is "IPCamera" gets IPCameraConfig with its IpSettings
            // entry; any other gets CameraConfig with its driver settings.
            if (Program.DriverSettings[Camera.Id].DevicePath == "IPCamera")
            {
                var ipConfig = new IPCameraConfig();
                ipConfig.Init(Camera, Program.IpSettings[Camera.Id]);
                panel = ipConfig;
            }
            else
            {
                var config = new CameraConfig();
                config.Init(Camera, Program.DriverSettings[Camera.Id]);
                panel = config;
            }
            // The dialog's client area takes the panel's own size before the panel is docked to
            // fill it.
            using (var dialog = new Form { Text = Camera.NameLocal, ClientSize = panel.Size, StartPosition = FormStartPosition.CenterParent })
            {
                panel.Dock = DockStyle.Fill;
                dialog.Controls.Add(panel);
                dialog.ShowDialog(this);
            }
        }

        private void OpenPlayerSettings()
        {
            // A copy is edited, so Cancel or a failed check leaves
            // VideoSettings.Instance.PlayerSettings untouched.
            using (var form = new PropertySettingsForm(VideoSettings.Instance.PlayerSettings.GetCopy(), "Плеер"))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                var settings = (VideoPlayerSettings)form.SelectedObject;
                // Validate gives null when the settings are acceptable; only then are they stored
                // and saved.
                var message = settings.Validate();
                if (message != null)
                {
                    GuiUtil.ShowErrorMessage(this, message);
                    return;
                }
                VideoSettings.Instance.PlayerSettings = settings;
                VideoSettings.Save();
            }
        }
    }
}
