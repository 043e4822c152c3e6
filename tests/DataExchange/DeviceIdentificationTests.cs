/*
 * Checks how the handheld is named from its OEM string and product id, which default receiver port
 * goes with that name, and how serial ports are gathered from the registry. Device sets the two
 * environment variables that answer the device queries, so each test first declares the device it
 * models; the values stay set in the process after a test ends. The registry test writes its own
 * keys under LocalMachine and removes them in finally.
 */
using System;
using System.Linq;
using GARTEBEX.DataExchange.Devices;
using Microsoft.Win32;
using Xunit;

namespace ObveDex.Tests.DataExchange
{
    /// <summary>
    /// Through the coredll.dll stand-in (stubs/coredll), which answers from the COREDLL_* settings.
    /// </summary>
    public class DeviceIdentificationTests
    {
        private static void Device(string oemInfo, string productId)
        {
            // Null removes the variable, modelling a device that reports nothing.
            Environment.SetEnvironmentVariable("COREDLL_OEMINFO", oemInfo);
            Environment.SetEnvironmentVariable("COREDLL_PRODUCTID", productId);
        }

        [Fact]
        public void AJunoIsNamedByItsOemString()
        {
            Device("Juno SB Handheld", null);
            // A known OEM string maps to a shorter model name and its own default port.
            Assert.Equal("Juno SB", DeviceIdentification.GetDataloggerType());
            Assert.Equal("COM4", DeviceIdentification.GetDefaultReceiverPort());
        }

        [Fact]
        public void AGeoIsNamedByItsProductId()
        {
            Device("Trimble GeoExplorer 6000 Series", "88950-2A");
            Assert.Equal("GeoXT 6000", DeviceIdentification.GetDataloggerType());
            Assert.Equal("COM3", DeviceIdentification.GetDefaultReceiverPort());
            Device("Trimble GeoExplorer 6000 Series", "88951-2A");
            // Both product ids given with this OEM string map to the same name.
            Assert.Equal("GeoXT 6000", DeviceIdentification.GetDataloggerType());

            Device("Trimble Geo 7 series", "88180-01");
            Assert.Equal("Geo 7X", DeviceIdentification.GetDataloggerType());

            Device("Trimble GeoExplorer Series", null);
            // With no product id the OEM string alone still gives a model name.
            Assert.Equal("Geo 5T", DeviceIdentification.GetDataloggerType());
        }

        [Fact]
        public void AnUnknownOemStringIsReturnedAsItIs()
        {
            Device("Some Logger", null);
            Assert.Equal("Some Logger", DeviceIdentification.GetDataloggerType());
            // Unmatched OEM text passes through unchanged, and such a name has no internal
            // receiver port.
            Assert.False(DeviceIdentification.HasInternalReceiverPort("Some Logger"));

            Device(null, null);
            // With no OEM string at all, GetOemInfo throws rather than returning empty.
            Assert.Throws<ApplicationException>(() => DeviceIdentification.GetOemInfo());
        }

        [Fact]
        public void ComPortsComeFromTheRegistryAndAGeoDropsItsModemPorts()
        {
            using (RegistryKey serial = Registry.LocalMachine.CreateSubKey(@"Drivers\Active"))
            using (RegistryKey bt = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Bluetooth\Serial\Ports"))
            {
                // Each subkey under Drivers\Active names one serial port, written with a trailing
                // colon.
                serial.CreateSubKey("01").SetValue("Name", "COM3:");
                serial.CreateSubKey("02").SetValue("Name", "COM2:");
                bt.CreateSubKey("Port0011").SetValue("Port", "COM9:");
                // The Bluetooth port subkey name 0011 links to a device key of the same name,
                // whose name value becomes the port's description.
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Bluetooth\Device\0011").SetValue("name", "Total station");
            }
            try
            {
                Device("Juno SB Handheld", null);
                var ports = DeviceIdentification.GetComPorts();
                // Names come back without the colon and sorted, with the Bluetooth port merged in.
                Assert.Equal(new[] { "COM2", "COM3", "COM9" }, ports.Keys.ToArray());
                Assert.Equal("Total station", ports["COM9"]);

                Device("Trimble GeoExplorer 6000 Series", "88950-00");
                // For this device only COM3 remains.
                Assert.Equal(new[] { "COM3" }, DeviceIdentification.GetComPorts().Keys.ToArray());

                // A device without Bluetooth has no Bluetooth ports key.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Bluetooth");
                Device("Juno SB Handheld", null);
                Assert.Equal(new[] { "COM2", "COM3" }, DeviceIdentification.GetComPorts().Keys.ToArray());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree("Drivers");
                // false means no exception if the key is already gone, as it is when the test
                // reaches its last step.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Bluetooth", false);
            }
        }
    }
}
