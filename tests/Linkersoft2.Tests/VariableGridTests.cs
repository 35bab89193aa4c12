/*
 * Checks VariableGrid's static helpers: WriteArray's 256-slot array in which unlisted variables
 * hold -32768, FormatValue's enumerated text, and ParseValue's null-or-message result. It also
 * runs a bulk write to a device opened through Linker2.
 */
using System.Collections.Generic;
using EvtaTor.Lnet;
using Xunit;

namespace Linkersoft2.Tests
{
    public class VariableGridTests
    {
        /// <summary>
        /// Enumerated with items only at 0 and 3, so 2 is within the limits yet has no text.
        /// </summary>
        private static readonly LnetDevice.lnetObject mode = new LnetDevice.lnetObject
        {
            description = "Operating Mode",
            isEnumerated = true,
            enumItems = new[] { new enumItem { value = 0, enumString = "Off" }, new enumItem { value = 3, enumString = "Auto" } },
            loLimit = 0,
            hiLimit = 3
        };

        [Fact]
        public void ChangedValuesAreWrittenAndVerified()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                short[] values = VariableGrid.WriteArray(new Dictionary<int, short> { { 1, 74 }, { 7, 3 }, { 9, 70 } });
                Assert.Equal(0, device.BulkWrite(values));
                // The immediate repeat call is expected to return 1, unlike the first.
                Assert.Equal(1, device.BulkWrite(values));
                Linker2.WaitFor(() => device.BulkWriteProgress == 100, 60);
                Assert.Equal(0, device.BulkWriteResult);
                Assert.Equal(74, device[1].presentValue);
                Assert.Equal(3, device[7].presentValue);
                device.Close();
            }
        }

        [Fact]
        public void EnumeratedValuesShowTheirTextOrElseTheNumber()
        {
            Assert.Equal("Auto", VariableGrid.FormatValue(mode, 3));
            Assert.Equal("2", VariableGrid.FormatValue(mode, 2));
            // Without isEnumerated the items are ignored and the number is shown.
            Assert.Equal("3", VariableGrid.FormatValue(new LnetDevice.lnetObject { enumItems = mode.enumItems }, 3));
        }

        [Fact]
        public void EnteredValuesAreTakenOnlyAsAnItemOrANumberWithinTheLimits()
        {
            short value;
            Assert.Null(VariableGrid.ParseValue(mode, "Auto", out value));
            Assert.Equal(3, value);
            // Surrounding spaces are trimmed, and 2 is accepted as a number within 0 to 3 even
            // though it has no item.
            Assert.Null(VariableGrid.ParseValue(mode, " 2 ", out value));
            Assert.Equal(2, value);
            Assert.Equal("Operating Mode must be from 0 to 3.", VariableGrid.ParseValue(mode, "4", out value));
            Assert.NotNull(VariableGrid.ParseValue(mode, "Cool", out value));
            // An object at its defaults, with no description or items, accepts even -500.
            Assert.Null(VariableGrid.ParseValue(new LnetDevice.lnetObject(), "-500", out value));
        }

        [Fact]
        public void TheWriteArrayLeavesEveryVariableNotShownUnchanged()
        {
            short[] values = VariableGrid.WriteArray(new Dictionary<int, short> { { 0, 5 }, { 255, -1 } });
            Assert.Equal(256, values.Length);
            Assert.Equal(5, values[0]);
            Assert.Equal(-1, values[255]);
            // Only keys 0 and 255 were given, so 256 - 2 = 254 slots keep -32768, the short
            // minimum.
            Assert.Equal(254, System.Array.FindAll(values, v => v == -32768).Length);
        }
    }
}
