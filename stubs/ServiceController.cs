// Stand-in for the Windows service control manager, which Mono does not implement on Linux: the
// services are the lines "<name> <status>" of the file named by STUB_SERVICES.
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped, StartPending, Running, Paused }

    public class ServiceController
    {
        static string FileName => Environment.GetEnvironmentVariable("STUB_SERVICES");

        public string ServiceName { get; private set; }
        public ServiceControllerStatus Status { get; private set; }

        public static ServiceController[] GetServices()
        {
            if (!File.Exists(FileName)) return new ServiceController[0];
            return File.ReadAllLines(FileName).Select(l => l.Split(' ')).Select(f => new ServiceController {
                ServiceName = f[0],
                Status = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), f[1]) }).ToArray();
        }

        public void Start()
        {
            var lines = File.ReadAllLines(FileName);
            if (lines.Contains(ServiceName + " Stopped Disabled"))
                throw new InvalidOperationException();
            File.WriteAllLines(FileName, lines
                .Select(l => l.Split(' ')[0] == ServiceName ? ServiceName + " Running" : l));
        }
    }
}
