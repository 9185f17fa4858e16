/*
 * Loads the UI texts from the assembly's embedded resource named
 * Brarovo.GuiCommon.Properties.Resources through a single ResourceManager, and each text property
 * looks up its key on every read.
 */
using System.Resources;

namespace Brarovo.GuiCommon.Properties
{
    /// <summary>
    /// The common UI texts (Resources.resx).
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first read and reused for every later text.
                if (resourceManager == null)
                    resourceManager = new ResourceManager("Brarovo.GuiCommon.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        public static string InformationMessageCaption
        {
            get { return ResourceManager.GetString("InformationMessageCaption"); }
        }
    }
}
