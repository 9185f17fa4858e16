/*
 * Shows error and information message boxes with an OK button, and routes every one through Show
 * so that a MessageBoxHandler, when set, replaces MessageBox.
 */
using System;
using System.Windows.Forms;
using Brarovo.Common.Props;
using Brarovo.GuiCommon.Properties;

namespace Brarovo.UI.Common.Helpers
{
    /// <summary>
    /// Message boxes.
    /// </summary>
    public static class GuiUtil
    {
        /// <summary>
        /// When set, shows the messages instead of MessageBox (owner, text, caption, icon).
        /// </summary>
        public static Func<IWin32Window, string, string, MessageBoxIcon, DialogResult> MessageBoxHandler;

        public static void ShowErrorMessage(IWin32Window owner, string text)
        {
            ShowErrorMessage(owner, text, CommonTexts.ErrorCaption);
        }

        public static void ShowErrorMessage(IWin32Window owner, string text, string caption)
        {
            Show(owner, text, caption, MessageBoxIcon.Error);
        }

        public static void ShowInfoMessage(IWin32Window owner, string text)
        {
            // The information caption comes from the resource texts, while the error caption comes
            // from CommonTexts.
            Show(owner, text, Resources.InformationMessageCaption, MessageBoxIcon.Information);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxIcon icon)
        {
            // The field is read once into a local, so the null check and the call use the same
            // delegate even if the field changes in between.
            var handler = MessageBoxHandler;
            if (handler != null)
                return handler(owner, text, caption, icon);
            return MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, icon);
        }
    }
}
