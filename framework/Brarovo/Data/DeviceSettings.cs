using System;

namespace Brarovo.Data
{
    /// <summary>
    /// The settings of an IP camera's driver.
    /// </summary>
    [Serializable]
    public class IPCameraSettings
    {
        public string ModelName { get; set; }
        public string DriverName { get; set; }
        public int StreamType { get; set; }
        public string CameraIP { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Zero by zero means the camera's own resolution.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
        public int Fps { get; set; }
        public int Compression { get; set; }
        public bool BShowInfo { get; set; }
        public bool? BWriteAudio { get; set; }
        /// <summary>
        /// IPCameraExtraSettings as XML.
        /// </summary>
        public string XmlExtraSettings { get; set; }
        public string ExternalCameraURL { get; set; }
    }

    /// <summary>
    /// The settings of a camera's capture driver.
    /// </summary>
    [Serializable]
    public class VideoDriverSettings
    {
        /// <summary>
        /// "IPCamera" for a device bound as an IP camera.
        /// </summary>
        public string DevicePath { get; set; }
        public int PortNumber { get; set; }
        /// <summary>
        /// Empty for a standard camera, else the IP camera type.
        /// </summary>
        public string IpCameraName { get; set; }
        public string IpCameraURL { get; set; }
        /// <summary>
        /// Zero by zero means the driver's own resolution.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }
        public bool UseDirectShowToCapture { get; set; }
    }
}
