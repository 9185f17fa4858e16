using System.Drawing;
using System.Windows.Forms;
using Brarovo.VideoUtils.Protocol;

namespace Brarovo.VideoUtils
{
    /// <summary>
    /// A live view of one camera inside a parent control.
    /// </summary>
    public interface ICameraViewControl
    {
        bool CreateView(Control parent, IPCameraSettings config);
        void Start();
        void Stop();
        void SetSize(Size newSize);
        Control GetControl();
        bool Visible { set; }
        bool IsSupportSound();
        void SetSound(bool on);

        /// <summary>
        /// Frames per second, or null when the view cannot tell.
        /// </summary>
        double? GetFps();
    }
}
