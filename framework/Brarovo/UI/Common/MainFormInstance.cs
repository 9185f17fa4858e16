using System.Windows.Forms;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// The host program's main form, set by the host.
    /// </summary>
    public static class MainFormInstance
    {
        public static Form MainForm { get; set; }
    }
}
