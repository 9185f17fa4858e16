using System.Drawing;

namespace Brarovo.VideoUtils.UI.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Brarovo.VideoUtils.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AgentUpdateUILoadInformation
        {
            get { return ResourceManager.GetString("AgentUpdateUILoadInformation", resourceCulture); }
        }

        internal static string AgentUpdateUILoadingUpdates
        {
            get { return ResourceManager.GetString("AgentUpdateUILoadingUpdates", resourceCulture); }
        }

        internal static string BaseVideoDownloaderFailedToDownloadVideoFiles
        {
            get { return ResourceManager.GetString("BaseVideoDownloaderFailedToDownloadVideoFiles", resourceCulture); }
        }

        internal static string CameraConfigFromDriver
        {
            get { return ResourceManager.GetString("CameraConfigFromDriver", resourceCulture); }
        }

        internal static string CameraConfigIPCameraAXIS
        {
            get { return ResourceManager.GetString("CameraConfigIPCameraAXIS", resourceCulture); }
        }

        internal static string CameraConfigStandardWindowsCamera
        {
            get { return ResourceManager.GetString("CameraConfigStandardWindowsCamera", resourceCulture); }
        }

        internal static string IPCameraConfigResolutionDefault
        {
            get { return ResourceManager.GetString("IPCameraConfigResolutionDefault", resourceCulture); }
        }

        internal static string IPCameraSettingsEditExtra
        {
            get { return ResourceManager.GetString("IPCameraSettingsEditExtra", resourceCulture); }
        }

        internal static Bitmap Next
        {
            get
            {
                object obj = ResourceManager.GetObject("Next", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static string NotificationSended
        {
            get { return ResourceManager.GetString("NotificationSended", resourceCulture); }
        }

        internal static Bitmap Pause
        {
            get
            {
                object obj = ResourceManager.GetObject("Pause", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap Play
        {
            get
            {
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static string PlayerSettingsEventDeltaSecMinus
        {
            get { return ResourceManager.GetString("PlayerSettingsEventDeltaSecMinus", resourceCulture); }
        }

        internal static string PlayerSettingsEventDeltaSecPlus
        {
            get { return ResourceManager.GetString("PlayerSettingsEventDeltaSecPlus", resourceCulture); }
        }

        internal static string PlayerSettingsEventSecPlusSlit
        {
            get { return ResourceManager.GetString("PlayerSettingsEventSecPlusSlit", resourceCulture); }
        }

        internal static string PlayerSettingsEventSecPlusSlitMax
        {
            get { return ResourceManager.GetString("PlayerSettingsEventSecPlusSlitMax", resourceCulture); }
        }

        internal static string PlayerSettingsEventSelectSec
        {
            get { return ResourceManager.GetString("PlayerSettingsEventSelectSec", resourceCulture); }
        }

        internal static string PlayerSettingsInvalidePath
        {
            get { return ResourceManager.GetString("PlayerSettingsInvalidePath", resourceCulture); }
        }

        internal static string PlayerSettingsPreferedDownloadSec
        {
            get { return ResourceManager.GetString("PlayerSettingsPreferedDownloadSec", resourceCulture); }
        }

        internal static string PlayerSettingsValidate
        {
            get { return ResourceManager.GetString("PlayerSettingsValidate", resourceCulture); }
        }

        internal static Bitmap Previous
        {
            get
            {
                object obj = ResourceManager.GetObject("Previous", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static string RequestToAgentUIExchangeWithVideoServer
        {
            get { return ResourceManager.GetString("RequestToAgentUIExchangeWithVideoServer", resourceCulture); }
        }

        internal static Bitmap Stop
        {
            get
            {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static string StorageFileInfoNo
        {
            get { return ResourceManager.GetString("StorageFileInfoNo", resourceCulture); }
        }

        internal static string StorageFileInfoYes
        {
            get { return ResourceManager.GetString("StorageFileInfoYes", resourceCulture); }
        }

        internal static string VideoAgentUrlSettings
        {
            get { return ResourceManager.GetString("VideoAgentUrlSettings", resourceCulture); }
        }

        internal static string VideoDownloaderBeginningVideoFragmentDownload
        {
            get { return ResourceManager.GetString("VideoDownloaderBeginningVideoFragmentDownload", resourceCulture); }
        }

        internal static string VideoDownloaderError
        {
            get { return ResourceManager.GetString("VideoDownloaderError", resourceCulture); }
        }

        internal static string VideoDownloaderFailed
        {
            get { return ResourceManager.GetString("VideoDownloaderFailed", resourceCulture); }
        }

        internal static string VideoDownloaderFailedDownloadVideoFiles
        {
            get { return ResourceManager.GetString("VideoDownloaderFailedDownloadVideoFiles", resourceCulture); }
        }

        internal static string VideoDownloaderFailedDownloadVideoFragment
        {
            get { return ResourceManager.GetString("VideoDownloaderFailedDownloadVideoFragment", resourceCulture); }
        }

        internal static string VideoDownloaderLocalFileNotFound
        {
            get { return ResourceManager.GetString("VideoDownloaderLocalFileNotFound", resourceCulture); }
        }

        internal static string VideoDownloaderNotConnected
        {
            get { return ResourceManager.GetString("VideoDownloaderNotConnected", resourceCulture); }
        }

        internal static string VideoDownloaderUnknownError
        {
            get { return ResourceManager.GetString("VideoDownloaderUnknownError", resourceCulture); }
        }

        internal static string VideoDownloaderVideoFragmentDownloadingSuccess
        {
            get { return ResourceManager.GetString("VideoDownloaderVideoFragmentDownloadingSuccess", resourceCulture); }
        }

        internal static string VideoDownloderAgentInfoNotFound
        {
            get { return ResourceManager.GetString("VideoDownloderAgentInfoNotFound", resourceCulture); }
        }

        internal static string VideoDownloderAgentNotFound
        {
            get { return ResourceManager.GetString("VideoDownloderAgentNotFound", resourceCulture); }
        }

        internal static string VideoPlayerPanelChooseFile
        {
            get { return ResourceManager.GetString("VideoPlayerPanelChooseFile", resourceCulture); }
        }

        internal static string VideoPlayerPanelCurrentEvent
        {
            get { return ResourceManager.GetString("VideoPlayerPanelCurrentEvent", resourceCulture); }
        }

        internal static string VideoPlayerPanelDownloading
        {
            get { return ResourceManager.GetString("VideoPlayerPanelDownloading", resourceCulture); }
        }

        internal static string VideoPlayerPanelError
        {
            get { return ResourceManager.GetString("VideoPlayerPanelError", resourceCulture); }
        }

        internal static string VideoPlayerPanelErrorCaption
        {
            get { return ResourceManager.GetString("VideoPlayerPanelErrorCaption", resourceCulture); }
        }

        internal static string VideoPlayerPanelFullScreen
        {
            get { return ResourceManager.GetString("VideoPlayerPanelFullScreen", resourceCulture); }
        }

        internal static string VideoPlayerPanelSaveFileError
        {
            get { return ResourceManager.GetString("VideoPlayerPanelSaveFileError", resourceCulture); }
        }

        internal static string VideoPlayerPanelSaveFileFilter
        {
            get { return ResourceManager.GetString("VideoPlayerPanelSaveFileFilter", resourceCulture); }
        }

        internal static string VideoPlayerPanelSaveSnapshot
        {
            get { return ResourceManager.GetString("VideoPlayerPanelSaveSnapshot", resourceCulture); }
        }

        internal static string VideoPlayerPanelUnknownError
        {
            get { return ResourceManager.GetString("VideoPlayerPanelUnknownError", resourceCulture); }
        }

        internal static string VideoPlayerSettingsAfterEvent
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsAfterEvent", resourceCulture); }
        }

        internal static string VideoPlayerSettingsAfterSeconds
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsAfterSeconds", resourceCulture); }
        }

        internal static string VideoPlayerSettingsBeforeEvent
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsBeforeEvent", resourceCulture); }
        }

        internal static string VideoPlayerSettingsCash
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsCash", resourceCulture); }
        }

        internal static string VideoPlayerSettingsDoings
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsDoings", resourceCulture); }
        }

        internal static string VideoPlayerSettingsDopSeconds
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsDopSeconds", resourceCulture); }
        }

        internal static string VideoPlayerSettingsDownloadable
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsDownloadable", resourceCulture); }
        }

        internal static string VideoPlayerSettingsDownloadableDuration
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsDownloadableDuration", resourceCulture); }
        }

        internal static string VideoPlayerSettingsDownloadableDurationSeconds
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsDownloadableDurationSeconds", resourceCulture); }
        }

        internal static string VideoPlayerSettingsDownloadableKb
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsDownloadableKb", resourceCulture); }
        }

        internal static string VideoPlayerSettingsFile
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsFile", resourceCulture); }
        }

        internal static string VideoPlayerSettingsInclusionEvents
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsInclusionEvents", resourceCulture); }
        }

        internal static string VideoPlayerSettingsMaxSeconds
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsMaxSeconds", resourceCulture); }
        }

        internal static string VideoPlayerSettingsMaxTime
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsMaxTime", resourceCulture); }
        }

        internal static string VideoPlayerSettingsMaxTips
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsMaxTips", resourceCulture); }
        }

        internal static string VideoPlayerSettingsMethodVideo
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsMethodVideo", resourceCulture); }
        }

        internal static string VideoPlayerSettingsPathCash
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsPathCash", resourceCulture); }
        }

        internal static string VideoPlayerSettingsPathRepository
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsPathRepository", resourceCulture); }
        }

        internal static string VideoPlayerSettingsPathRepositoryVideo
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsPathRepositoryVideo", resourceCulture); }
        }

        internal static string VideoPlayerSettingsPathVideo
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsPathVideo", resourceCulture); }
        }

        internal static string VideoPlayerSettingsPleer
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsPleer", resourceCulture); }
        }

        internal static string VideoPlayerSettingsSaveCash
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsSaveCash", resourceCulture); }
        }

        internal static string VideoPlayerSettingsSaveVideo
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsSaveVideo", resourceCulture); }
        }

        internal static string VideoPlayerSettingsSeconds
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsSeconds", resourceCulture); }
        }

        internal static string VideoPlayerSettingsSelectionEvents
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsSelectionEvents", resourceCulture); }
        }

        internal static string VideoPlayerSettingsSelectionSeconds
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsSelectionSeconds", resourceCulture); }
        }

        internal static string VideoPlayerSettingsShortList
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsShortList", resourceCulture); }
        }

        internal static string VideoPlayerSettingsShortListEvent
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsShortListEvent", resourceCulture); }
        }

        internal static string VideoPlayerSettingsShowEvents
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsShowEvents", resourceCulture); }
        }

        internal static string VideoPlayerSettingsShowEventsPleer
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsShowEventsPleer", resourceCulture); }
        }

        internal static string VideoPlayerSettingsStream
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsStream", resourceCulture); }
        }

        internal static string VideoPlayerSettingsTips
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsTips", resourceCulture); }
        }

        internal static string VideoPlayerSettingsTypePleer
        {
            get { return ResourceManager.GetString("VideoPlayerSettingsTypePleer", resourceCulture); }
        }

        internal static string VideoPrayerVMBuffering
        {
            get { return ResourceManager.GetString("VideoPrayerVMBuffering", resourceCulture); }
        }

        internal static string VideoSnapshotUnsupported
        {
            get { return ResourceManager.GetString("VideoSnapshotUnsupported", resourceCulture); }
        }

        internal static string VideoStorageEditAddStorage
        {
            get { return ResourceManager.GetString("VideoStorageEditAddStorage", resourceCulture); }
        }

        internal static string VideoStorageEditDays
        {
            get { return ResourceManager.GetString("VideoStorageEditDays", resourceCulture); }
        }

        internal static string VideoStorageEditDefaultSettings
        {
            get { return ResourceManager.GetString("VideoStorageEditDefaultSettings", resourceCulture); }
        }

        internal static string VideoStorageEditDeleteStorage
        {
            get { return ResourceManager.GetString("VideoStorageEditDeleteStorage", resourceCulture); }
        }

        internal static string VideoStorageEditErrorCaption
        {
            get { return ResourceManager.GetString("VideoStorageEditErrorCaption", resourceCulture); }
        }

        internal static string VideoStorageEditFindTwoPath
        {
            get { return ResourceManager.GetString("VideoStorageEditFindTwoPath", resourceCulture); }
        }

        internal static string VideoStorageEditNoConnection
        {
            get { return ResourceManager.GetString("VideoStorageEditNoConnection", resourceCulture); }
        }

        internal static string VideoStorageEditRemoveAllFilesForDeletedDevices
        {
            get { return ResourceManager.GetString("VideoStorageEditRemoveAllFilesForDeletedDevices", resourceCulture); }
        }

        internal static string VideoStorageEditRemoveFilesForDevice
        {
            get { return ResourceManager.GetString("VideoStorageEditRemoveFilesForDevice", resourceCulture); }
        }

        internal static string VideoStorageEditSave
        {
            get { return ResourceManager.GetString("VideoStorageEditSave", resourceCulture); }
        }

        internal static string VideoStorageEditSaveCaption
        {
            get { return ResourceManager.GetString("VideoStorageEditSaveCaption", resourceCulture); }
        }

        internal static string VideoStorageEditSaveFailed
        {
            get { return ResourceManager.GetString("VideoStorageEditSaveFailed", resourceCulture); }
        }

        internal static string VideoStorageEditSeveralCameraPath
        {
            get { return ResourceManager.GetString("VideoStorageEditSeveralCameraPath", resourceCulture); }
        }

        internal static string VideoStorageEditWarning
        {
            get { return ResourceManager.GetString("VideoStorageEditWarning", resourceCulture); }
        }

        internal static string VideStorageEditException
        {
            get { return ResourceManager.GetString("VideStorageEditException", resourceCulture); }
        }
    }
}
