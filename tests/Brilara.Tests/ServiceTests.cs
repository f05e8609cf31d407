/*
 * Runs cdEngine against local test servers and checks what it sends, logs and mails. The Servers
 * fixture, shared by the tests of ServiceTests, starts a DDNS stub and an SMTP server once and
 * collects the stub's output lines. Most tests run UpdateIP in a fresh application domain with its
 * own settings file and event log folder, then read the log back; one test runs the real service
 * under mono-service and stops it by signal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Brilara.DDNS;
using Xunit;

namespace Brilara.Tests
{
    /// <summary>
    /// The DDNS stub server (stubs/ddns_server.py) and aiosmtpd, on the ports of the test App.config.
    /// </summary>
    public class Servers : IDisposable
    {
        /// <summary>
        /// Unique per run; it holds the mailbox, the event logs and the service copies, and is
        /// static so the static update can use it.
        /// </summary>
        public static string Folder = Path.Combine(Path.GetTempPath(), "brilara-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Written from the output reader's thread, so every access locks the list.
        /// </summary>
        public List<string> Updates = new List<string>();
        Process ddns;
        Process smtp;

        public Servers()
        {
            Directory.CreateDirectory(Folder);
            // The stub is started with port 8246, id user, password secret and three host names;
            // z.example.com, absent here, is the host that ReportsFailuresAsErrors expects to fail
            // with (701).
            ddns = start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ddns_server.py") +
                " 8246 user secret a.example.com,c.example.com,d.example.com", 8246);
            // A null line marks the end of the output stream and is skipped.
            ddns.OutputDataReceived += (sender, e) => { lock (Updates) { if (e.Data != null) Updates.Add(e.Data); } };
            ddns.BeginOutputReadLine();
            // aiosmtpd stores each received mail as a file under mail/new in Folder, which
            // MailsEveryEventOrErrorsOnly counts.
            smtp = start("-m aiosmtpd -n -l 127.0.0.1:8026 -c aiosmtpd.handlers.Mailbox " + Path.Combine(Folder, "mail"), 8026);
        }

        static Process start(string arguments, int port)
        {
            ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            // A server counts as ready once a TCP connection to its port succeeds.
            Assert.True(WaitFor(() =>
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }), "no server on port " + port);
            return process;
        }

        public static bool WaitFor(Func<bool> condition)
        {
            // Up to 120 checks 250 ms apart, about 30 s, then one more check gives the result; a
            // condition that holds at the third check returns after 500 ms.
            for (int i = 0; i < 120 && !condition(); i++)
            {
                Thread.Sleep(250);
            }
            return condition();
        }

        public bool Updated(string host)
        {
            return WaitFor(() => { lock (Updates) { return Updates.Contains("updated " + host + " to 127.0.0.1"); } });
        }

        /// <summary>
        /// The test App.config with the given pairs of key and value changed, saved as file.
        /// </summary>
        public static void WriteSettings(string file, params string[] settings)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // settings holds key, value pairs; an odd count throws IndexOutOfRangeException, and a
            // key without a node throws NullReferenceException.
            for (int i = 0; i < settings.Length; i += 2)
            {
                doc.SelectSingleNode(String.Format(cdConst.sXml, settings[i])).Attributes[cdConst.sValue].Value = settings[i + 1];
            }
            doc.Save(file);
        }

        public void Dispose()
        {
            ddns.Kill();
            smtp.Kill();
            Directory.Delete(Folder, true);
        }
    }

    public class ServiceTests : IClassFixture<Servers>
    {
        Servers servers;

        public ServiceTests(Servers servers)
        {
            this.servers = servers;
        }

        /// <summary>
        /// Runs cdEngine.UpdateIP the given times, as the service's timer does, in an application domain
        /// whose settings file is the test App.config with the given settings changed;
        /// returns the event log entries that it wrote, as "Error: message" or "Information: message".
        /// </summary>
        static List<string> update(int times, params string[] settings)
        {
            // A new folder per call gives a new, empty event log, so the entries read below come
            // from this call only.
            string folder = Path.Combine(Servers.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.ConfigurationFile = Path.Combine(folder, "engine.config");
            Servers.WriteSettings(setup.ConfigurationFile, settings);
            // The variable is process-wide, so both the engine's domain and the EventLog read
            // below use this folder.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            // A separate domain makes the engine read the new settings file, because configuration
            // is loaded per domain; unloading it discards the engine.
            AppDomain domain = AppDomain.CreateDomain("engine", null, setup);
            // The count crosses into the domain through SetData, since DoCallBack takes only a
            // parameterless delegate.
            domain.SetData("times", times);
            domain.DoCallBack(updateInDomain);
            AppDomain.Unload(domain);

            List<string> entries = new List<string>();
            foreach (EventLogEntry entry in new EventLog(cdConst.sEventName).Entries)
            {
                entries.Add(entry.EntryType + ": " + entry.Message);
            }
            return entries;
        }

        static void updateInDomain()
        {
            cdEngine engine = new cdEngine();
            for (int i = 0; i < (int)AppDomain.CurrentDomain.GetData("times"); i++)
            {
                engine.UpdateIP();
            }
        }

        [Fact]
        public void ServiceStartsUpdatesAndStops()
        {
            string folder = Path.Combine(Servers.Folder, "service");
            Directory.CreateDirectory(folder);
            foreach (string file in new string[] { "Brilara.DDNS.Service.exe", "Brilara.Common.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            }
            // Only d.example.com is configured, so its update shows that the service itself ran.
            Servers.WriteSettings(Path.Combine(folder, cdConst.sConfigName), cdConst.sHosts, "d.example.com");
            string lockFile = Path.Combine(folder, "service.lock");
            ProcessStartInfo info = new ProcessStartInfo("mono-service", "--no-daemon -l:" + lockFile + " -d:" + folder + " Brilara.DDNS.Service.exe");
            info.UseShellExecute = false;
            info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + folder;
            Process service = Process.Start(info);
            try
            {
                Assert.True(Servers.WaitFor(() => File.Exists(lockFile)));
                Assert.True(servers.Updated("d.example.com"));
                // Sends SIGTERM to the pid in the lock file; mono-service must then exit within 10
                // s and remove the lock file.
                Process.Start("kill", "-TERM " + File.ReadAllText(lockFile)).WaitForExit();
                Assert.True(service.WaitForExit(10000));
                Assert.False(File.Exists(lockFile));
            }
            finally
            {
                // Kills a service still running after a failed assertion, so it doesn't outlive
                // the test.
                if (!service.HasExited)
                {
                    service.Kill();
                }
            }
        }

        [Fact]
        public void UpdatesWhenTheIpChangedOrWhenForced()
        {
            // One engine runs twice: the first run updates and logs two entries, and the second
            // logs nothing, since exactly two entries are expected.
            Assert.Equal(new string[] {
                "Information: Updating the IP to: 127.0.0.1 for a.example.com",
                "Information: IP succesfully updated for: a.example.com. New IP: 127.0.0.1" }, update(2));
            Assert.True(servers.Updated("a.example.com"));

            List<string> forced = update(2, cdConst.sForce, "True");
            Assert.Equal(4, forced.Count);
            // When forced, the second run logs again, and the stub answers that repeated update
            // with (707), the fourth entry.
            Assert.Contains("Error: Error while updating a.example.com: The remote server returned an error: (707)", forced[3]);
        }

        [Fact]
        public void ReportsFailuresAsErrors()
        {
            List<string> failed = update(2, cdConst.sPassword, "wrong");
            // Each of the two runs logs an attempt and a (401) error, so a failed update is tried
            // again on the next run.
            Assert.Equal(4, failed.Count);
            Assert.Contains("(401) Unauthorized", failed[3]);
            Assert.Contains("(701)", update(1, cdConst.sHosts, "z.example.com")[1]);
            List<string> entries = update(1, cdConst.sDetectIP, "http://127.0.0.1:1/");
            // With the address service unreachable, only an error is logged and no update is
            // attempted.
            Assert.Single(entries);
            Assert.StartsWith("Error: Error while getting the IP address: ", entries[0]);
        }

        [Fact]
        public void LogsErrorsOnlyWhenAsked()
        {
            List<string> entries = update(1, cdConst.sLogErrorsOnly, "True", cdConst.sPassword, "wrong");
            // Of the attempt and its error, only the error is logged.
            Assert.Single(entries);
            Assert.StartsWith("Error: ", entries[0]);
        }

        [Fact]
        public void MailsEveryEventOrErrorsOnly()
        {
            // The mail folder accumulates over the fixture's tests, so the counts are running
            // totals: two mails after the first call, with every event mailed, and one more after
            // the second, whose attempt is not mailed.
            string mails = Path.Combine(Servers.Folder, "mail", "new");
            update(1, cdConst.sHosts, "c.example.com", cdConst.sMail, "True", cdConst.sMailErrorsOnly, "False");
            Assert.Equal(2, Directory.GetFiles(mails).Length);
            update(1, cdConst.sPassword, "wrong", cdConst.sMail, "True");
            string[] files = Directory.GetFiles(mails);
            Assert.Equal(3, files.Length);
            string all = "";
            foreach (string file in files)
            {
                all += File.ReadAllText(file);
            }
            Assert.Contains("Subject: BrilaraDDNS: OK", all);
            Assert.Contains("IP succesfully updated for: c.example.com. New IP: 127.0.0.1", all);
            Assert.Contains("Subject: BrilaraDDNS: ERROR!!!!!", all);
        }
    }
}
