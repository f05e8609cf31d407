/*
 * Runs the DDNS engine as a Windows service: starting creates a fresh cdEngine and starts its
 * timer, and stopping stops that same engine's timer.
 */
using System.ServiceProcess;

namespace Brilara.DDNS
{
    public class cdService : ServiceBase
    {
        cdEngine engine;

        public cdService()
        {
            ServiceName = cdConst.sServiceName;
        }

        protected override void OnStart(string[] args)
        {
            engine = new cdEngine();
            engine.StartTimer();
        }

        protected override void OnStop()
        {
            engine.StopTimer();
        }

        static void Main()
        {
            ServiceBase.Run(new cdService());
        }
    }
}
