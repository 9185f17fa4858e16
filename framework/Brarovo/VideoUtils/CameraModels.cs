using System.Collections.Generic;
using System.Linq;

namespace Brarovo.VideoUtils
{
    /// <summary>
    /// A video stream a camera model can deliver. Instances are shared, so Parse returns the same
    /// object a model lists.
    /// </summary>
    public class VideoStreamType
    {
        public static readonly VideoStreamType StreamMJpeg = new VideoStreamType(0, "MJPEG");
        public static readonly VideoStreamType StreamMpeg4 = new VideoStreamType(1, "MPEG-4");
        public static readonly VideoStreamType StreamH264 = new VideoStreamType(2, "H.264");

        private static readonly VideoStreamType[] All = { StreamMJpeg, StreamMpeg4, StreamH264 };

        private VideoStreamType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The stream with this id, or null.
        /// </summary>
        public static VideoStreamType Parse(int id)
        {
            return All.FirstOrDefault(s => s.Id == id);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A camera model: its drivers (the first is the default), audio support and streams (null when
    /// the stream cannot be chosen).
    /// </summary>
    public class VideoDriverType
    {
        public const string AxisCameraDriver = "Axis";

        public static readonly VideoDriverType[] VALUES =
        {
            new VideoDriverType(AxisCameraDriver, true,
                new[] { VideoStreamType.StreamMJpeg, VideoStreamType.StreamMpeg4, VideoStreamType.StreamH264 },
                AxisCameraDriver),
            new VideoDriverType("MJPEG", false, new[] { VideoStreamType.StreamMJpeg }, "MJpegHttp"),
            new VideoDriverType("Beward", true, null, "BewardRtsp", "BewardHttp")
        };

        private VideoDriverType(string modelName, bool supportAudio, VideoStreamType[] streams, params string[] driverNames)
        {
            ModelName = modelName;
            SupportAudio = supportAudio;
            SuportedStreams = streams;
            DriverNames = new List<string>(driverNames);
        }

        public string ModelName { get; private set; }

        public List<string> DriverNames { get; private set; }

        public bool SupportAudio { get; private set; }

        public VideoStreamType[] SuportedStreams { get; private set; }

        public override string ToString()
        {
            return ModelName;
        }
    }

    /// <summary>
    /// A frame size a camera can be asked for; FriendlyName is "WxH".
    /// </summary>
    public class VideoStreamSize
    {
        public static readonly VideoStreamSize[] VALUES =
        {
            new VideoStreamSize(320, 240),
            new VideoStreamSize(640, 480),
            new VideoStreamSize(800, 600),
            new VideoStreamSize(1280, 720),
            new VideoStreamSize(1280, 1024),
            new VideoStreamSize(1920, 1080)
        };

        private VideoStreamSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public string FriendlyName
        {
            get { return Width + "x" + Height; }
        }

        public override string ToString()
        {
            return FriendlyName;
        }
    }
}
