using System;
using System.Collections.Generic;

namespace Brarovo.VideoUtils.Protocol
{
    /// <summary>
    /// One video device (camera) the agent records.
    /// </summary>
    public class VideoConnectionInfo
    {
        public Guid Id { get; set; }
        public string DevicePath { get; set; }
        public string FriendlyName { get; set; }
        public string IpCameraUrl { get; set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    public class VideoConnectionInfoList
    {
        public VideoConnectionInfoList()
        {
            Devices = new List<VideoConnectionInfo>();
        }

        public List<VideoConnectionInfo> Devices { get; set; }
    }

    /// <summary>
    /// Device ids (storage ids) whose recorded files the agent removes.
    /// </summary>
    public class VideoDevicesList
    {
        public VideoDevicesList()
        {
            DeviceIds = new List<string>();
        }

        public List<string> DeviceIds { get; set; }
    }
}
