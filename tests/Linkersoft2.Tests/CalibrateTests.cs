/*
 * Tests the calibration view: writing a changed value, keeping the previous values as the last
 * calibration, and the static rules that decide row visibility, conditions and model overrides.
 * The live test drives the Linker2 helper; the others use a device model built from variable and
 * value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvtaTor.Lnet;
using Xunit;

namespace Linkersoft2.Tests
{
    public class CalibrateTests
    {
        [Fact]
        public void CalibrationIsWrittenAndTheOldValuesBecomeTheLastCalibration()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                device.ImportDataForCalibrateView(device.ControllerModel);
                MainForm.temporaryLnetObject[] last = null;
                bool complete = false;
                // A fresh 256-entry array serves as the previous calibration.
                CalibrateForm form = new CalibrateForm(device, new MainForm.temporaryLnetObject[256]);
                form.SetCalibration += snapshot => last = snapshot;
                form.CalibrationComplete += delegate { complete = true; };
                form.Show();
                Control variableGrid = form.Controls["variableGrid"];
                DataGridView grid = (DataGridView)variableGrid.Controls["grid"];
                Assert.Equal("Space Temperature Offset", grid.Rows[1].Cells["descriptionColumn"].Value);
                grid.Rows[1].Cells["valueColumn"].Value = "3";
                // The click runs inside the helper, which answers the dialogs shown with OK and
                // returns their texts. Exactly one message is expected.
                List<string> said = Linker2.Answering(DialogResult.OK, delegate
                {
                    ((Button)variableGrid.Controls["writePanel"].Controls["writeButton"]).PerformClick();
                    Linker2.WaitFor(() => complete, 60);
                });
                // The snapshot keeps variable 26's old value 0, marked active, while the device
                // now holds the 3 typed into the Space Temperature Offset row.
                Assert.Equal(0, last[26].presentValue);
                Assert.True(last[26].active);
                Assert.Equal(3, device[26].presentValue);
                Assert.Contains("written and verified", said.Single());
                form.Close();
                form = new CalibrateForm(device, last);
                grid = (DataGridView)form.Controls["variableGrid"].Controls["grid"];
                Assert.Equal("Idle", grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["descriptionColumn"].Value == "Zero Calibration").Cells["lastColumn"].Value);
                form.Close();
                device.Close();
            }
        }
    
        [Fact]
        public void ConditionsAndOperationsHoldAsTheirEqualityAndOperatorSay()
        {
            LnetDevice device = Linker2.Model(23, 2);
            // The flag chooses equal or not equal. Variable 23 is 2, so equal-to-2 and
            // not-equal-to-1 hold, and not-equal-to-2 fails.
            Assert.True(CalibrateForm.ConditionHolds(device, 23, 2, true));
            Assert.True(CalibrateForm.ConditionHolds(device, 23, 1, false));
            Assert.False(CalibrateForm.ConditionHolds(device, 23, 2, false));
            Assert.True(CalibrateForm.OperationHolds("AND", new[] { true, true }));
            Assert.False(CalibrateForm.OperationHolds("AND", new[] { true, false }));
            Assert.True(CalibrateForm.OperationHolds("OR", new[] { false, true }));
            Assert.False(CalibrateForm.OperationHolds("OR", new[] { false, false }));
            // An OR over no results counts as holding.
            Assert.True(CalibrateForm.OperationHolds("OR", new bool[0]));
        }

        [Fact]
        public void RowsShowByDefaultFlippedWhenAnOperationHolds()
        {
            LnetDevice device = Linker2.Model(8, 105, 23, 2, 25, 40, 33, 0);
            Func<short, bool> shown = lnetVar => CalibrateForm.IsRowShown(device, device.calibrationRows.Single(r => r.lnetVar == lnetVar));
            // Rows show unless their operation holds. Rows 24 and 25 show while variable 23 is 2,
            // and row 34 is hidden. Once variable 23 becomes 1, rows 24 and 25 both hide.
            Assert.True(shown(0));
            Assert.True(shown(25));
            Assert.False(shown(34));
            Assert.True(shown(24));
            device.LnetObjectArray[23].presentValue = 1;
            Assert.False(shown(24));
            Assert.False(shown(25));
        }

        [Fact]
        public void OverridesApplyOnceForTheirFirmwareWhenTheirOperationsHold()
        {
            LnetDevice device = Linker2.Model(8, 105, 23, 2, 7, 1);
            LnetDevice.lnetObject[] variables = device.LnetObjectArray;
            variables[28].isWriteable = true;
            // With firmware 105 and variable 7 at 1, the first override renames variable 19,
            // raises its high limit and is marked applied.
            CalibrateForm.ApplyOverrides(device);
            Assert.Equal("Minimum Cooling Airflow", variables[19].description);
            Assert.Equal(1500, variables[19].hiLimit);
            Assert.True(device.overridesObjects[0].applied);
            Assert.True(variables[28].isWriteable);
            variables[19].description = "Minimum Airflow";
            variables[7].presentValue = 3;
            // Each override applies only once: the reset description is not overwritten on the
            // second pass, while variable 7 at 3 now clears write access to variable 28.
            CalibrateForm.ApplyOverrides(device);
            Assert.Equal("Minimum Airflow", variables[19].description);
            Assert.False(variables[28].isWriteable);
            // After the model data is reloaded with firmware 99, the override is no longer
            // applied.
            device.ImportDataForCalibrateView(1);
            variables[8].presentValue = 99;
            CalibrateForm.ApplyOverrides(device);
            Assert.False(device.overridesObjects[0].applied);
        }
    }
}
