namespace Brilara.DDNS.Configurator
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.srvService = new System.ServiceProcess.ServiceController();
            this.hintContainer = new System.Windows.Forms.ToolTip(this.components);
            this.txtId = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtHosts = new System.Windows.Forms.TextBox();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.chkLogErrors = new System.Windows.Forms.CheckBox();
            this.chkForce = new System.Windows.Forms.CheckBox();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.chkMailErrors = new System.Windows.Forms.CheckBox();
            this.txtSMTP = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtSmtpId = new System.Windows.Forms.TextBox();
            this.txtSmtpPassword = new System.Windows.Forms.TextBox();
            this.txtMailTo = new System.Windows.Forms.TextBox();
            this.txtFromName = new System.Windows.Forms.TextBox();
            this.txtFromAddress = new System.Windows.Forms.TextBox();
            this.txtDetect = new System.Windows.Forms.TextBox();
            this.txtTimeOut = new System.Windows.Forms.TextBox();
            this.lblId = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblHosts = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblSMTP = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblMailId = new System.Windows.Forms.Label();
            this.lblSmtpPassword = new System.Windows.Forms.Label();
            this.lblMailTo = new System.Windows.Forms.Label();
            this.lblMailFromName = new System.Windows.Forms.Label();
            this.lblFromAddress = new System.Windows.Forms.Label();
            this.lblDetect = new System.Windows.Forms.Label();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Location = new System.Drawing.Point(12, 9);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(304, 13);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "This utility will configure your BrilaraDDNS  ©2009 Jane Doe";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(12, 30);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(124, 13);
            this.lblServer.TabIndex = 2;
            this.lblServer.Text = "Server (do NOT change)";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(15, 45);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(565, 20);
            this.txtServer.TabIndex = 3;
            this.hintContainer.SetToolTip(this.txtServer, "The string used by the server. You should NOT change this unless you know what yo" +
                    "u are doing!!!!");
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(14, 86);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(241, 20);
            this.txtId.TabIndex = 5;
            this.hintContainer.SetToolTip(this.txtId, "Your user name");
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(338, 86);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(241, 20);
            this.txtPassword.TabIndex = 7;
            this.hintContainer.SetToolTip(this.txtPassword, "Your password. Warning! Your password will be stored unencrypted!");
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // txtHosts
            // 
            this.txtHosts.Location = new System.Drawing.Point(14, 127);
            this.txtHosts.Name = "txtHosts";
            this.txtHosts.Size = new System.Drawing.Size(565, 20);
            this.txtHosts.TabIndex = 9;
            this.hintContainer.SetToolTip(this.txtHosts, "The hosts to update. If several hosts need to be update, separate them with comma" +
                    "s");
            // 
            // chkLog
            // 
            this.chkLog.AutoSize = true;
            this.chkLog.Location = new System.Drawing.Point(13, 153);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(44, 17);
            this.chkLog.TabIndex = 10;
            this.chkLog.Text = "Log";
            this.hintContainer.SetToolTip(this.chkLog, "Log all events");
            this.chkLog.UseVisualStyleBackColor = true;
            this.chkLog.CheckedChanged += new System.EventHandler(this.chkLog_CheckedChanged);
            // 
            // chkLogErrors
            // 
            this.chkLogErrors.AutoSize = true;
            this.chkLogErrors.Location = new System.Drawing.Point(199, 153);
            this.chkLogErrors.Name = "chkLogErrors";
            this.chkLogErrors.Size = new System.Drawing.Size(95, 17);
            this.chkLogErrors.TabIndex = 11;
            this.chkLogErrors.Text = "Log errors only";
            this.hintContainer.SetToolTip(this.chkLogErrors, "Log only the errors");
            this.chkLogErrors.UseVisualStyleBackColor = true;
            // 
            // chkForce
            // 
            this.chkForce.AutoSize = true;
            this.chkForce.Location = new System.Drawing.Point(407, 153);
            this.chkForce.Name = "chkForce";
            this.chkForce.Size = new System.Drawing.Size(89, 17);
            this.chkForce.TabIndex = 12;
            this.chkForce.Text = "Force update";
            this.hintContainer.SetToolTip(this.chkForce, "If checked, your domain address will be updated even if no changes of the IP are " +
                    "discovered");
            this.chkForce.UseVisualStyleBackColor = true;
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(12, 199);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(100, 20);
            this.txtInterval.TabIndex = 13;
            this.hintContainer.SetToolTip(this.txtInterval, "Interval in seconds between 2 checking operations");
            // 
            // chkMail
            // 
            this.chkMail.AutoSize = true;
            this.chkMail.Location = new System.Drawing.Point(199, 199);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(45, 17);
            this.chkMail.TabIndex = 14;
            this.chkMail.Text = "Mail";
            this.hintContainer.SetToolTip(this.chkMail, "If checked, all events will be mailed");
            this.chkMail.UseVisualStyleBackColor = true;
            this.chkMail.CheckedChanged += new System.EventHandler(this.chkMail_CheckedChanged);
            // 
            // chkMailErrors
            // 
            this.chkMailErrors.AutoSize = true;
            this.chkMailErrors.Location = new System.Drawing.Point(407, 199);
            this.chkMailErrors.Name = "chkMailErrors";
            this.chkMailErrors.Size = new System.Drawing.Size(96, 17);
            this.chkMailErrors.TabIndex = 15;
            this.chkMailErrors.Text = "Mail errors only";
            this.hintContainer.SetToolTip(this.chkMailErrors, "Mail only operations which contain errors");
            this.chkMailErrors.UseVisualStyleBackColor = true;
            // 
            // txtSMTP
            // 
            this.txtSMTP.Location = new System.Drawing.Point(12, 245);
            this.txtSMTP.Name = "txtSMTP";
            this.txtSMTP.Size = new System.Drawing.Size(314, 20);
            this.txtSMTP.TabIndex = 18;
            this.hintContainer.SetToolTip(this.txtSMTP, "The SMTP server used to mail the events");
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(341, 245);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(100, 20);
            this.txtPort.TabIndex = 20;
            this.hintContainer.SetToolTip(this.txtPort, "The port used by the SMTP server");
            // 
            // txtSmtpId
            // 
            this.txtSmtpId.Location = new System.Drawing.Point(12, 289);
            this.txtSmtpId.Name = "txtSmtpId";
            this.txtSmtpId.Size = new System.Drawing.Size(244, 20);
            this.txtSmtpId.TabIndex = 22;
            this.hintContainer.SetToolTip(this.txtSmtpId, "User name to connect to the SMTP server, if needed");
            // 
            // txtSmtpPassword
            // 
            this.txtSmtpPassword.Location = new System.Drawing.Point(341, 289);
            this.txtSmtpPassword.Name = "txtSmtpPassword";
            this.txtSmtpPassword.PasswordChar = '*';
            this.txtSmtpPassword.Size = new System.Drawing.Size(238, 20);
            this.txtSmtpPassword.TabIndex = 24;
            this.hintContainer.SetToolTip(this.txtSmtpPassword, "Password to connect to the SMTP server, if needed");
            this.txtSmtpPassword.UseSystemPasswordChar = true;
            // 
            // txtMailTo
            // 
            this.txtMailTo.Location = new System.Drawing.Point(14, 333);
            this.txtMailTo.Name = "txtMailTo";
            this.txtMailTo.Size = new System.Drawing.Size(566, 20);
            this.txtMailTo.TabIndex = 26;
            this.hintContainer.SetToolTip(this.txtMailTo, "The mail address to send the letters to. If several addresses are used, separate" +
                    " them with commas.");
            // 
            // txtFromName
            // 
            this.txtFromName.Location = new System.Drawing.Point(12, 377);
            this.txtFromName.Name = "txtFromName";
            this.txtFromName.Size = new System.Drawing.Size(244, 20);
            this.txtFromName.TabIndex = 28;
            this.hintContainer.SetToolTip(this.txtFromName, "The name to use in the From field of the letter");
            // 
            // txtFromAddress
            // 
            this.txtFromAddress.Location = new System.Drawing.Point(341, 377);
            this.txtFromAddress.Name = "txtFromAddress";
            this.txtFromAddress.Size = new System.Drawing.Size(238, 20);
            this.txtFromAddress.TabIndex = 30;
            this.hintContainer.SetToolTip(this.txtFromAddress, "The address that will be used in the From field of the letter");
            // 
            // txtDetect
            // 
            this.txtDetect.Location = new System.Drawing.Point(14, 418);
            this.txtDetect.Name = "txtDetect";
            this.txtDetect.Size = new System.Drawing.Size(435, 20);
            this.txtDetect.TabIndex = 32;
            this.hintContainer.SetToolTip(this.txtDetect, "URL used to detect your (or the router\'s) IP. Do NOT change this unless you know " +
                    "what you are doing");
            // 
            // txtTimeOut
            // 
            this.txtTimeOut.Location = new System.Drawing.Point(474, 418);
            this.txtTimeOut.Name = "txtTimeOut";
            this.txtTimeOut.Size = new System.Drawing.Size(100, 20);
            this.txtTimeOut.TabIndex = 34;
            this.hintContainer.SetToolTip(this.txtTimeOut, "Timeout in seconds for ALL operations");
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(12, 70);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(58, 13);
            this.lblId.TabIndex = 4;
            this.lblId.Text = "User name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(338, 70);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Password";
            // 
            // lblHosts
            // 
            this.lblHosts.AutoSize = true;
            this.lblHosts.Location = new System.Drawing.Point(12, 111);
            this.lblHosts.Name = "lblHosts";
            this.lblHosts.Size = new System.Drawing.Size(34, 13);
            this.lblHosts.TabIndex = 8;
            this.lblHosts.Text = "Hosts";
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(9, 183);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(138, 13);
            this.lblInterval.TabIndex = 13;
            this.lblInterval.Text = "Checking interval (seconds)";
            // 
            // lblSMTP
            // 
            this.lblSMTP.AutoSize = true;
            this.lblSMTP.Location = new System.Drawing.Point(10, 229);
            this.lblSMTP.Name = "lblSMTP";
            this.lblSMTP.Size = new System.Drawing.Size(71, 13);
            this.lblSMTP.TabIndex = 17;
            this.lblSMTP.Text = "SMTP Server";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(338, 229);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 19;
            this.lblPort.Text = "Port";
            // 
            // lblMailId
            // 
            this.lblMailId.AutoSize = true;
            this.lblMailId.Location = new System.Drawing.Point(9, 273);
            this.lblMailId.Name = "lblMailId";
            this.lblMailId.Size = new System.Drawing.Size(49, 13);
            this.lblMailId.TabIndex = 21;
            this.lblMailId.Text = "SMTP Id";
            // 
            // lblSmtpPassword
            // 
            this.lblSmtpPassword.AutoSize = true;
            this.lblSmtpPassword.Location = new System.Drawing.Point(338, 273);
            this.lblSmtpPassword.Name = "lblSmtpPassword";
            this.lblSmtpPassword.Size = new System.Drawing.Size(86, 13);
            this.lblSmtpPassword.TabIndex = 23;
            this.lblSmtpPassword.Text = "SMTP Password";
            // 
            // lblMailTo
            // 
            this.lblMailTo.AutoSize = true;
            this.lblMailTo.Location = new System.Drawing.Point(12, 317);
            this.lblMailTo.Name = "lblMailTo";
            this.lblMailTo.Size = new System.Drawing.Size(41, 13);
            this.lblMailTo.TabIndex = 25;
            this.lblMailTo.Text = "Mail to:";
            // 
            // lblMailFromName
            // 
            this.lblMailFromName.AutoSize = true;
            this.lblMailFromName.Location = new System.Drawing.Point(12, 361);
            this.lblMailFromName.Name = "lblMailFromName";
            this.lblMailFromName.Size = new System.Drawing.Size(67, 13);
            this.lblMailFromName.TabIndex = 27;
            this.lblMailFromName.Text = "From (Name)";
            // 
            // lblFromAddress
            // 
            this.lblFromAddress.AutoSize = true;
            this.lblFromAddress.Location = new System.Drawing.Point(338, 361);
            this.lblFromAddress.Name = "lblFromAddress";
            this.lblFromAddress.Size = new System.Drawing.Size(77, 13);
            this.lblFromAddress.TabIndex = 29;
            this.lblFromAddress.Text = "From (Address)";
            // 
            // lblDetect
            // 
            this.lblDetect.AutoSize = true;
            this.lblDetect.Location = new System.Drawing.Point(11, 402);
            this.lblDetect.Name = "lblDetect";
            this.lblDetect.Size = new System.Drawing.Size(295, 13);
            this.lblDetect.TabIndex = 31;
            this.lblDetect.Text = "URL used to detect your (or the router\'s) IP (do NOT change)";
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.AutoSize = true;
            this.lblTimeOut.Location = new System.Drawing.Point(471, 402);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(97, 13);
            this.lblTimeOut.TabIndex = 33;
            this.lblTimeOut.Text = "Time out (seconds)";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(112, 446);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(182, 23);
            this.btnOK.TabIndex = 35;
            this.btnOK.Text = "&OK and Restart the service";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(374, 446);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 477);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(80, 13);
            this.lblStatus.TabIndex = 37;
            this.lblStatus.Text = "Service status: ";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 498);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTimeOut);
            this.Controls.Add(this.lblTimeOut);
            this.Controls.Add(this.txtDetect);
            this.Controls.Add(this.lblDetect);
            this.Controls.Add(this.txtFromAddress);
            this.Controls.Add(this.lblFromAddress);
            this.Controls.Add(this.txtFromName);
            this.Controls.Add(this.lblMailFromName);
            this.Controls.Add(this.txtMailTo);
            this.Controls.Add(this.lblMailTo);
            this.Controls.Add(this.txtSmtpPassword);
            this.Controls.Add(this.lblSmtpPassword);
            this.Controls.Add(this.txtSmtpId);
            this.Controls.Add(this.lblMailId);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtSMTP);
            this.Controls.Add(this.lblSMTP);
            this.Controls.Add(this.chkMailErrors);
            this.Controls.Add(this.chkMail);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.chkForce);
            this.Controls.Add(this.chkLogErrors);
            this.Controls.Add(this.chkLog);
            this.Controls.Add(this.txtHosts);
            this.Controls.Add(this.lblHosts);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtId);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.lblWelcome);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MelveFen Configurator";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.ToolTip hintContainer;
        private System.ServiceProcess.ServiceController srvService;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblHosts;
        private System.Windows.Forms.TextBox txtHosts;
        private System.Windows.Forms.CheckBox chkLog;
        private System.Windows.Forms.CheckBox chkLogErrors;
        private System.Windows.Forms.CheckBox chkForce;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.CheckBox chkMail;
        private System.Windows.Forms.CheckBox chkMailErrors;
        private System.Windows.Forms.Label lblSMTP;
        private System.Windows.Forms.TextBox txtSMTP;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblMailId;
        private System.Windows.Forms.TextBox txtSmtpId;
        private System.Windows.Forms.Label lblSmtpPassword;
        private System.Windows.Forms.TextBox txtSmtpPassword;
        private System.Windows.Forms.Label lblMailTo;
        private System.Windows.Forms.TextBox txtMailTo;
        private System.Windows.Forms.Label lblMailFromName;
        private System.Windows.Forms.TextBox txtFromName;
        private System.Windows.Forms.Label lblFromAddress;
        private System.Windows.Forms.TextBox txtFromAddress;
        private System.Windows.Forms.Label lblDetect;
        private System.Windows.Forms.TextBox txtDetect;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.TextBox txtTimeOut;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblStatus;
    }
}
