using System;
using System.Collections.Generic;

namespace Brarovo.VideoUtils.Protocol
{
    /// <summary>
    /// One storage rule: where a device's video goes and how long and how much of it is kept.
    /// </summary>
    public class VideoStorageCfg
    {
        /// <summary>
        /// The device path or id (upper case); empty for the default rule.
        /// </summary>
        public string VideoDevicePath { get; set; }
        public string StoragePath { get; set; }
        /// <summary>
        /// MB, 0 for no limit.
        /// </summary>
        public long MaxStorage { get; set; }
        /// <summary>
        /// MB kept free on the disk.
        /// </summary>
        public long MinFreeDisc { get; set; }
        /// <summary>
        /// Seconds of video kept.
        /// </summary>
        public long StorageTime { get; set; }
        public int FileSaveTime { get; set; }
        /// <summary>
        /// 0 for a live rule; other values are not shown.
        /// </summary>
        public int ItemStatus { get; set; }
    }

    public class VideoStorageCfgList
    {
        public List<VideoStorageCfg> Configs { get; set; }
        public NotificationConfig Notification { get; set; }
        public ProxyConfig ProxyConfig { get; set; }
    }

    public class NotificationConfig
    {
        public bool NotifyErrorByHttp { get; set; }
        public string NotifyByHttpUrl { get; set; }
        public bool NotifyErrorByEmail { get; set; }
        public bool NotifyCameraWorkingByEmail { get; set; }

        public string SmtpServerUrl { get; set; }
        public int SmtpPort { get; set; }
        public string EmailFrom { get; set; }
        public string EmailSubject { get; set; }
        public bool SmtpUseAuth { get; set; }
        public string SmtpAuthLogin { get; set; }
        public string SmtpAuthPassword { get; set; }

        public string EmailErrorTo { get; set; }
        public string EmailErrorCc { get; set; }
        public int EmailErrorByDay { get; set; }

        public string EmailCameraWorkingTo { get; set; }
        public string EmailCameraWorkingCc { get; set; }
        public int EmailCameraWorkingByDay { get; set; }
        public int EmailCameraWorkingMinHours { get; set; }

        public string NotyfyRestartTo { get; set; }
    }

    /// <summary>
    /// Port forwarding of the agent's router to its cameras.
    /// </summary>
    public class ProxyConfig
    {
        public ProxyConfig()
        {
            ProxyItems = new List<ProxyItem>();
        }

        public string ExternalRouterIp { get; set; }
        public string InternalRouterIp { get; set; }
        public List<ProxyItem> ProxyItems { get; set; }
    }

    /// <summary>
    /// One forwarded port: to a device of the agent (CameraId) or to a plain address (InternalIp).
    /// </summary>
    public class ProxyItem
    {
        public Guid? CameraId { get; set; }
        public string InternalIp { get; set; }
        public int InternalPort { get; set; }
        public int ExternalPort { get; set; }
    }
}
