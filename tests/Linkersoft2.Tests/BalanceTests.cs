/*
 * Checks the balance view against the Linker2 helper and against a device model built from
 * variable and value pairs. Rows are listed in a fixed order. A row with conditions stays hidden
 * until the variable it tests takes the needed value.
 */
using System.Linq;
using System.Windows.Forms;
using EvtaTor.Lnet;
using Xunit;

namespace Linkersoft2.Tests
{
    public class BalanceTests
    {
        [Fact]
        public void BalanceRowsShowWhileTheirConditionsHold()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                device.ImportDataForBalanceView(device.ControllerModel);
                BalanceForm form = new BalanceForm(device);
                form.Show();
                DataGridView grid = (DataGridView)form.Controls["variableGrid"].Controls["grid"];
                // Index 3 is Reheat Stages, in the order asserted on the next line.
                DataGridViewRow reheatStages = grid.Rows[3];
                Assert.Equal(new[] { "Balance Mode", "Balance Airflow Reading", "Balance Target", "Reheat Stages", "Minimum Airflow" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["descriptionColumn"].Value));
                Assert.False(reheatStages.Visible);
                // Setting variable 23 to 1 through the helper should make the hidden row appear.
                linker.Send("set 23 1");
                Linker2.WaitFor(() => reheatStages.Visible);
                form.Close();
                device.Close();
            }
        }

        [Fact]
        public void ARowShowsWithoutConditionsOrWhenEachHolds()
        {
            LnetDevice device = Linker2.Model(23, 2);
            LnetDevice.pgmBalanceObject reheatStages = device.pgmBalanceObjects.Single(r => r.lnetVar == 24);
            // The row for variable 30 has no conditions and shows. The row for variable 24 waits
            // on variable 23, which starts at 2.
            Assert.True(BalanceForm.IsRowShown(device, device.pgmBalanceObjects.Single(r => r.lnetVar == 30)));
            Assert.False(BalanceForm.IsRowShown(device, reheatStages));
            device.LnetObjectArray[23].presentValue = 1;
            Assert.True(BalanceForm.IsRowShown(device, reheatStages));
        }
    }
}
