/*
 * Exposes a temperature reading to COM clients, returning 0 unless the service named in XTUSERVICE
 * is running. GetTemperatureData runs QueryXTUStatus on every call, which sets XTU_SC and
 * ocLibrary before the reading uses them.
 */
using System;

using System.ServiceProcess;
using Intel.Overclocking.SDK;

namespace ThermalHelper
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(
      System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("52C0BAF3-F67D-42B5-8C05-E92B33315495")]
    public class ThermalHelper : IThermalHelper
    {
        private ServiceController XTU_SC;
        private IntelOverclockingLibrary ocLibrary;
        private string XTUSERVICE = "XTU3SERVICE";

        public ThermalHelper()
        {

        }

        public int GetTemperatureData()
        {
            try {
                if (!QueryXTUStatus())
                {
                    return 0;
                }

                // Scaled by ten before truncating to int so one decimal survives: 45.67 becomes
                // 456.
                return (int)(this.ocLibrary.MonitoringLib.GetValue(2701131777u) * 10);
            }
            catch (System.Exception)
            {
                // Any exception yields 0, indistinguishable from a real zero reading.
                return 0;
            }
        }
        bool QueryXTUStatus()
        {
            var status = false;
            this.XTU_SC = null;
            // No break, so the last matching service wins; none leaves XTU_SC null.
            foreach (var item in ServiceController.GetServices())
            {
                if (item.ServiceName == XTUSERVICE)
                {
                    this.XTU_SC = item;                    
                }
            }
            if (XTU_SC == null)
            {
                return status;                
            }
            switch (XTU_SC.Status)
            {
                case ServiceControllerStatus.Running:
                    // A fresh library is created and initialized on every running check.
                    this.ocLibrary = new IntelOverclockingLibrary();
                    this.ocLibrary.Initialize();
                    status = true;
                    break;
                case ServiceControllerStatus.Stopped:
                    // Only requests a start; a later call succeeds once it reports Running.
                    this.XTU_SC.Start();
                    status = false;
                    break;
                case ServiceControllerStatus.StartPending:
                    status = false;
                    break;
                default:
                    break;
            }
            return status;
        }

    }
}
