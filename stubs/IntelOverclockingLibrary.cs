// Stand-in for Intel XTU's SDK and the CPU sensor behind it: a monitor's value is read from the
// lines "<monitor id> <value>" of the file named by STUB_MONITORS.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Intel.Overclocking.SDK
{
    public class IntelOverclockingLibrary
    {
        public MonitoringLibrary MonitoringLib { get; private set; }

        public void Initialize()
        {
            if (!File.Exists(Environment.GetEnvironmentVariable("STUB_MONITORS")))
                throw new InvalidOperationException();
            this.MonitoringLib = new MonitoringLibrary();
        }
    }

    public class MonitoringLibrary
    {
        public double GetValue(uint monitorId)
        {
            var fields = File.ReadLines(Environment.GetEnvironmentVariable("STUB_MONITORS"))
                .Select(l => l.Split(' ')).First(f => f[0] == monitorId.ToString());
            return double.Parse(fields[1], CultureInfo.InvariantCulture);
        }
    }
}
