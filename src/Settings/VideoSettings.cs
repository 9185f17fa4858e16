/*
 * Holds the process-wide video settings: IP cameras, player options, agent addresses and live
 * window layouts, stored in one XML file in the config folder under SharedConfig.HomePath. The
 * static constructor loads that file once into Instance, falls back to defaults when reading
 * fails, and then adds address entries for agents not yet listed. Save writes Instance back to the
 * same file. Other classes read live values through Instance, such as the cache path used by
 * VideoCacheExt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using log4net;

using Brarovo.Common;
using Brarovo.Framework.Common;
using Brarovo.VideoUtils;

namespace Brarovo.UI.VideoUtils.Settings {
  [Serializable]
  public class VideoSettings {
    private static readonly LogWrapper logWrapper = new LogWrapper(typeof(VideoSettings));
    private static ILog LOG {
      get {
        return logWrapper.Log;
      }
    }

    /// <summary>
    /// Set once in the static constructor; Save writes to this same path.
    /// </summary>
    private static readonly string configPath;

    private List<IPCameraSettings> ipCameras = new List<IPCameraSettings>();
    private VideoPlayerSettings playerSettings = new VideoPlayerSettings();
    private List<AgentAddressSettings> agentAddressSettingses = new List<AgentAddressSettings>();
    private List<LiveWindowSettings> liveWindowSettings = new List<LiveWindowSettings>();  

    public List<IPCameraSettings> IpCameras {
      get {
        return ipCameras;
      }
      set {
        ipCameras = value;
      }
    }

    public VideoPlayerSettings PlayerSettings {
      get {
        return playerSettings;
      }
      set {
        playerSettings = value;
      }
    }

    public List<AgentAddressSettings> AgentAddressSettingses {
      get {
        return agentAddressSettingses;
      }
      set {
        agentAddressSettingses = value;
      }
    }

    public List<LiveWindowSettings> LiveWindowSettings {
      get {
        return liveWindowSettings;
      }
      set {
        liveWindowSettings = value;
      }
    }

    /// <summary>
    /// Runs once, on first use of the type. Reading and the Model fix share one try, so any error,
    /// including a missing file, is logged and leaves Instance null until the fallback below.
    /// </summary>
    static VideoSettings() {
      var configDir = Path.Combine(SharedConfig.HomePath, "config");
      // This runs outside the try, so an exception here escapes the static constructor and every
      // later use of the type throws TypeInitializationException.
      if (!Directory.Exists(configDir)) {
        Directory.CreateDirectory(configDir);
      }
      configPath = Path.Combine(configDir, "VideoSettings.xml");
      try {
        var formatter = new XmlSerializer(typeof (VideoSettings));
        using (var stream = new FileStream(configPath, FileMode.Open)) {
          using (var reader = new StreamReader(stream)) {
            Instance = (VideoSettings) formatter.Deserialize(reader);

            // Правка старого формата
            foreach (IPCameraSettings ipCameraSettings in Instance.IpCameras) {
              // The change is made in memory only; it reaches the file on the next Save, which
              // InitAddressSettings makes only when it adds agents.
              if (string.IsNullOrEmpty(ipCameraSettings.Model)) {
                ipCameraSettings.Model = VideoDriverType.AxisCameraDriver;
              }
            }
          }
        }
      }
      catch (Exception e) {
        LOG.Warn("Failed read settings from " + configPath, e);
      }
      if (Instance == null) {
        Instance = new VideoSettings();
      }
      try {
        // Errors from the agent lookup are swallowed so that Instance stays usable; entries added
        // before the error remain in memory.
        InitAddressSettings();
      }
      catch (Exception) {
      }
    }

    /// <summary>
    /// Overwrites the file with Instance; any error is logged as a warning and is not reported to
    /// the caller.
    /// </summary>
    public static void Save() {
      try {
        var xmlSerializer = new XmlSerializer(typeof (VideoSettings));
        using (var outputStream = new FileStream(configPath, FileMode.Create)) {
          xmlSerializer.Serialize(outputStream, Instance);
        }
      }
      catch (Exception e) {
        LOG.Warn("Failed save settings to " + configPath, e);
      }
    }    

    //Проверяем, не появились ли агенты, которых нет в настройках
    private static void InitAddressSettings() {
      // An agent whose id is already listed gets no new entry, and existing entries are never
      // removed.
      var ids = new HashSet<Guid>();
      foreach (AgentAddressSettings settings in Instance.agentAddressSettingses) {
        ids.Add(settings.AgentId);
      }
      var needSave = false;
      foreach (var agentId in AgentHelper.GetAllAgentsWithVideo()) {
        if (!ids.Contains(agentId)) {
          Instance.agentAddressSettingses.Add(new AgentAddressSettings(agentId));
          needSave = true;
        }
      }
      // Writes only when something was added; for example, two listed agents plus a third one
      // reported gives one new entry and one write.
      if (needSave) {
        Save();
      }
    }
    /// <summary>
    /// Assigned only in the static constructor, and not null once that constructor has finished.
    /// </summary>
    public static readonly VideoSettings Instance;
  }
}
