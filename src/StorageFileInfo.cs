/*
 * Turns one XML element describing a recorded video file into read-only display values. The
 * constructor walks the child elements in document order, skips non-element nodes and unknown
 * names, and fills one property per recognised element. The camera's friendly name comes from
 * VideoStorageEdit.DevPathToCamera. After the walk, the bit rate is derived from size and
 * duration. Order matters: end adds the duration to StartTime as it is at that moment, and
 * beginLocal always takes priority over begin.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Brarovo.VideoUtils.UI.Properties;
using Brarovo.VideoUtils;

namespace Brarovo.UI.VideoUtils
{
    internal class StorageFileInfo
    {
        public string Name { get; private set; }
        public string StorageId { get; private set; }
        public DateTime StartTime { get; private set; }
        public TimeSpan? RecordTime { get; private set; }
        public DateTime? EndTime { get; private set; }
        public string FileName { get; private set; }
        public string Resolution { get; private set; }
        public string Audio { get; private set; }
        public long? FileLength { get; private set; }
        public string Codec { get; private set; }
        public decimal? BitRate { get; private set; }
        public decimal? FPS { get; private set; }
        public string Container { get; private set; }

        public StorageFileInfo(XmlNode node)
        {
            var curNode = node.FirstChild;
            while (curNode != null)
            {
                // Comments, whitespace and text nodes are passed over so that only child elements
                // are read.
                if (curNode.NodeType != XmlNodeType.Element)
                {
                    curNode = curNode.NextSibling;
                    continue;
                }

                switch (curNode.Name)
                {
                    case "filePath":
                        FileName = curNode.InnerText;
                        if (!string.IsNullOrEmpty(FileName))
                        {
                            // The extension is taken from the path, e.g. cam1.mp4 gives .mp4, then
                            // MP4 after the dot is trimmed and the text upper-cased.
                            Container = new FileInfo(FileName).Extension;
                            if (!string.IsNullOrEmpty(Container))
                            {
                                Container = Container.TrimStart('.').ToUpper();
                            }
                        }
                        break;
                    case "devicePath":
                        StorageId = curNode.InnerText;
                        // Looks up the raw device path without upper-casing; Name stays null when
                        // the path is not a key.
                        if (VideoStorageEdit.DevPathToCamera.ContainsKey(this.StorageId))
                        {
                            Name = VideoStorageEdit.DevPathToCamera[this.StorageId].FriendlyName;
                        }
                        break;
                    case "begin":
                        // begin applies only while StartTime is still unset, while beginLocal
                        // always overwrites, so beginLocal wins in either order.
                        if (this.StartTime == DateTime.MinValue)
                        {
                            // Convert.ToInt32 throws on non-numeric text, which aborts the whole
                            // constructor.
                            this.StartTime = IPCameraUtils.FromUnixTime(Convert.ToInt32(curNode.InnerText));
                        }
                        break;
                    case "beginLocal":
                        StartTime = IPCameraUtils.FromVideoTime(Convert.ToInt32(curNode.InnerText));
                        break;
                    case "end":
                        // An empty value or "0" leaves RecordTime and EndTime null, and the bit
                        // rate is then not computed.
                        if (!string.IsNullOrEmpty(curNode.InnerText) && curNode.InnerText != "0")
                        {
                            RecordTime = IPCameraUtils.FromVideoTimeDelta(Convert.ToInt32(curNode.InnerText));
                            EndTime = StartTime + RecordTime;
                        }
                        break;
                    case "resolution":
                        Resolution = curNode.InnerText;
                        break;
                    case "audio":
                        if (!string.IsNullOrEmpty(curNode.InnerText))
                        {
                            // Any text other than true, in any letter case, becomes the No
                            // resource string.
                            Audio = curNode.InnerText.ToLower() == "true" ? Resources.StorageFileInfoYes : Resources.StorageFileInfoNo;
                        }
                        break;
                    case "fps":
                        if (!string.IsNullOrEmpty(curNode.InnerText))
                        {
                            try
                            {
                                // With the invariant culture, 25.5 parses the same on any system;
                                // parse errors are swallowed and FPS stays null.
                                FPS = Convert.ToDecimal(curNode.InnerText, CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                            }
                        }
                        break;
                    case "fileSizeKb":
                        {
                            int length;
                            // Unparsable text leaves FileLength null; the value is stored as
                            // given, without unit conversion.
                            if (!string.IsNullOrEmpty(curNode.InnerText) && int.TryParse(curNode.InnerText, out length))
                            {
                                FileLength = length;
                            }
                        }
                        break;
                    case "videoCodec":
                        Codec = curNode.InnerText;
                        break;
                }
                curNode = curNode.NextSibling;
            }

            //Вычисление BitRate
            if (FileLength != null && RecordTime != null && RecordTime.Value.TotalSeconds != 0)
            {
                // Size divided by seconds, rounded to two places: 1000 over 3 seconds gives
                // 333.33, in the file-size unit per second.
                BitRate = Math.Round((decimal)(FileLength.Value / RecordTime.Value.TotalSeconds), 2);
            }
        }
    }
}
