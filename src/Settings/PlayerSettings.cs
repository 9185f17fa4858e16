/*
 * Defines the video player's user options and a converter that limits the player choice to a fixed
 * set. VideoPlayerSettings is built for a property grid: each property carries resource-keyed
 * category, name and description attributes, and some add Range, TypeConverter or a folder Editor.
 * The constructor sets defaults, and Validate checks the cache folder and the numeric ranges and
 * returns the first problem as a localized message, or null when all pass. GetCopy duplicates the
 * object, and VideoCacheExt reads CachePath and StoreCache from the instance held by
 * VideoSettings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms.Design;

using Brarovo.Common;
using Brarovo.Framework.Attributes;
using Brarovo.Framework.Common;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils.Settings {
  /// <summary>
  /// Turns PlayerType into a closed drop-down: standard values are supported and exclusive, so a
  /// property grid offers only the listed players and does not accept typed text.
  /// </summary>
  internal class PlayerTypeConverter : EnumTypeConverter {    
    public PlayerTypeConverter(Type type)
      : base(type) {
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
      return true;
    }

    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
      // The array order is the order shown in the drop-down; a PlayerType member left out of this
      // array is never offered.
      return new TypeConverter.StandardValuesCollection(new[] { PlayerType.MediaPlayerClassic, PlayerType.WindowsMediaPlayer, PlayerType.VlcPlugin });
    }
  }

  [Serializable]
  public class VideoPlayerSettings {
    /// <summary>
    /// StoreCache, EventSecPlusSlit and StoragePath are not set here, so they start as false, 0 and
    /// null; PreferedDownloadSec starts at -1, which Validate accepts.
    /// </summary>
    public VideoPlayerSettings() {
      // Config.HomePath must not be null, or Path.Combine throws ArgumentNullException and
      // construction fails.
      CachePath = Path.Combine(Config.HomePath, "VideoCache");
      EventDeltaSecMinus = 10;
      EventDeltaSecPlus = 10;
      EventSelectSec = 2;
      EventSecPlusSlitMax = 300;
      PreferedDownloadSec = -1;
      ShowEventDescription = true;
      ShowShortEventList = true;
      DownloadType = DownloadType.File;
      DownloadBaudRate = 300;
      PlayerType = PlayerType.MediaPlayerClassic;
      EventListMaxCount = 3;
    }        

    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsSaveCash", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsSaveVideo", typeof (Resources))]
    [TypeConverter(typeof (BooleanTypeConverter))]
    public bool StoreCache { get; set; }         

    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsPathCash", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsPathVideo", typeof (Resources))]
    [Editor(typeof (FolderNameEditor), typeof (UITypeEditor))]
    public string CachePath { get; set; }

    /// <summary>
    /// The 5 to 1000 range here is the same pair of limits Validate applies through TestIntValue.
    /// </summary>
    [LocalizedCategory("VideoPlayerSettingsDoings", typeof(Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsBeforeEvent", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsSeconds", typeof (Resources))]
    [Range(5, 1000, ErrorMessage = "Value for {0} must be between {1} and {2}.")]
    public int EventDeltaSecMinus { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof(Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsAfterEvent", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsAfterSeconds", typeof (Resources))]
    [Range(5, 1000, ErrorMessage = "Value for {0} must be between {1} and {2}.")]
    public int EventDeltaSecPlus { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof(Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsSelectionEvents", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsSelectionSeconds", typeof (Resources))]
    [Range(0, 10, ErrorMessage = "Value for {0} must be between {1} and {2}.")]
    public int EventSelectSec { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof(Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsInclusionEvents", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsDopSeconds", typeof (Resources))]
    [Range(0, 1000)]
    public int EventSecPlusSlit { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof(Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsMaxTime", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsMaxSeconds", typeof (Resources))]
    [Range(5, 10000)]
    public int EventSecPlusSlitMax { get; set; }


    /// <summary>
    /// Validate accepts -1 to 1000 for this value, so the constructor default of -1 passes.
    /// </summary>
    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsDownloadableDuration", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsDownloadableDurationSeconds", typeof (Resources))]
    [Range(0, 1000)]
    public int PreferedDownloadSec { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsShowEvents", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsShowEventsPleer", typeof (Resources))]
    public bool ShowEventDescription { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsShortList", typeof(Resources))]
    [LocalizedDescription("VideoPlayerSettingsShortListEvent", typeof(Resources))]
    public bool ShowShortEventList { get; set; }
      
    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsMethodVideo", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsMethodVideo", typeof (Resources))]
    [TypeConverter(typeof(EnumTypeConverter))]
    public DownloadType DownloadType { get; set; }
    
    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsDownloadable", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsDownloadableKb", typeof (Resources))]
    [Range(-1, 1000)]
    public int DownloadBaudRate { get; set; }

    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsPleer", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsTypePleer", typeof (Resources))]
    [TypeConverter(typeof(PlayerTypeConverter))]
    public PlayerType PlayerType { get; set; }

    [LocalizedCategory("VideoPlayerSettingsDoings", typeof(Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsTips", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsMaxTips", typeof (Resources))]
    public int EventListMaxCount { get; set; }

    [LocalizedCategory("VideoPlayerSettingsCash", typeof (Resources))]
    [LocalizedDisplayName("VideoPlayerSettingsPathRepository", typeof (Resources))]
    [LocalizedDescription("VideoPlayerSettingsPathRepositoryVideo", typeof (Resources))]
    [Editor(typeof (FolderNameEditor), typeof (UITypeEditor))]
    public string StoragePath { get; set; }

    /// <summary>
    /// Returns null when minValue &lt;= intValue &lt;= maxValue, both ends inclusive; otherwise it
    /// formats Resources.PlayerSettingsValidate with name, minValue and maxValue as format
    /// arguments 0, 1 and 2. Example: (3, 5, 1000, n) gives a message carrying 5 and 1000, while
    /// (5, 5, 1000, n) gives null.
    /// </summary>
    private static string TestIntValue(int intValue, int minValue, int maxValue, string name) {
      if (intValue < minValue || intValue > maxValue) {
        return String.Format(Resources.PlayerSettingsValidate, name, minValue, maxValue);
      } 
      return null;
    }

    /// <summary>
    /// Has a side effect: a missing cache folder is created on disk. Any exception from that
    /// creation, including the one a null CachePath causes, turns into the invalid-path message
    /// before any number is checked.
    /// </summary>
    public string Validate() {
      if (!Directory.Exists(CachePath)) {
        try {
          Directory.CreateDirectory(CachePath);
        }
        catch (Exception) {
          return Resources.PlayerSettingsInvalidePath;
        }
      }

      // Checks run in this fixed order and stop at the first failure, so with EventDeltaSecMinus =
      // 3 and EventSelectSec = 20 only the EventDeltaSecMinus message comes back.
      var message = TestIntValue(EventDeltaSecMinus, 5, 1000, Resources.PlayerSettingsEventDeltaSecMinus);
      if (!string.IsNullOrEmpty(message)) {
        return message;
      }
      message = TestIntValue(EventDeltaSecPlus, 5, 1000, Resources.PlayerSettingsEventDeltaSecPlus);
      if (!string.IsNullOrEmpty(message)) {
        return message;
      }
      message = TestIntValue(EventSelectSec, 0, 10, Resources.PlayerSettingsEventSelectSec);
      if (!string.IsNullOrEmpty(message)) {
        return message;
      }
      message = TestIntValue(EventSecPlusSlit, 0, 1000, Resources.PlayerSettingsEventSecPlusSlit);
      if (!string.IsNullOrEmpty(message)) {
        return message;
      }
      message = TestIntValue(EventSecPlusSlitMax, 5, 10000, Resources.PlayerSettingsEventSecPlusSlitMax);
      if (!string.IsNullOrEmpty(message)) {
        return message;
      }
      // Zero lies inside the -1 to 1000 range as well, so only values below -1 or above 1000
      // return a message here.
      message = TestIntValue(PreferedDownloadSec, -1, 1000, Resources.PlayerSettingsPreferedDownloadSec);      
      if (!string.IsNullOrEmpty(message) && PreferedDownloadSec != 0) {
        return message;
      }
      return null;
    }

    /// <summary>
    /// MemberwiseClone copies every property; all of them are value types, enums or immutable
    /// strings, so later changes to the copy do not reach the original.
    /// </summary>
    public VideoPlayerSettings GetCopy() {
      return (VideoPlayerSettings) MemberwiseClone();
    }
  }
}
