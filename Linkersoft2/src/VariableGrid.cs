using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// Shows, edits and writes controller variables for the views: one row a variable with its
    /// description, value and units. Values follow the pages as they are read, except the ones
    /// being edited or changed and not yet written. Write hands every shown value to BulkWrite.
    /// </summary>
    public partial class VariableGrid : UserControl
    {
        private LnetDevice device;

        /// <summary>
        /// Variables whose shown value is the user's (or a sequence's), not the controller's.
        /// </summary>
        private readonly HashSet<int> held = new HashSet<int>();
        private bool writing;
        private bool showingValues;

        public event EventHandler WriteStarting;
        public event EventHandler WriteFinished;

        public VariableGrid()
        {
            InitializeComponent();
        }

        public bool ShowNumbers { set { numberColumn.Visible = value; } }

        public string LastColumnHeader { set { lastColumn.HeaderText = value; lastColumn.Visible = true; } }

        public string WriteText { set { writeButton.Text = value; } }

        public int RowCount { get { return grid.Rows.Count; } }

        public void Attach(LnetDevice lnetDevice)
        {
            device = lnetDevice;
        }

        /// <summary>
        /// The device's events come through this window, so they are handled while it exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            device.PageChanged += new LnetEventHandler(device_PageChanged);
            device.BulkWriteProgressChanged += new LnetEventHandler(device_BulkWriteProgressChanged);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            device.PageChanged -= new LnetEventHandler(device_PageChanged);
            device.BulkWriteProgressChanged -= new LnetEventHandler(device_BulkWriteProgressChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Adds a row for the variable; only a writeable one can be edited, an enumerated one by its
        /// items' texts.
        /// </summary>
        public DataGridViewRow AddVariable(int lnetVar)
        {
            LnetDevice.lnetObject variable = device[lnetVar];
            DataGridViewRow row = new DataGridViewRow();
            DataGridViewCell valueCell = new DataGridViewTextBoxCell();
            if (variable.isWriteable && IsEnumerated(variable))
            {
                DataGridViewComboBoxCell choices = new DataGridViewComboBoxCell();
                choices.Items.AddRange(variable.enumItems.Select(item => item.enumString).ToArray());
                valueCell = choices;
            }
            row.Cells.AddRange(new DataGridViewTextBoxCell { Value = lnetVar }, new DataGridViewTextBoxCell { Value = variable.description }, valueCell, new DataGridViewTextBoxCell { Value = variable.units }, new DataGridViewTextBoxCell());
            row.Tag = lnetVar;
            grid.Rows.Add(row);
            row.Cells[valueColumn.Index].ReadOnly = !variable.isWriteable;
            writeButton.Enabled = true;
            ShowValue(row, variable.presentValue);
            return row;
        }

        /// <summary>
        /// Adds a row that shows the given value, not the controller's, and cannot be edited.
        /// </summary>
        public void AddFixed(int lnetVar, short value)
        {
            DataGridViewRow row = AddVariable(lnetVar);
            row.ReadOnly = true;
            held.Add(lnetVar);
            ShowValue(row, value);
        }

        private static bool IsEnumerated(LnetDevice.lnetObject variable)
        {
            return variable.isEnumerated && variable.enumItems != null;
        }

        /// <summary>
        /// The enumString of the item whose value is the given one, else the number.
        /// </summary>
        public static string FormatValue(LnetDevice.lnetObject variable, short value)
        {
            if (IsEnumerated(variable))
            {
                foreach (enumItem item in variable.enumItems)
                {
                    if (item.value == value)
                        return item.enumString;
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// Reads an entered value: an item's text or a number, within loLimit..hiLimit when hiLimit
        /// is above loLimit. Returns null when it is taken, else why it is refused.
        /// </summary>
        public static string ParseValue(LnetDevice.lnetObject variable, string text, out short value)
        {
            text = (text ?? "").Trim();
            if (IsEnumerated(variable))
            {
                foreach (enumItem item in variable.enumItems)
                {
                    if (item.enumString == text)
                    {
                        value = item.value;
                        return null;
                    }
                }
            }
            if (!short.TryParse(text, out value))
                return "\"" + text + "\" is not a number.";
            if (variable.hiLimit > variable.loLimit && (value < variable.loLimit || value > variable.hiLimit))
                return variable.description + " must be from " + variable.loLimit + " to " + variable.hiLimit + ".";
            return null;
        }

        /// <summary>
        /// The array for BulkWrite: the shown value of every shown variable, -32768 for the others.
        /// </summary>
        public static short[] WriteArray(IDictionary<int, short> shownValues)
        {
            short[] values = Enumerable.Repeat((short)-32768, 256).ToArray();
            foreach (KeyValuePair<int, short> shown in shownValues)
                values[shown.Key] = shown.Value;
            return values;
        }

        private void ShowValue(DataGridViewRow row, short value)
        {
            DataGridViewCell cell = row.Cells[valueColumn.Index];
            string text = FormatValue(device[(int)row.Tag], value);
            DataGridViewComboBoxCell choices = cell as DataGridViewComboBoxCell;
            if (choices != null && !choices.Items.Contains(text))
                choices.Items.Add(text);
            showingValues = true;
            cell.Tag = value;
            cell.Value = text;
            showingValues = false;
        }

        private void device_PageChanged(object sender, LnetEventArgs e)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                bool editing = grid.IsCurrentCellInEditMode && grid.CurrentCell.RowIndex == row.Index;
                if (!editing && !held.Contains((int)row.Tag))
                    ShowValue(row, device[(int)row.Tag].presentValue);
            }
        }

        /// <summary>
        /// An entered value is kept when it is taken; a refused one is said and the old value stays.
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (showingValues || e.RowIndex < 0 || e.ColumnIndex != valueColumn.Index)
                return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[e.ColumnIndex];
            short value;
            string refusal = ParseValue(device[(int)row.Tag], Convert.ToString(cell.Value), out value);
            if (refusal != null)
            {
                MessageBox.Show(refusal, "Value refused", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                value = (short)cell.Tag;
            }
            else
            {
                held.Add((int)row.Tag);
            }
            ShowValue(row, value);
        }

        private void writeButton_Click(object sender, EventArgs e)
        {
            grid.EndEdit();
            Dictionary<int, short> shownValues = new Dictionary<int, short>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Visible)
                    shownValues[(int)row.Tag] = (short)row.Cells[valueColumn.Index].Tag;
            }
            if (WriteStarting != null)
                WriteStarting(this, EventArgs.Empty);
            if (device.BulkWrite(WriteArray(shownValues)) == 1)
            {
                MessageBox.Show("A write is already running. Wait for it to finish and try again.", "Write");
                return;
            }
            writing = true;
            writeButton.Enabled = false;
            writeProgressBar.Value = 0;
            writeProgressBar.Visible = true;
        }

        private void device_BulkWriteProgressChanged(object sender, LnetEventArgs e)
        {
            if (!writing)
                return;
            writeProgressBar.Value = Math.Min((int)device.BulkWriteProgress, 100);
            if (device.BulkWriteProgress < 100)
                return;
            writing = false;
            writeButton.Enabled = true;
            writeProgressBar.Visible = false;
            string result;
            switch (device.BulkWriteResult)
            {
                case 0:
                    result = "The changes were written and verified.";
                    held.Clear();
                    if (MainForm.controllersNeedingReboot.Contains((Controllers)device.ControllerModel))
                        result += "\n\nThe controller must be restarted for the change to take effect.";
                    break;
                case 2:
                    result = "The controller refused the changes.";
                    break;
                case 3:
                    result = "The controller did not answer.";
                    break;
                default:
                    result = "The changes were not written: there is no device, or the write did not finish.";
                    break;
            }
            MessageBox.Show(result, "Write");
            if (WriteFinished != null)
                WriteFinished(this, EventArgs.Empty);
        }
    }
}
