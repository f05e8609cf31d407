// Stand-in for the Windows service control manager's client (System.ServiceProcess.ServiceController),
// built into the configurator where the OS is not Windows: Mono's own throws NotImplementedException there.
// It controls the service as Debian's mono-service runs it, through the lock file /tmp/<ServiceName>.lock.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.ServiceProcess
{
    /// <summary>
    /// Only these two states exist here, so Status never reports the pending or paused states that
    /// the real enum has.
    /// </summary>
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        string[] commandLine;
        string workingFolder;
        string[] environment;

        public string ServiceName { get; set; }

        [DllImport("libc")]
        static extern int kill(int pid, int sig);

        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        int runningPid()
        {
            try
            {
                int pid = int.Parse(File.ReadAllText("/tmp/" + ServiceName + ".lock").Trim());
                string proc = "/proc/" + pid;
                string[] line = File.ReadAllText(proc + "/cmdline").TrimEnd('\0').Split('\0');
                byte[] buffer = new byte[4096];
                string folder = System.Text.Encoding.UTF8.GetString(buffer, 0, readlink(proc + "/cwd", buffer, buffer.Length));
                string[] variables = File.ReadAllText(proc + "/environ").TrimEnd('\0').Split('\0');
                if (line[0] == "")
                {
                    return 0; // the service is exiting: its command line is gone
                }
                commandLine = line;
                workingFolder = folder;
                environment = variables;
                return pid;
            }
            catch
            {
                return 0;
            }
        }

        public ServiceControllerStatus Status
        {
            get { return runningPid() != 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped; }
        }

        /// <summary>
        /// With no service running this does nothing, where the real class throws
        /// InvalidOperationException.
        /// </summary>
        public void Stop()
        {
            int pid = runningPid();
            if (pid != 0)
            {
                kill(pid, 15);
            }
        }

        /// <summary>
        /// Start can only relaunch a command line that an earlier Status, Stop or wait call saw
        /// running, and it starts another copy if the service still runs, where the real class
        /// throws.
        /// </summary>
        public void Start()
        {
            if (commandLine == null)
            {
                throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
            }
            ProcessStartInfo info = new ProcessStartInfo(commandLine[0]);
            List<string> args = new List<string>();
            for (int i = 1; i < commandLine.Length; i++)
            {
                args.Add("\"" + commandLine[i] + "\"");
            }
            info.Arguments = string.Join(" ", args.ToArray());
            info.WorkingDirectory = workingFolder;
            info.UseShellExecute = false;
            info.EnvironmentVariables.Clear();
            foreach (string variable in environment)
            {
                int equals = variable.IndexOf('=');
                info.EnvironmentVariables[variable.Substring(0, equals)] = variable.Substring(equals + 1);
            }
            Process.Start(info);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }
    }
}
