/*
 * Edits a NotificationConfig in a settings panel. The setter keeps the passed object and copies
 * its fields into the editors, while the getter writes the editors back into that same object and
 * returns it, so the setter must run before the getter, as config starts null. CheckedChanged
 * handlers on the four check boxes enable or disable the HTTP, SMTP, camera and recipient editors.
 * The two test buttons read the current settings through the getter, serialize them, post them to
 * the agent at AgentUrl, log the reply and show a message.
 */
using System;
using System.Windows.Forms;
using log4net;
using Brarovo.UI.Common.Helpers;
using Brarovo.VideoUtils;
using Brarovo.VideoUtils.Protocol;
using Brarovo.VideoUtils.UI.Properties;

namespace Brarovo.UI.VideoUtils
{
    public partial class NotificationControl : DevExpress.XtraEditors.XtraUserControl
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(NotificationControl));
        public string AgentUrl { get; set; }

        private NotificationConfig config;

        public NotificationControl()
        {
            InitializeComponent();
            // Assigning Checked after InitializeComponent raises the wired CheckedChanged handlers
            // when the value actually changes, so the enabled state of the editors follows these
            // defaults.
            checkBoxNotifyByHTTP.Checked = true;
            checkBoxNotifyErrorByEMail.Checked = false;
            checkBoxNotifyCameraByEmail.Checked = false;

            // Hidden from the user, but its text is still loaded and saved through
            // NotificationConfig.
            textEditRestartTo.Visible = false;
        }

        public NotificationConfig NotificationConfig
        {
            get
            {
                // Updates the stored instance instead of building a new one, so the object given
                // to the setter receives the edits too.
                config.NotifyErrorByHttp = checkBoxNotifyByHTTP.Checked;
                config.NotifyByHttpUrl = textEditCrashURL.Text;
                config.NotifyErrorByEmail = checkBoxNotifyErrorByEMail.Checked;
                config.NotifyCameraWorkingByEmail = checkBoxNotifyCameraByEmail.Checked;

                config.SmtpServerUrl = textEditSMTPServer.Text;
                config.EmailSubject = textEditEMailSubject.Text;
                // Convert.ToInt32 turns the masked text into a number, e.g. "25" gives 25; an
                // empty or non-numeric field throws FormatException out of the getter, which also
                // stops either test-button handler before anything is sent.
                config.SmtpPort = Convert.ToInt32(textEditSMTPPort.Text);
                config.EmailFrom = textEditEmailFrom.Text;
                config.SmtpUseAuth = checkBoxSMTPAuth.Checked;
                config.SmtpAuthLogin = textEditSMTPLogin.Text;
                config.SmtpAuthPassword = textEditSMTPPassword.Text;

                config.EmailErrorTo = textEditErrorTo.Text;
                config.EmailErrorCc = textEditErrorCC.Text;
                config.EmailErrorByDay = Convert.ToInt32(textEditErrorMaxInDay.Text);

                config.EmailCameraWorkingTo = textEditCameraTo.Text;
                config.EmailCameraWorkingCc = textEditCameraCC.Text;
                config.EmailCameraWorkingByDay = Convert.ToInt32(textEditCameraMaxInDay.Text);
                config.EmailCameraWorkingMinHours = Convert.ToInt32(textEditNotWorkMoreHour.Text);

                config.NotyfyRestartTo = textEditRestartTo.Text;
                return config;
            }
            set
            {
                // The reference is kept so the getter can write back into it later.
                config = value;

                // As in the constructor, changed Checked values fire the handlers, so enabled
                // states match the loaded settings.
                checkBoxNotifyByHTTP.Checked = config.NotifyErrorByHttp;
                textEditCrashURL.Text = config.NotifyByHttpUrl;
                checkBoxNotifyErrorByEMail.Checked = config.NotifyErrorByEmail;
                checkBoxNotifyCameraByEmail.Checked = config.NotifyCameraWorkingByEmail;

                textEditSMTPServer.Text = config.SmtpServerUrl;
                // Numbers are shown as text here and parsed back with Convert.ToInt32 in the
                // getter.
                textEditSMTPPort.Text = Convert.ToString(config.SmtpPort);
                textEditEmailFrom.Text = config.EmailFrom;
                textEditEMailSubject.Text = config.EmailSubject;
                checkBoxSMTPAuth.Checked = config.SmtpUseAuth;
                textEditSMTPLogin.Text = config.SmtpAuthLogin;
                textEditSMTPPassword.Text = config.SmtpAuthPassword;

                textEditErrorTo.Text = config.EmailErrorTo;
                textEditErrorCC.Text = config.EmailErrorCc;
                textEditErrorMaxInDay.Text = Convert.ToString(config.EmailErrorByDay);

                textEditCameraTo.Text = config.EmailCameraWorkingTo;
                textEditCameraCC.Text = config.EmailCameraWorkingCc;
                textEditCameraMaxInDay.Text = Convert.ToString(config.EmailCameraWorkingByDay);
                textEditNotWorkMoreHour.Text = Convert.ToString(config.EmailCameraWorkingMinHours);

                textEditRestartTo.Text = config.NotyfyRestartTo;
            }
        }

        private void CheckBoxNotifyByHttpCheckedChanged(object sender, EventArgs e)
        {
            groupBoxHTTP.Enabled = checkBoxNotifyByHTTP.Checked;
            // The same three-way condition appears in all three notification handlers, so this
            // field's state is correct whichever box changed last.
            textEditErrorMaxInDay.Enabled = checkBoxNotifyByHTTP.Checked ||
                                         checkBoxNotifyErrorByEMail.Checked || checkBoxNotifyCameraByEmail.Checked;
        }

        private void CheckBoxNotifyErrorByEMailCheckedChanged(object sender, EventArgs e)
        {
            // The SMTP settings serve both error and camera mail, so they stay enabled while
            // either email box is checked; the error recipient fields follow the same rule.
            groupBoxSMTPServer.Enabled = checkBoxNotifyErrorByEMail.Checked ||
                                            checkBoxNotifyCameraByEmail.Checked;
            textEditErrorTo.Enabled = checkBoxNotifyCameraByEmail.Checked ||
                                      checkBoxNotifyErrorByEMail.Checked;
            textEditErrorCC.Enabled = checkBoxNotifyCameraByEmail.Checked ||
                                      checkBoxNotifyErrorByEMail.Checked;
            textEditErrorMaxInDay.Enabled = checkBoxNotifyByHTTP.Checked ||
                                         checkBoxNotifyErrorByEMail.Checked || checkBoxNotifyCameraByEmail.Checked;

            // The error test can only be sent while error email is on.
            buttonTestEmailError.Enabled = checkBoxNotifyErrorByEMail.Checked;
        }

        private void CheckBoxNotifyCameraByEmailCheckedChanged(object sender, EventArgs e)
        {
            groupBoxSMTPServer.Enabled = checkBoxNotifyErrorByEMail.Checked ||
                                         checkBoxNotifyCameraByEmail.Checked;
            // Camera-specific settings follow only the camera box, unlike the shared SMTP group.
            groupBoxCameraEMail.Enabled = checkBoxNotifyCameraByEmail.Checked;
            textEditErrorTo.Enabled = checkBoxNotifyCameraByEmail.Checked ||
                                      checkBoxNotifyErrorByEMail.Checked;
            textEditErrorCC.Enabled = checkBoxNotifyCameraByEmail.Checked ||
                                      checkBoxNotifyErrorByEMail.Checked;
            textEditErrorMaxInDay.Enabled = checkBoxNotifyByHTTP.Checked ||
                                         checkBoxNotifyErrorByEMail.Checked || checkBoxNotifyCameraByEmail.Checked;

            buttonTestEmailNoConnection.Enabled = checkBoxNotifyCameraByEmail.Checked;
        }

        private void CheckBoxSmtpAuthCheckedChanged(object sender, EventArgs e)
        {
            // With authentication off the login and password are read-only but keep their text,
            // which the getter still saves.
            textEditSMTPLogin.Enabled = checkBoxSMTPAuth.Checked;
            textEditSMTPPassword.Enabled = checkBoxSMTPAuth.Checked;
        }

        private void ButtonTestEmailNoConnectionClick(object sender, EventArgs e)
        {
            // The getter is read here, so the posted config reflects unsaved edits in the panel;
            // the info message is shown whatever the agent replies.
            string result = IPCameraUtils.SendPost(
                ProtocolInfo.CreateCommand(AgentUrl, ProtocolInfo.TestSendEmailCamera),
                ProtocolHelper.SerializeObject(NotificationConfig),
                null, null, null, true);
            Log.Info("Send TestSendEmailCamera: " + result);
            GuiUtil.ShowInfoMessage(this, Resources.NotificationSended);
        }

        private void ButtonTestEmailErrorClick(object sender, EventArgs e)
        {
            // Same flow as the camera test, but the command sent is TestSendEmailError.
            string result = IPCameraUtils.SendPost(
                ProtocolInfo.CreateCommand(AgentUrl, ProtocolInfo.TestSendEmailError),
                ProtocolHelper.SerializeObject(NotificationConfig),
                null, null, null, true);
            Log.Info("Send TestSendEmailCamera: " + result);
            GuiUtil.ShowInfoMessage(this, Resources.NotificationSended);
        }
    }
}
