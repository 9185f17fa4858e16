using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Brarovo.VideoUtils.Protocol
{
    /// <summary>
    /// What a live camera view needs to open a camera.
    /// </summary>
    public class IPCameraSettings
    {
        /// <summary>
        /// The stream address the view opens.
        /// </summary>
        public string CameraIP { get; set; }

        /// <summary>
        /// The external camera URL of the older extra-settings layout (an ExternalCameraURL element
        /// anywhere in the XML); null when absent or unreadable.
        /// </summary>
        public static string ReadOldExternalCameraUrl(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            try
            {
                var element = XDocument.Parse(xml).Descendants()
                    .FirstOrDefault(e => string.Equals(e.Name.LocalName, "ExternalCameraURL", StringComparison.OrdinalIgnoreCase));
                return element == null ? null : element.Value;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// An IP camera's extra settings, edited in a property grid and kept as XML.
    /// </summary>
    [Serializable]
    public class IPCameraExtraSettings
    {
        [DisplayName("Внешний адрес камеры")]
        [Description("Адрес, по которому камера доступна извне (например, через маршрутизатор).")]
        public string ExternalCameraURL { get; set; }

        public IPCameraExtraSettings GetCopy()
        {
            return (IPCameraExtraSettings)MemberwiseClone();
        }
    }
}
