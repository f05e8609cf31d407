/*
 * Drives the configurator window in-process against its settings file. Each test saves the test
 * App.config, with some values changed, beside the configurator's assembly and opens a new window.
 * It then compares the controls with the saved XML through the fields table, which pairs each
 * setting key with the control that shows it.
 */
extern alias configurator;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Brilara.DDNS;
using Xunit;
using frmMain = configurator::Brilara.DDNS.Configurator.frmMain;

namespace Brilara.Tests
{
    public class ConfiguratorTests
    {
        /// <summary>
        /// Each setting's key with the field that shows it.
        /// </summary>
        static string[,] fields = {
            { cdConst.sServer, "txtServer" }, { cdConst.sId, "txtId" }, { cdConst.sPassword, "txtPassword" },
            { cdConst.sHosts, "txtHosts" }, { cdConst.sLog, "chkLog" }, { cdConst.sLogErrorsOnly, "chkLogErrors" },
            { cdConst.sForce, "chkForce" }, { cdConst.sInterval, "txtInterval" }, { cdConst.sMail, "chkMail" },
            { cdConst.sMailErrorsOnly, "chkMailErrors" }, { cdConst.sSmtp, "txtSMTP" }, { cdConst.sPort, "txtPort" },
            { cdConst.sMailId, "txtSmtpId" }, { cdConst.sMailPassword, "txtSmtpPassword" }, { cdConst.sMailTo, "txtMailTo" },
            { cdConst.sMailName, "txtFromName" }, { cdConst.sMailFrom, "txtFromAddress" },
            { cdConst.sDetectIP, "txtDetect" }, { cdConst.sTimeOut, "txtTimeOut" } };

        /// <summary>
        /// The configurator's settings file, named by cdConst.sConfigName, in the folder of its
        /// assembly; every test overwrites it.
        /// </summary>
        string settingsFile = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), cdConst.sConfigName);

        /// <summary>
        /// Opens the window on the test App.config's settings with the given pairs of key and value changed.
        /// </summary>
        frmMain open(params string[] settings)
        {
            Servers.WriteSettings(settingsFile, settings);
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

        static string shown(Form form, string field)
        {
            // Names are looked up among the form's direct children only; a name not found there
            // gives null and a NullReferenceException below.
            Control control = form.Controls[field];
            // Check boxes compare as True or False, as bool.ToString writes them, which matches
            // the saved values.
            return control is CheckBox ? ((CheckBox)control).Checked.ToString() : control.Text;
        }

        string saved(string key)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(settingsFile);
            // cdConst.sXml takes the key and selects that setting's node; a missing key throws a
            // NullReferenceException here.
            return doc.SelectSingleNode(string.Format(cdConst.sXml, key)).Attributes[cdConst.sValue].Value;
        }

        [Fact]
        public void OpenShowsEverySettingAndTheServiceStatus()
        {
            frmMain form = open(cdConst.sMail, "True", cdConst.sMailId, "smtpuser");
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                // All 19 pairs must show exactly the saved text, including the two changed mail
                // values.
                Assert.Equal(saved(fields[i, 0]), shown(form, fields[i, 1]));
            }
            Assert.StartsWith("Service status: ", form.Controls["lblStatus"].Text);
            form.Close();
        }

        [Fact]
        public void BadBooleansFallBackToTheirDefaults()
        {
            // yes is no boolean, so each box shows its default: logging on, errors-only logging
            // off, errors-only mail on.
            frmMain form = open(cdConst.sLog, "yes", cdConst.sLogErrorsOnly, "yes", cdConst.sMailErrorsOnly, "yes");
            Assert.Equal("True", shown(form, "chkLog"));
            Assert.Equal("False", shown(form, "chkLogErrors"));
            Assert.Equal("True", shown(form, "chkMailErrors"));
            form.Close();
        }

        [Fact]
        public void LogAndMailEnableTheirFields()
        {
            frmMain form = open();
            ((CheckBox)form.Controls["chkMail"]).Checked = true;
            ((CheckBox)form.Controls["chkLog"]).Checked = false;
            Assert.False(form.Controls["chkLogErrors"].Enabled);
            // Each mail field must be enabled with mail on and disabled once mail is turned off;
            // mail is turned back on before the next field.
            foreach (string field in new string[] { "chkMailErrors", "txtSMTP", "txtPort", "txtSmtpId", "txtSmtpPassword", "txtMailTo", "txtFromName", "txtFromAddress" })
            {
                Assert.True(form.Controls[field].Enabled);
                ((CheckBox)form.Controls["chkMail"]).Checked = false;
                Assert.False(form.Controls[field].Enabled);
                ((CheckBox)form.Controls["chkMail"]).Checked = true;
            }
            form.Close();
        }

        [Fact]
        public void OkSavesEveryFieldAndCloses()
        {
            frmMain form = open();
            string[] edited = new string[fields.GetLength(0)];
            for (int i = 0; i < edited.Length; i++)
            {
                Control control = form.Controls[fields[i, 1]];
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = !((CheckBox)control).Checked;
                }
                else
                {
                    // Text fields get their 1-based row, so txtServer becomes 1 and txtTimeOut 19,
                    // and no two text fields share a value.
                    control.Text = (i + 1).ToString();
                }
                edited[i] = shown(form, fields[i, 1]);
            }
            ((Button)form.Controls["btnOK"]).PerformClick();
            for (int i = 0; i < edited.Length; i++)
            {
                Assert.Equal(edited[i], saved(fields[i, 0]));
            }
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void OkGivesUpWhenTheServiceFailsToStart()
        {
            frmMain form = open();
            Control status = form.Controls["lblStatus"];
            string lockFile = "/tmp/" + cdConst.sServiceName + ".lock";
            string folder = Path.GetDirectoryName(settingsFile);
            foreach (string file in new string[] { "Brilara.DDNS.Service.exe", "Brilara.Common.dll" })
            {
                // The service binaries go into the configurator's folder, overwriting earlier
                // copies, so the service reads the same settings file.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file), true);
            }
            // This lock file is the one the ServiceController stub reads, so the window sees this
            // service; --no-daemon keeps mono-service in the foreground.
            ProcessStartInfo info = new ProcessStartInfo("mono-service", "--no-daemon -l:" + lockFile + " -d:" + folder + " Brilara.DDNS.Service.exe");
            info.UseShellExecute = false;
            Process.Start(info);
            // Waits up to about 30 s for the service to write its pid.
            Assert.True(Servers.WaitFor(() => File.Exists(lockFile)));
            // After 60 s the lock file names this process, a running service, which ends a wait without time out.
            using (new System.Threading.Timer(state => File.WriteAllText(lockFile, Process.GetCurrentProcess().Id.ToString()), null, 60000, Timeout.Infinite))
            {
                // A negative interval is saved, and the service restarted with it is expected to
                // fail to start.
                form.Controls["txtInterval"].Text = "-5";
                ((Button)form.Controls["btnOK"]).PerformClick();
            }
            // The lock file may by now name this test process, so it is removed before later tests
            // read it.
            File.Delete(lockFile);
            // The label shows the message of the TimeoutException thrown by a wait with a time
            // out.
            Assert.Equal("Time out has expired and the operation has not been completed.", status.Text);
        }

        [Fact]
        public void CancelClosesWithoutSaving()
        {
            frmMain form = open();
            string before = File.ReadAllText(settingsFile);
            form.Controls["txtHosts"].Text = "b.example.com";
            ((Button)form.Controls["btnCancel"]).PerformClick();
            Assert.Equal(before, File.ReadAllText(settingsFile));
            Assert.True(form.IsDisposed);
        }
    }
}
