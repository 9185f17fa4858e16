namespace Brarovo.UI.VideoUtils
{
    partial class NotificationControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationControl));
            groupBoxSMTPServer = new System.Windows.Forms.GroupBox();
            textEditEmailFrom = new DevExpress.XtraEditors.TextEdit();
            label14 = new DevExpress.XtraEditors.LabelControl();
            textEditSMTPPort = new DevExpress.XtraEditors.TextEdit();
            label13 = new DevExpress.XtraEditors.LabelControl();
            checkBoxSMTPAuth = new DevExpress.XtraEditors.CheckEdit();
            textEditSMTPPassword = new DevExpress.XtraEditors.TextEdit();
            textEditSMTPLogin = new DevExpress.XtraEditors.TextEdit();
            label4 = new DevExpress.XtraEditors.LabelControl();
            label3 = new DevExpress.XtraEditors.LabelControl();
            textEditEMailSubject = new DevExpress.XtraEditors.TextEdit();
            textEditSMTPServer = new DevExpress.XtraEditors.TextEdit();
            label2 = new DevExpress.XtraEditors.LabelControl();
            label1 = new DevExpress.XtraEditors.LabelControl();
            groupBoxErrors = new System.Windows.Forms.GroupBox();
            label8 = new DevExpress.XtraEditors.LabelControl();
            textEditErrorMaxInDay = new DevExpress.XtraEditors.TextEdit();
            label6 = new DevExpress.XtraEditors.LabelControl();
            label5 = new DevExpress.XtraEditors.LabelControl();
            textEditErrorCC = new DevExpress.XtraEditors.TextEdit();
            textEditErrorTo = new DevExpress.XtraEditors.TextEdit();
            checkBoxNotifyByHTTP = new DevExpress.XtraEditors.CheckEdit();
            groupBoxHTTP = new System.Windows.Forms.GroupBox();
            textEditCrashURL = new DevExpress.XtraEditors.TextEdit();
            label7 = new DevExpress.XtraEditors.LabelControl();
            checkBoxNotifyErrorByEMail = new DevExpress.XtraEditors.CheckEdit();
            checkBoxNotifyCameraByEmail = new DevExpress.XtraEditors.CheckEdit();
            groupBoxCameraEMail = new System.Windows.Forms.GroupBox();
            label12 = new DevExpress.XtraEditors.LabelControl();
            textEditCameraMaxInDay = new DevExpress.XtraEditors.TextEdit();
            label9 = new DevExpress.XtraEditors.LabelControl();
            textEditNotWorkMoreHour = new DevExpress.XtraEditors.TextEdit();
            label10 = new DevExpress.XtraEditors.LabelControl();
            label11 = new DevExpress.XtraEditors.LabelControl();
            textEditCameraCC = new DevExpress.XtraEditors.TextEdit();
            textEditCameraTo = new DevExpress.XtraEditors.TextEdit();
            textEditRestartTo = new DevExpress.XtraEditors.TextEdit();
            buttonTestEmailError = new DevExpress.XtraEditors.SimpleButton();
            buttonTestEmailNoConnection = new DevExpress.XtraEditors.SimpleButton();
            groupBoxSMTPServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditEmailFrom.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxSMTPAuth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPLogin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditEMailSubject.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPServer.Properties).BeginInit();
            groupBoxErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditErrorMaxInDay.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditErrorCC.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditErrorTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxNotifyByHTTP.Properties).BeginInit();
            groupBoxHTTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditCrashURL.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxNotifyErrorByEMail.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxNotifyCameraByEmail.Properties).BeginInit();
            groupBoxCameraEMail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textEditCameraMaxInDay.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditNotWorkMoreHour.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditCameraCC.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditCameraTo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textEditRestartTo.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupBoxSMTPServer
            // 
            groupBoxSMTPServer.Controls.Add(textEditEmailFrom);
            groupBoxSMTPServer.Controls.Add(label14);
            groupBoxSMTPServer.Controls.Add(textEditSMTPPort);
            groupBoxSMTPServer.Controls.Add(label13);
            groupBoxSMTPServer.Controls.Add(checkBoxSMTPAuth);
            groupBoxSMTPServer.Controls.Add(textEditSMTPPassword);
            groupBoxSMTPServer.Controls.Add(textEditSMTPLogin);
            groupBoxSMTPServer.Controls.Add(label4);
            groupBoxSMTPServer.Controls.Add(label3);
            groupBoxSMTPServer.Controls.Add(textEditEMailSubject);
            groupBoxSMTPServer.Controls.Add(textEditSMTPServer);
            groupBoxSMTPServer.Controls.Add(label2);
            groupBoxSMTPServer.Controls.Add(label1);
            resources.ApplyResources(groupBoxSMTPServer, "groupBoxSMTPServer");
            groupBoxSMTPServer.Name = "groupBoxSMTPServer";
            groupBoxSMTPServer.TabStop = false;
            // 
            // textEditEmailFrom
            // 
            resources.ApplyResources(textEditEmailFrom, "textEditEmailFrom");
            textEditEmailFrom.Name = "textEditEmailFrom";
            textEditEmailFrom.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditEmailFrom.Properties.Appearance.Font");
            textEditEmailFrom.Properties.Appearance.Options.UseFont = true;
            textEditEmailFrom.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditEmailFrom.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // textEditSMTPPort
            // 
            resources.ApplyResources(textEditSMTPPort, "textEditSMTPPort");
            textEditSMTPPort.Name = "textEditSMTPPort";
            textEditSMTPPort.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditSMTPPort.Properties.Appearance.Font");
            textEditSMTPPort.Properties.Appearance.Options.UseFont = true;
            textEditSMTPPort.Properties.Mask.EditMask = resources.GetString("textEditSMTPPort.Properties.Mask.EditMask");
            textEditSMTPPort.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("textEditSMTPPort.Properties.Mask.MaskType");
            textEditSMTPPort.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditSMTPPort.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // checkBoxSMTPAuth
            // 
            resources.ApplyResources(checkBoxSMTPAuth, "checkBoxSMTPAuth");
            checkBoxSMTPAuth.Name = "checkBoxSMTPAuth";
            checkBoxSMTPAuth.Properties.Caption = resources.GetString("checkBoxSMTPAuth.Properties.Caption");
            checkBoxSMTPAuth.CheckedChanged += new System.EventHandler(CheckBoxSmtpAuthCheckedChanged);
            // 
            // textEditSMTPPassword
            // 
            resources.ApplyResources(textEditSMTPPassword, "textEditSMTPPassword");
            textEditSMTPPassword.Name = "textEditSMTPPassword";
            textEditSMTPPassword.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditSMTPPassword.Properties.Appearance.Font");
            textEditSMTPPassword.Properties.Appearance.Options.UseFont = true;
            textEditSMTPPassword.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditSMTPPassword.Properties.Mask.UseMaskAsDisplayFormat");
            textEditSMTPPassword.Properties.PasswordChar = '*';
            // 
            // textEditSMTPLogin
            // 
            resources.ApplyResources(textEditSMTPLogin, "textEditSMTPLogin");
            textEditSMTPLogin.Name = "textEditSMTPLogin";
            textEditSMTPLogin.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditSMTPLogin.Properties.Appearance.Font");
            textEditSMTPLogin.Properties.Appearance.Options.UseFont = true;
            textEditSMTPLogin.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditSMTPLogin.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // textEditEMailSubject
            // 
            resources.ApplyResources(textEditEMailSubject, "textEditEMailSubject");
            textEditEMailSubject.Name = "textEditEMailSubject";
            textEditEMailSubject.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditEMailSubject.Properties.Appearance.Font");
            textEditEMailSubject.Properties.Appearance.Options.UseFont = true;
            textEditEMailSubject.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditEMailSubject.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // textEditSMTPServer
            // 
            resources.ApplyResources(textEditSMTPServer, "textEditSMTPServer");
            textEditSMTPServer.Name = "textEditSMTPServer";
            textEditSMTPServer.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditSMTPServer.Properties.Appearance.Font");
            textEditSMTPServer.Properties.Appearance.Options.UseFont = true;
            textEditSMTPServer.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditSMTPServer.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // groupBoxErrors
            // 
            groupBoxErrors.Controls.Add(label8);
            groupBoxErrors.Controls.Add(textEditErrorMaxInDay);
            groupBoxErrors.Controls.Add(label6);
            groupBoxErrors.Controls.Add(label5);
            groupBoxErrors.Controls.Add(textEditErrorCC);
            groupBoxErrors.Controls.Add(textEditErrorTo);
            resources.ApplyResources(groupBoxErrors, "groupBoxErrors");
            groupBoxErrors.Name = "groupBoxErrors";
            groupBoxErrors.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // textEditErrorMaxInDay
            // 
            resources.ApplyResources(textEditErrorMaxInDay, "textEditErrorMaxInDay");
            textEditErrorMaxInDay.Name = "textEditErrorMaxInDay";
            textEditErrorMaxInDay.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditErrorMaxInDay.Properties.Appearance.Font");
            textEditErrorMaxInDay.Properties.Appearance.Options.UseFont = true;
            textEditErrorMaxInDay.Properties.Mask.EditMask = resources.GetString("textEditErrorMaxInDay.Properties.Mask.EditMask");
            textEditErrorMaxInDay.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("textEditErrorMaxInDay.Properties.Mask.MaskType");
            textEditErrorMaxInDay.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditErrorMaxInDay.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // textEditErrorCC
            // 
            resources.ApplyResources(textEditErrorCC, "textEditErrorCC");
            textEditErrorCC.Name = "textEditErrorCC";
            textEditErrorCC.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditErrorCC.Properties.Appearance.Font");
            textEditErrorCC.Properties.Appearance.Options.UseFont = true;
            textEditErrorCC.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditErrorCC.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // textEditErrorTo
            // 
            resources.ApplyResources(textEditErrorTo, "textEditErrorTo");
            textEditErrorTo.Name = "textEditErrorTo";
            textEditErrorTo.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditErrorTo.Properties.Appearance.Font");
            textEditErrorTo.Properties.Appearance.Options.UseFont = true;
            textEditErrorTo.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditErrorTo.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // checkBoxNotifyByHTTP
            // 
            resources.ApplyResources(checkBoxNotifyByHTTP, "checkBoxNotifyByHTTP");
            checkBoxNotifyByHTTP.Name = "checkBoxNotifyByHTTP";
            checkBoxNotifyByHTTP.Properties.Caption = resources.GetString("checkBoxNotifyByHTTP.Properties.Caption");
            checkBoxNotifyByHTTP.CheckedChanged += new System.EventHandler(CheckBoxNotifyByHttpCheckedChanged);
            // 
            // groupBoxHTTP
            // 
            groupBoxHTTP.Controls.Add(textEditCrashURL);
            groupBoxHTTP.Controls.Add(label7);
            resources.ApplyResources(groupBoxHTTP, "groupBoxHTTP");
            groupBoxHTTP.Name = "groupBoxHTTP";
            groupBoxHTTP.TabStop = false;
            // 
            // textEditCrashURL
            // 
            resources.ApplyResources(textEditCrashURL, "textEditCrashURL");
            textEditCrashURL.Name = "textEditCrashURL";
            textEditCrashURL.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditCrashURL.Properties.Appearance.Font");
            textEditCrashURL.Properties.Appearance.Options.UseFont = true;
            textEditCrashURL.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditCrashURL.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // checkBoxNotifyErrorByEMail
            // 
            resources.ApplyResources(checkBoxNotifyErrorByEMail, "checkBoxNotifyErrorByEMail");
            checkBoxNotifyErrorByEMail.Name = "checkBoxNotifyErrorByEMail";
            checkBoxNotifyErrorByEMail.Properties.Caption = resources.GetString("checkBoxNotifyErrorByEMail.Properties.Caption");
            checkBoxNotifyErrorByEMail.CheckedChanged += new System.EventHandler(CheckBoxNotifyErrorByEMailCheckedChanged);
            // 
            // checkBoxNotifyCameraByEmail
            // 
            resources.ApplyResources(checkBoxNotifyCameraByEmail, "checkBoxNotifyCameraByEmail");
            checkBoxNotifyCameraByEmail.Name = "checkBoxNotifyCameraByEmail";
            checkBoxNotifyCameraByEmail.Properties.Caption = resources.GetString("checkBoxNotifyCameraByEmail.Properties.Caption");
            checkBoxNotifyCameraByEmail.CheckedChanged += new System.EventHandler(CheckBoxNotifyCameraByEmailCheckedChanged);
            // 
            // groupBoxCameraEMail
            // 
            groupBoxCameraEMail.Controls.Add(label12);
            groupBoxCameraEMail.Controls.Add(textEditCameraMaxInDay);
            groupBoxCameraEMail.Controls.Add(label9);
            groupBoxCameraEMail.Controls.Add(textEditNotWorkMoreHour);
            groupBoxCameraEMail.Controls.Add(label10);
            groupBoxCameraEMail.Controls.Add(label11);
            groupBoxCameraEMail.Controls.Add(textEditCameraCC);
            groupBoxCameraEMail.Controls.Add(textEditCameraTo);
            resources.ApplyResources(groupBoxCameraEMail, "groupBoxCameraEMail");
            groupBoxCameraEMail.Name = "groupBoxCameraEMail";
            groupBoxCameraEMail.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // textEditCameraMaxInDay
            // 
            resources.ApplyResources(textEditCameraMaxInDay, "textEditCameraMaxInDay");
            textEditCameraMaxInDay.Name = "textEditCameraMaxInDay";
            textEditCameraMaxInDay.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditCameraMaxInDay.Properties.Appearance.Font");
            textEditCameraMaxInDay.Properties.Appearance.Options.UseFont = true;
            textEditCameraMaxInDay.Properties.Mask.EditMask = resources.GetString("textEditCameraMaxInDay.Properties.Mask.EditMask");
            textEditCameraMaxInDay.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("textEditCameraMaxInDay.Properties.Mask.MaskType");
            textEditCameraMaxInDay.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditCameraMaxInDay.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // textEditNotWorkMoreHour
            // 
            resources.ApplyResources(textEditNotWorkMoreHour, "textEditNotWorkMoreHour");
            textEditNotWorkMoreHour.Name = "textEditNotWorkMoreHour";
            textEditNotWorkMoreHour.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditNotWorkMoreHour.Properties.Appearance.Font");
            textEditNotWorkMoreHour.Properties.Appearance.Options.UseFont = true;
            textEditNotWorkMoreHour.Properties.Mask.EditMask = resources.GetString("textEditNotWorkMoreHour.Properties.Mask.EditMask");
            textEditNotWorkMoreHour.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType)resources.GetObject("textEditNotWorkMoreHour.Properties.Mask.MaskType");
            textEditNotWorkMoreHour.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditNotWorkMoreHour.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // textEditCameraCC
            // 
            resources.ApplyResources(textEditCameraCC, "textEditCameraCC");
            textEditCameraCC.Name = "textEditCameraCC";
            textEditCameraCC.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditCameraCC.Properties.Appearance.Font");
            textEditCameraCC.Properties.Appearance.Options.UseFont = true;
            textEditCameraCC.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditCameraCC.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // textEditCameraTo
            // 
            resources.ApplyResources(textEditCameraTo, "textEditCameraTo");
            textEditCameraTo.Name = "textEditCameraTo";
            textEditCameraTo.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditCameraTo.Properties.Appearance.Font");
            textEditCameraTo.Properties.Appearance.Options.UseFont = true;
            textEditCameraTo.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditCameraTo.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // textEditRestartTo
            // 
            resources.ApplyResources(textEditRestartTo, "textEditRestartTo");
            textEditRestartTo.Name = "textEditRestartTo";
            textEditRestartTo.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("textEditRestartTo.Properties.Appearance.Font");
            textEditRestartTo.Properties.Appearance.Options.UseFont = true;
            textEditRestartTo.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("textEditRestartTo.Properties.Mask.UseMaskAsDisplayFormat");
            // 
            // buttonTestEmailError
            // 
            resources.ApplyResources(buttonTestEmailError, "buttonTestEmailError");
            buttonTestEmailError.Name = "buttonTestEmailError";
            buttonTestEmailError.Click += new System.EventHandler(ButtonTestEmailErrorClick);
            // 
            // buttonTestEmailNoConnection
            // 
            resources.ApplyResources(buttonTestEmailNoConnection, "buttonTestEmailNoConnection");
            buttonTestEmailNoConnection.Name = "buttonTestEmailNoConnection";
            buttonTestEmailNoConnection.Click += new System.EventHandler(ButtonTestEmailNoConnectionClick);
            // 
            // NotificationControl
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("NotificationControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(buttonTestEmailNoConnection);
            Controls.Add(buttonTestEmailError);
            Controls.Add(textEditRestartTo);
            Controls.Add(groupBoxCameraEMail);
            Controls.Add(checkBoxNotifyCameraByEmail);
            Controls.Add(checkBoxNotifyErrorByEMail);
            Controls.Add(groupBoxHTTP);
            Controls.Add(checkBoxNotifyByHTTP);
            Controls.Add(groupBoxErrors);
            Controls.Add(groupBoxSMTPServer);
            Name = "NotificationControl";
            groupBoxSMTPServer.ResumeLayout(false);
            groupBoxSMTPServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditEmailFrom.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxSMTPAuth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPLogin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditEMailSubject.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditSMTPServer.Properties).EndInit();
            groupBoxErrors.ResumeLayout(false);
            groupBoxErrors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditErrorMaxInDay.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditErrorCC.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditErrorTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxNotifyByHTTP.Properties).EndInit();
            groupBoxHTTP.ResumeLayout(false);
            groupBoxHTTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditCrashURL.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxNotifyErrorByEMail.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkBoxNotifyCameraByEmail.Properties).EndInit();
            groupBoxCameraEMail.ResumeLayout(false);
            groupBoxCameraEMail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)textEditCameraMaxInDay.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditNotWorkMoreHour.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditCameraCC.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditCameraTo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textEditRestartTo.Properties).EndInit();
            ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxSMTPServer;
        private DevExpress.XtraEditors.TextEdit textEditEMailSubject;
        private DevExpress.XtraEditors.TextEdit textEditSMTPServer;
        private DevExpress.XtraEditors.TextEdit textEditSMTPPassword;
        private DevExpress.XtraEditors.TextEdit textEditSMTPLogin;
        private DevExpress.XtraEditors.CheckEdit checkBoxSMTPAuth;
        private System.Windows.Forms.GroupBox groupBoxErrors;
        private DevExpress.XtraEditors.TextEdit textEditErrorCC;
        private DevExpress.XtraEditors.TextEdit textEditErrorTo;
        private DevExpress.XtraEditors.CheckEdit checkBoxNotifyByHTTP;
        private System.Windows.Forms.GroupBox groupBoxHTTP;
        private DevExpress.XtraEditors.TextEdit textEditCrashURL;
        private DevExpress.XtraEditors.CheckEdit checkBoxNotifyErrorByEMail;
        private DevExpress.XtraEditors.CheckEdit checkBoxNotifyCameraByEmail;
        private DevExpress.XtraEditors.TextEdit textEditErrorMaxInDay;
        private System.Windows.Forms.GroupBox groupBoxCameraEMail;
        private DevExpress.XtraEditors.TextEdit textEditNotWorkMoreHour;
        private DevExpress.XtraEditors.TextEdit textEditCameraCC;
        private DevExpress.XtraEditors.TextEdit textEditCameraTo;
        private DevExpress.XtraEditors.TextEdit textEditCameraMaxInDay;
        private DevExpress.XtraEditors.TextEdit textEditSMTPPort;
        private DevExpress.XtraEditors.TextEdit textEditEmailFrom;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.LabelControl label10;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.LabelControl label12;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.TextEdit textEditRestartTo;
        private DevExpress.XtraEditors.SimpleButton buttonTestEmailError;
        private DevExpress.XtraEditors.SimpleButton buttonTestEmailNoConnection;
    }
}
