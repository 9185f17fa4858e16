using System;

namespace Brarovo.Deployment
{
    public static class InstallerHelper
    {
        /// <summary>
        /// The folder this program is installed in.
        /// </summary>
        public static string RmsFrontInstallationFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
