/*
 * COM-visible contract exposing one integer temperature reading to callers.
 */
namespace ThermalHelper
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IThermalHelper
    {
        int GetTemperatureData();        
    }
}
