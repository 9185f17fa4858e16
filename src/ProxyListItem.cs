/*
 * Wraps a ProxyItem as one grid row, turning its CameraId into a device from
 * ProxyConfigControl.DeviceList.
 */
using System.Linq;
using Brarovo.VideoUtils.Protocol;

namespace Brarovo.UI.VideoUtils {
    internal class ProxyListItem {
        private VideoConnectionInfo camera;

        public ProxyItem ProxyItem { get; private set; }

        public ProxyListItem(ProxyItem proxyItem) {
            ProxyItem = proxyItem;

            // SingleOrDefault yields null when no device has that Id and throws if more than one
            // does.
            if (proxyItem.CameraId != null)
                CameraName = ProxyConfigControl.DeviceList.Devices.SingleOrDefault(i => i.Id == proxyItem.CameraId.Value);
            else
                CameraIp = proxyItem.InternalIp;

            // This runs after CameraName is set, so the stored port replaces the setter's default
            // of 80.
            CameraPort = proxyItem.InternalPort;
            ExternalPort = proxyItem.ExternalPort;
        }

        public VideoConnectionInfo CameraName {
            get { return camera; }
            set {
                camera = value;
                if (camera == null)
                    return;

                CameraIp = camera.IpCameraUrl;
                // A port of 0 counts as unset; for example, picking a camera on a newly added row
                // gives port 80.
                if (CameraPort == 0)
                    CameraPort = 80;
            }
        }

        public string CameraIp { get; set; }
        public int CameraPort { get; set; }
        public int ExternalPort { get; set; }
    }
}
