using System.IO;
using EvtaTor.Lnet;
using Xunit;

namespace Linkersoft2.Tests
{
    public class LinkTests
    {
        [Fact]
        public void OpenedDeviceReadsTheControllerAndItsModelData()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                Assert.Equal("PIC", device.ControllerName);
                Assert.Equal(105, device[8].presentValue);
                Assert.Equal(1200, device[22].presentValue);
                Assert.Equal("Operating Mode", device[7].description);
                Assert.Equal("Heat", device[7].enumItems[1].enumString);
                // Variable 20 needs a newer firmware; the ones after it keep their own rows.
                Assert.False(device[20].active);
                Assert.Equal("Box Size", device[21].description);
                Assert.Equal("K Factor", device[22].description);
                device.Close();
            }
        }

        [Fact]
        public void TheLinker2IsFoundWhereverWmiListsIt()
        {
            using (new Linker2())
            {
                string[] plugged = File.ReadAllLines(Linker2.PlugList);
                File.AppendAllText(Linker2.PlugList, "ACPI\\PNP0501\\1 /dev/ttyS0\n");
                LnetDevice device = new LnetDevice(Linker2.Database);
                device.Open();
                Assert.Equal(Path.Combine(Path.GetTempPath(), "linker2-pc"), device.PortName);
                device.Close();
                File.WriteAllLines(Linker2.PlugList, plugged);
            }
            Assert.ThrowsAny<System.Exception>(() => new LnetDevice(Linker2.Database).Open());
        }
    }
}
