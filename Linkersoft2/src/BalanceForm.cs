using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// The model's balance rows in row order. A row shows while its conditions hold, re-checked as
    /// the pages are read.
    /// </summary>
    public partial class BalanceForm : ViewForm
    {
        private readonly LnetDevice device;
        private readonly Dictionary<DataGridViewRow, LnetDevice.pgmBalanceObject> rows = new Dictionary<DataGridViewRow, LnetDevice.pgmBalanceObject>();

        public BalanceForm(LnetDevice device)
        {
            InitializeComponent();
            this.device = device;
            variableGrid.Attach(device);
            foreach (LnetDevice.pgmBalanceObject balanceRow in (device.pgmBalanceObjects ?? new LnetDevice.pgmBalanceObject[0]).OrderBy(r => r.rowNumber))
                rows.Add(variableGrid.AddVariable(balanceRow.lnetVar), balanceRow);
            device_PageChanged(this, null);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            device.PageChanged += new LnetEventHandler(device_PageChanged);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            device.PageChanged -= new LnetEventHandler(device_PageChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// A row shows when it has no conditions, or when each condition's variable holds its value.
        /// </summary>
        public static bool IsRowShown(LnetDevice device, LnetDevice.pgmBalanceObject balanceRow)
        {
            return balanceRow.pgmBalanceConditions == null || balanceRow.pgmBalanceConditions.All(c => device[c.condVar].presentValue == c.condVal);
        }

        private void device_PageChanged(object sender, LnetEventArgs e)
        {
            foreach (KeyValuePair<DataGridViewRow, LnetDevice.pgmBalanceObject> row in rows)
                row.Key.Visible = IsRowShown(device, row.Value);
        }
    }
}
