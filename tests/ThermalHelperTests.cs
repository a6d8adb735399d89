/*
 * Tests temperature reading through two temporary files named by STUB_SERVICES, with "name status"
 * lines, and STUB_MONITORS, with "id value" lines. Each test writes both files through Read and
 * then calls GetTemperatureData. Whenever the service or the reading is unavailable, the expected
 * result is 0.
 */
using System;
using System.IO;
using ThermalHelper;
using Xunit;

// One class: the tests set the process-wide STUB_SERVICES and STUB_MONITORS.
public class ThermalHelperTests
{
    readonly string services = Path.GetTempFileName(), monitors = Path.GetTempFileName();
    readonly IThermalHelper helper = new ThermalHelper.ThermalHelper();

    public ThermalHelperTests()
    {
        // The variables apply to the whole process, and xUnit builds a new instance for each test,
        // so every test gets its own pair of files.
        Environment.SetEnvironmentVariable("STUB_SERVICES", services);
        Environment.SetEnvironmentVariable("STUB_MONITORS", monitors);
    }

    int Read(string service, string monitor = "2701131777 45.7")
    {
        File.WriteAllText(services, service);
        File.WriteAllText(monitors, monitor);
        return helper.GetTemperatureData();
    }

    [Fact]
    public void ReadsTheTemperatureTimesTen()
    {
        Assert.Equal(457, Read("XTU3SERVICE Running"));
    }

    [Fact]
    public void AsksAStoppedServiceToStartThenReads()
    {
        // A stopped service gives 0 on this call but should be started, so the next call is
        // expected to read 457.
        Assert.Equal(0, Read("XTU3SERVICE Stopped"));
        Assert.Equal("XTU3SERVICE Running", File.ReadAllText(services).Trim());
        Assert.Equal(457, helper.GetTemperatureData());
    }

    [Fact]
    public void ZeroOnceTheServiceIsGone()
    {
        Assert.Equal(457, Read("XTU3SERVICE Running"));
        Assert.Equal(0, Read(""));
    }

    [Fact]
    public void ZeroWhenTheLibraryCannotInitialize()
    {
        // This name points to a file that does not exist, so library initialization fails.
        Environment.SetEnvironmentVariable("STUB_MONITORS", monitors + ".missing");
        Assert.Equal(0, Read("XTU3SERVICE Running"));
    }

    [Theory]
    [InlineData("OTHER Running")]
    [InlineData("XTU3SERVICE StartPending")]
    [InlineData("XTU3SERVICE Paused")]
    [InlineData("XTU3SERVICE Stopped Disabled")]
    [InlineData("XTU3SERVICE Running", "1 52")]
    public void ZeroWhenUnavailable(string service, string monitor = "2701131777 45.7")
    {
        Assert.Equal(0, Read(service, monitor));
    }
}
