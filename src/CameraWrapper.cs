/*
 * Wraps a camera, an agent device or connection info as an upper-cased id plus a display name for
 * use in lists, ordered by display name.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.VideoUtils.Protocol;
using System;

namespace Brarovo.UI.VideoUtils
{
    public class CameraWrapper : IComparable<CameraWrapper>, IComparable
    {
        private string id;
        private string friendlyName;

        public CameraWrapper(string id, string friendlyName)
        {
            this.id = id;
            this.friendlyName = friendlyName;
        }

        public CameraWrapper(AgentDevice camera)
        {
            id = camera.Id.ToString().ToUpper();
            friendlyName = camera.NameLocal;
        }

        public CameraWrapper(VideoConnectionInfo info)
        {
            // The device path is preferred as the id. When it is null or empty, Id is used
            // instead, and the result is upper-cased either way.
            id = !string.IsNullOrEmpty(info.DevicePath) ? info.DevicePath.ToUpper() : info.Id.ToString().ToUpper();
            friendlyName = info.FriendlyName;
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string FriendlyName
        {
            get { return friendlyName; }
            set { friendlyName = value; }
        }

        public static List<CameraWrapper> GetAllFromEntity()
        {
            return
                (from camera in EntityManager.INSTANCE.GetAllNotDeleted<Camera>()
                 select new CameraWrapper(camera)).ToList();
        }

        public static bool IsNewCamera(Camera camera)
        {
            // A camera counts as new when the entity manager holds no camera with its Id.
            return !EntityManager.INSTANCE.Contains<Camera>(camera.Id);
        }

        public int CompareTo(CameraWrapper other)
        {
            // Equals is not overridden here, so only the same instance short-circuits to 0.
            // Otherwise the names are compared ordinally.
            if (Equals(other))
                return 0;
            return String.CompareOrdinal(FriendlyName, other.FriendlyName);
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts this instance after it. This non-generic version compares
            // names with culture-sensitive string comparison, unlike the ordinal one above.
            if (obj == null)
                return 1;

            return FriendlyName.CompareTo((obj as CameraWrapper).FriendlyName);
        }

        public override string ToString()
        {
            return friendlyName;
        }
    }
}
