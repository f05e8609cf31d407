/*
 * Loads the XML settings file that sits beside the running executable into the form's controls,
 * lets the user edit them, validates them, writes them back into the same XML nodes and then
 * restarts a Windows service, showing its status in a label. The fileName and srvService fields
 * are shared state: frmMain_Load sets the path and the service name before anything reads or
 * writes the file or asks for the status. Pressing OK runs checkSettings, then saveFile, then
 * restartService, and then closes the form. Each setting is one XML node located by key, and its
 * value lives in a single attribute.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Xml;

namespace Brilara.DDNS.Configurator
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Full path of the settings file, set in frmMain_Load; loadSettings and saveFile both
        /// depend on it, so neither can run before the form's Load event.
        /// </summary>
        string fileName;

        public frmMain()
        {
            // Creates the controls and wires the Load, CheckedChanged and Click handlers that
            // drive the rest of this class.
            InitializeComponent();
        }

        /// <summary>
        /// The order is required: the path must exist before loadSettings, and checkUI runs after
        /// loading so enabled states match the loaded checkboxes. If the file is missing or
        /// malformed, doc.Load throws and the later steps in this handler do not run.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Uses the folder of the executing assembly rather than the current working directory,
            // so the file is found wherever the program is started from.
            fileName = System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly ().Location);
            fileName = System.IO.Path.Combine(fileName, cdConst.sConfigName);
            loadSettings();
            checkUI();
            prepareSrv();
        }

        private void prepareSrv()
        {
            // The ServiceController needs its name before Status can be read; showStatus relies on
            // this.
            srvService.ServiceName = cdConst.sServiceName;
            showStatus();
        }

        private void showStatus()
        {
            // Reading Status throws if the service cannot be found or queried; the exception
            // message is shown instead, so the form still opens.
            try
            {
                // The status enum name, for example "Running" or "Stopped", fills the single
                // placeholder in cdConst.sStatusString.
                lblStatus.Text = String.Format(cdConst.sStatusString, srvService.Status.ToString());
            }
            catch (Exception ee)
            {
                lblStatus.Text = ee.Message;
            }
        }

        private void loadSettings()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(fileName);
            // Each setting is found by formatting cdConst.sXml with a key to build an XPath query.
            // A missing node leaves the control at its designer default, which is empty text or
            // unchecked.
            XmlNode n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sServer));
            if (n != null)
                txtServer.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sId));
            if (n != null)
                txtId.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sPassword));
            if (n != null)
                txtPassword.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sHosts));
            if (n != null)
                txtHosts.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sLog));
            if (n != null)
            {
                // Log falls back to true only when the node exists but its value does not parse.
                // Convert.ToBoolean accepts "True" or "false" in any case, while a value such as
                // "yes" throws a FormatException and lands in the catch.
                bool b = true;
                try
                {
                    b = Convert.ToBoolean(n.Attributes[cdConst.sValue].Value);
                }
                catch
                {
                    b = true;
                }
                chkLog.Checked = b;
            }

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sLogErrorsOnly));
            if (n != null)
            {
                // Log-errors-only, Force and Mail fall back to false on an unparsable value.
                bool b = false;
                try
                {
                    b = Convert.ToBoolean(n.Attributes[cdConst.sValue].Value);
                }
                catch
                {
                    b = false;
                }
                chkLogErrors.Checked = b;
            }

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sForce));
            if (n != null)
            {
                bool b = false;
                try
                {
                    b = Convert.ToBoolean(n.Attributes[cdConst.sValue].Value);
                }
                catch
                {
                    b = false;
                }
                chkForce.Checked = b;
            }

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMail));
            if (n != null)
            {
                bool b = false;
                try
                {
                    b = Convert.ToBoolean(n.Attributes[cdConst.sValue].Value);
                }
                catch
                {
                    b = false;
                }
                chkMail.Checked = b;
            }

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailErrorsOnly));
            if (n != null)
            {
                // Mail-errors-only falls back to true, as Log does.
                bool b = true;
                try
                {
                    b = Convert.ToBoolean(n.Attributes[cdConst.sValue].Value);
                }
                catch
                {
                    b = true;
                }
                chkMailErrors.Checked = b;
            }

            // Numeric settings are loaded as raw text; they are only checked as integers in
            // checkSettings.
            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sInterval));
            if (n != null)
                txtInterval.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sSmtp));
            if (n != null)
                txtSMTP.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sPort));
            if (n != null)
                txtPort.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailId));
            if (n != null)
                txtSmtpId.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailPassword));
            if (n != null)
                txtSmtpPassword.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailTo));
            if (n != null)
                txtMailTo.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailName));
            if (n != null)
                txtFromName.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailFrom));
            if (n != null)
                txtFromAddress.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sDetectIP));
            if (n != null)
                txtDetect.Text = n.Attributes[cdConst.sValue].Value;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sTimeOut));
            if (n != null)
                txtTimeOut.Text = n.Attributes[cdConst.sValue].Value;
        }

        /// <summary>
        /// The errors-only boxes apply only when their parent option is on, and the mail fields
        /// only when Mail is on. Disabling a box keeps its text, and saveFile still writes it.
        /// </summary>
        private void checkUI()
        {
            chkLogErrors.Enabled = chkLog.Checked;
            chkMailErrors.Enabled = chkMail.Checked;
            txtSMTP.Enabled = chkMail.Checked;
            txtSmtpId.Enabled = chkMail.Checked;
            txtSmtpPassword.Enabled = chkMail.Checked;
            txtPort.Enabled = chkMail.Checked;
            txtMailTo.Enabled = chkMail.Checked;
            txtFromName.Enabled = chkMail.Checked;
            txtFromAddress.Enabled = chkMail.Checked;
        }

        private void chkLog_CheckedChanged(object sender, EventArgs e)
        {
            // Runs again on every change, including changes made by loadSettings, so the enabled
            // states stay in step.
            checkUI();
        }

        private void chkMail_CheckedChanged(object sender, EventArgs e)
        {
            checkUI();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; any edits are discarded and the service is left untouched.
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is saved or restarted unless every check passes. The file is written before
            // the restart, and the form closes whether or not the restart succeeds, because
            // restartService catches its own errors.
            if (checkSettings())
            {
                saveFile();
                restartService();
                this.Close();
            }
        }

        private void restartService()
        {
            try
            {
                // Any state other than Stopped, such as Running or Paused, leads to a Stop first.
                // The wait for Stopped has no time limit, while the wait for Running gives up
                // after 30 seconds, throws, and its message is shown.
                if (srvService.Status != ServiceControllerStatus.Stopped)
                {
                    srvService.Stop();
                    srvService.WaitForStatus(ServiceControllerStatus.Stopped);
                    showStatus();
                }
                srvService.Start();
                srvService.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                showStatus();
            }
            catch (Exception ee)
            {
                lblStatus.Text = ee.Message;
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows a message, focuses the field
        /// and returns false. A failed numeric field is also reset to its cdConst default. For
        /// example, an interval of "60" passes, while "1.5" or an empty box throws in
        /// Convert.ToInt32 and is reset.
        /// </summary>
        private bool checkSettings()
        {
            if (String.IsNullOrEmpty(txtServer.Text.Trim()))
            {
                MessageBox.Show("The server string cannot be empty");
                txtServer.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtHosts.Text.Trim()))
            {
                MessageBox.Show("You must enter at least one host to update");
                txtHosts.Focus();
                return false;
            }
            try
            {
                // The parsed value is discarded; this only confirms that the text fits in an
                // Int32, so zero and negative values pass.
                Convert.ToInt32(txtInterval.Text);
            }
            catch
            {
                MessageBox.Show("The interval must be an integer");
                txtInterval.Text = cdConst.defInterval.ToString();
                txtInterval.Focus();
                return false;
            }
            // The mail fields are required only when Mail is checked; the SMTP user name and
            // password are never required.
            if (chkMail.Checked)
            {
            if (String.IsNullOrEmpty(txtSMTP.Text.Trim()))
            {
                MessageBox.Show("You need to enter a SMTP server to use the mail function");
                txtSMTP.Focus();
                return false;
            }
            try
            {
                Convert.ToInt32(txtPort.Text);
            }
            catch
            {
                MessageBox.Show("The port must be an integer. The default port is 25");
                txtPort.Text = cdConst.defPort.ToString();
                txtPort.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtMailTo.Text.Trim()))
            {
                MessageBox.Show("You need to enter at least one destination address");
                txtMailTo.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtFromName.Text.Trim()))
            {
                MessageBox.Show("You need to enter a name for the From field");
                txtFromName.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtFromAddress.Text.Trim()))
            {
                MessageBox.Show("You need to enter an address for the From field");
                txtFromAddress.Focus();
                return false;
            }
            }
            // The detection URL and the timeout are always required, whatever the mail and log
            // settings are.
            if (String.IsNullOrEmpty(txtDetect.Text.Trim()))
            {
                MessageBox.Show("You need to enter an URL for IP detection");
                txtDetect.Focus();
                return false;
            }
            try
            {
                Convert.ToInt32(txtTimeOut.Text);
            }
            catch
            {
                MessageBox.Show("The timeout must be an integer");
                txtTimeOut.Text = cdConst.defTimeOut.ToString();
                txtTimeOut.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the file from disk and changes only the nodes that already exist; a setting
        /// whose node is absent is not added. Text is written exactly as typed, untrimmed, even
        /// though the checks trimmed it.
        /// </summary>
        private void saveFile()
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlNode n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sServer));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtServer.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sId));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtId.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sPassword));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtPassword.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sHosts));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtHosts.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sLog));
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in loadSettings
            // reads back.
            if (n != null)
                n.Attributes[cdConst.sValue].Value = chkLog.Checked.ToString();

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sLogErrorsOnly));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = chkLogErrors.Checked.ToString();

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sForce));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = chkForce.Checked.ToString();

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMail));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = chkMail.Checked.ToString();

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailErrorsOnly));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = chkMailErrors.Checked.ToString();

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sInterval));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtInterval.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sSmtp));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtSMTP.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sPort));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtPort.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailId));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtSmtpId.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailPassword));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtSmtpPassword.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailTo));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtMailTo.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailName));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtFromName.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sMailFrom));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtFromAddress.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sDetectIP));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtDetect.Text;

            n = doc.SelectSingleNode(String.Format(cdConst.sXml, cdConst.sTimeOut));
            if (n != null)
                n.Attributes[cdConst.sValue].Value = txtTimeOut.Text;

            // Overwrites the file at fileName with the whole document, so any nodes this form does
            // not edit are kept.
            doc.Save(fileName);
            // restartService, called next, replaces this text with the service status or an error
            // message.
            lblStatus.Text = "Settings saved";
        }
    }
}
