/*
 * Prints the integer that a new ThermalHelper returns from GetTemperatureData.
 */
using System;

class Program
{
    static void Main()
    {
        ThermalHelper.IThermalHelper helper = new ThermalHelper.ThermalHelper();
        Console.WriteLine(helper.GetTemperatureData());
    }
}
