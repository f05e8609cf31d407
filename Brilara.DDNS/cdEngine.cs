/*
 * Finds the machine's public IP by fetching a detection page and, when it differs from the last
 * successful update or updates are forced, sends an authenticated GET to a dynamic-DNS update URL
 * built from a format string. Settings are read once in the constructor, and StartTimer then
 * schedules UpdateIP, which calls getIp and then doUpdate, recording lastIp only on success. Every
 * outcome goes through logAndMail, which writes to the Windows event log and/or sends mail
 * according to the error-only flags. StopTimer disposes the timer field, so it needs StartTimer to
 * have run first.
 */
using System;
using Brilara.Common;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Net.Mail;

namespace Brilara.DDNS
{
    public class cdEngine
    {
        string server;
        string id;
        string password;
        string hostsToUpdate;
        bool log;
        bool logErrorsOnly;
        bool forceUpdate;
        int intervalSec;
        bool mail;
        bool mailErrorsOnly;
        string smtpServer;
        int smtpPort;
        string smtpId;
        string smtpPassword;
        string destinationMail;
        string fromMail;
        string fromName;
        int timeOutSec;
        string detectUrl;
        System.Threading.Timer timer;
        /// <summary>
        /// Starts empty, so the first successful detection never matches it and always triggers an
        /// update.
        /// </summary>
        string lastIp = "";

        public cdEngine()
        {
            readSettings();
        }

        public void StartTimer()
        {
            // The first tick comes after 15 seconds, then every intervalSec seconds; for example,
            // intervalSec 300 gives a period of 300000 ms.
            timer = new System.Threading.Timer(FireTimer, null, 15000, intervalSec * 1000);
        }

        void FireTimer(object state)
        {
            UpdateIP();
        }
        public void StopTimer()
        {
            timer.Dispose();
        }
        /// <summary>
        /// Interval and timeout values are in seconds and are multiplied by 1000 where they are
        /// used.
        /// </summary>
        void readSettings()
        {
            server = ConfigReader.GetApplicationSetting(cdConst.sServer);
            id = ConfigReader.GetApplicationSetting(cdConst.sId);
            password = ConfigReader.GetApplicationSetting(cdConst.sPassword);
            hostsToUpdate = ConfigReader.GetApplicationSetting(cdConst.sHosts);
            log = CobConverter.ToBoolean(ConfigReader.GetApplicationSetting(cdConst.sLog), true);
            logErrorsOnly = CobConverter.ToBoolean(ConfigReader.GetApplicationSetting(cdConst.sLogErrorsOnly), false);
            forceUpdate = CobConverter.ToBoolean(ConfigReader.GetApplicationSetting(cdConst.sForce), false);
            intervalSec = CobConverter.ToInt32(ConfigReader.GetApplicationSetting(cdConst.sInterval), cdConst.defInterval);
            mail = CobConverter.ToBoolean(ConfigReader.GetApplicationSetting(cdConst.sMail), false);
            mailErrorsOnly = CobConverter.ToBoolean(ConfigReader.GetApplicationSetting(cdConst.sMailErrorsOnly), true);
            smtpServer = ConfigReader.GetApplicationSetting(cdConst.sSmtp);
            smtpPort = CobConverter.ToInt32(ConfigReader.GetApplicationSetting(cdConst.sPort), cdConst.defPort);
            smtpId = ConfigReader.GetApplicationSetting(cdConst.sMailId);
            smtpPassword = ConfigReader.GetApplicationSetting(cdConst.sMailPassword);
            destinationMail = ConfigReader.GetApplicationSetting(cdConst.sMailTo);
            fromMail = ConfigReader.GetApplicationSetting(cdConst.sMailFrom);
            fromName = ConfigReader.GetApplicationSetting(cdConst.sMailName);
            detectUrl = ConfigReader.GetApplicationSetting(cdConst.sDetectIP);
            timeOutSec = CobConverter.ToInt32(ConfigReader.GetApplicationSetting(cdConst.sTimeOut), cdConst.defTimeOut);
        }

        string getIp()
        {
            WebResponse Response = null;
            try
            {
                WebRequest Request = WebRequest.Create(detectUrl);
                Request.Timeout = timeOutSec * 1000;
                Response = Request.GetResponse();
                string page = new StreamReader(Response.GetResponseStream()).ReadToEnd();

                // endIp defaults to the page's last index, so an IP running to the end of the page
                // is taken in full.
                int endIp = page.Length - 1;
                // startIp points at the last character of the separator, and the loop scans from
                // the character after it.
                int startIp = (page.IndexOf(cdConst.sSep) + cdConst.sSep.Length) - 1;
                for (int i = startIp + 1; i < page.Length; i++)
                {
                    // Stops at the first character that is neither a digit nor a dot, leaving
                    // endIp on the last IP character.
                    if (!(page[i] == '.' || Char.IsDigit(page[i])))
                    {
                        endIp = i - 1;
                        break;
                    }
                }
                // Example: with the separator at index 10 and length 2, startIp is 11; digits and
                // dots at 12–18 followed by '<' at 19 give endIp 18, so Substring(12, 7) yields
                // the seven-character address.
                return page.Substring(startIp + 1, endIp - startIp);
            }
            catch (Exception ex)
            {
                logAndMail(true, "Error while getting the IP address: " + ex.Message);
                // An empty string tells UpdateIP to skip this cycle.
                return "";
            }
            finally
            {
                // Closing in finally releases the connection even when reading or parsing throws.
                if (Response != null)
                {
                    Response.Close();
                }
            }
        }
        /// <summary>
        /// Writes under the event log named by cdConst.sEventName with cdConst.sProgramName as
        /// source; the error flag only selects the entry type, and exceptions here are not caught.
        /// </summary>
        void logEvent(bool error, string str)
        {
            EventLog eLog = new EventLog();
            eLog.Log = cdConst.sEventName;
            eLog.Source = cdConst.sProgramName;

            if (error)
            {
                eLog.WriteEntry(str, EventLogEntryType.Error);
            }
            else
            {
                eLog.WriteEntry(str, EventLogEntryType.Information);
            }
        }
        public void UpdateIP()
        {
            string strIp = getIp();
            if (strIp == "")
            {
                return;
            }
            // When forceUpdate is set, every tick sends an update even if the IP is unchanged.
            if (lastIp == strIp && !forceUpdate)
            {
                return;
            }
            logAndMail(false, "Updating the IP to: " + strIp + " for " + hostsToUpdate);
            // lastIp is only updated on success, so a failed update is retried on the next tick.
            if (doUpdate(strIp))
            {
                lastIp = strIp;
                logAndMail(false, "IP succesfully updated for: " + hostsToUpdate + ". New IP: " + strIp);
            }
        }

        /// <summary>
        /// Logging and mailing are checked independently: an error passes either filter whenever
        /// that channel is enabled, while a non-error needs the matching ErrorsOnly flag to be
        /// false.
        /// </summary>
        void logAndMail(bool error, string str)
        {
            if (log)
            {
                if (error || !logErrorsOnly)
                {
                    logEvent(error, str);
                }
            }
            if (mail)
            {
                if (error || !mailErrorsOnly)
                {
                    mailEvent(error, str);
                }
            }
        }

        /// <summary>
        /// Sends one message per event to destinationMail, with a subject ending in "ERROR!!!!!" or
        /// "OK".
        /// </summary>
        void mailEvent(bool error, string str)
        {
            try
            {
                MailMessage message = new MailMessage();
                message.To.Add(destinationMail);
                message.From = new MailAddress(fromMail, fromName);
                message.Body = str;
                if (error)
                {
                    message.Subject = cdConst.sProgramName + ": ERROR!!!!!";
                }
                else
                {
                    message.Subject = cdConst.sProgramName + ": OK";
                }
                SmtpClient client = new SmtpClient(smtpServer, smtpPort);
                // Explicit credentials are set only when an SMTP id is configured; otherwise the
                // client keeps its defaults.
                if (!string.IsNullOrEmpty(smtpId))
                {
                    client.UseDefaultCredentials = false;
                    client.Credentials = new NetworkCredential(smtpId, smtpPassword);
                }
                client.Send(message);
            }
            catch (Exception ex)
            {
                // Mail failures go straight to logEvent, not logAndMail, so they never trigger
                // another mail and are logged even when log is off.
                logEvent(true, "Error while mailing to " + destinationMail + ": " + ex.Message);
            }
        }
        bool doUpdate(string IP)
        {
            WebResponse Response = null;
            try
            {
                // server is a composite format string in which {0} receives hostsToUpdate and {1}
                // the IP.
                WebRequest Request = WebRequest.Create(String.Format(server, hostsToUpdate, IP));
                Request.Timeout = timeOutSec * 1000;
                Request.Credentials = new NetworkCredential(id, password);
                Request.Method = "GET";
                Response = Request.GetResponse();
                // The switch only sees statuses for which GetResponse returned a response;
                // statuses it rejects throw instead and reach the same catch.
                int code = (int)((HttpWebResponse)Response).StatusCode;

                // Throwing for each rejected code funnels it into the catch below, which reports
                // the message and returns false; only 200 and 201 count as success.
                switch (code)
                {
                    case 703:
                        throw new Exception("One parameter 'zones' or 'hosts' are required");
                    case 707:
                        throw new Exception("Duplicate updates for the same host/ip or too frequent updates");
                    case 704:
                        throw new Exception("The zone must be a valid dotted internat name");
                    case 701:
                        throw new Exception("Zone is not set up in this account");
                    case 702:
                        throw new Exception("Update failed");
                    case 705:
                        throw new Exception("Zone cannot be empty");
                    case 200:
                    case 201:
                        return true;
                    default:
                        throw new Exception("Unknown error");
                }
            }
            catch (Exception ex)
            {
                logAndMail(true, "Error while updating " + hostsToUpdate + ": " + ex.Message);
                return false;
            }
            finally
            {
                if (Response != null)
                {
                    Response.Close();
                }
            }
        }
    }
}
