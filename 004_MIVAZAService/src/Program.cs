/*
 * Entry point that hands a single SchedulerServer to ServiceBase.Run, which blocks while the
 * Windows service control manager drives it.
 */
using System.ServiceProcess;

namespace MIVAZAService
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
			{ 
				new SchedulerServer() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
