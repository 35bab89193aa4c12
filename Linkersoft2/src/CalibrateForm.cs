/*
 * Builds the calibration view for one controller. Overrides for its firmware are applied to the
 * variable table first. Then the rows the firmware supports are added in row order where their
 * conditions show them, each beside its last calibrated value. Supported sequences are listed and
 * open in a dialog. Around each grid write, a copy of all 256 variables goes out through
 * SetCalibration, and CalibrationComplete is raised afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// The model's calibration rows for the controller's firmware, with the overrides applied, the
    /// last calibration beside each value, and the sequences that can be run.
    /// </summary>
    public partial class CalibrateForm : ViewForm
    {
        public delegate void SetCalibrationHandler(MainForm.temporaryLnetObject[] lastCalibration);
        public delegate void CalibrationCompleteHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised before a write with the variables as they were, to become the last calibration.
        /// </summary>
        public event SetCalibrationHandler SetCalibration;

        /// <summary>
        /// Raised when a write has ended, so that MainForm builds the view again.
        /// </summary>
        public event CalibrationCompleteHandler CalibrationComplete;

        private readonly LnetDevice device;
        /// <summary>
        /// Holds the shown sequences in the same order as sequenceList's items, so a list index
        /// selects its sequence.
        /// </summary>
        private readonly List<LnetDevice.sequenceObject> sequences = new List<LnetDevice.sequenceObject>();

        public CalibrateForm(LnetDevice device, MainForm.temporaryLnetObject[] lastCalibration)
        {
            InitializeComponent();
            this.device = device;
            // Variable 8 is read as the firmware version; rows and sequences with a higher
            // minVersion are left out.
            short firmware = device[8].presentValue;
            // Overrides go first so that changed descriptions, units, limits and writeability are
            // already in the table when the grid attaches and rows are added.
            ApplyOverrides(device);
            variableGrid.Attach(device);
            // A missing row array counts as empty, and rows are added by rowNumber, not array
            // order. With firmware 12, a row of minVersion 14 is skipped.
            foreach (LnetDevice.calibrationRowObject row in (device.calibrationRows ?? new LnetDevice.calibrationRowObject[0]).Where(r => r.minVersion <= firmware).OrderBy(r => r.rowNumber))
            {
                // The last column is indexed by the row's variable number. An inactive entry there
                // leaves the cell blank; otherwise the old value is formatted by the current
                // variable's rules.
                if (IsRowShown(device, row))
                    variableGrid.AddVariable(row.lnetVar).Cells["lastColumn"].Value = lastCalibration[row.lnetVar].active ? VariableGrid.FormatValue(device[row.lnetVar], lastCalibration[row.lnetVar].presentValue) : "";
            }
            foreach (LnetDevice.sequenceObject sequence in (device.sequenceObjects ?? new LnetDevice.sequenceObject[0]).Where(s => s.minVersion <= firmware))
            {
                sequences.Add(sequence);
                sequenceList.Items.Add(sequence.category + ": " + sequence.description);
            }
            variableGrid.WriteStarting += new EventHandler(variableGrid_WriteStarting);
            variableGrid.WriteFinished += new EventHandler(variableGrid_WriteFinished);
        }

        /// <summary>
        /// A condition holds when the variable equals its value (equality) or differs from it.
        /// </summary>
        public static bool ConditionHolds(LnetDevice device, short lnetVar, short lnetVal, bool equality)
        {
            // Example: variable 5 at 3, with lnetVal 3 and equality false, gives true == false, so
            // the condition fails.
            return (device[lnetVar].presentValue == lnetVal) == equality;
        }

        /// <summary>
        /// An operation holds when all its conditions hold (AND) or any does (OR); one without
        /// conditions holds.
        /// </summary>
        public static bool OperationHolds(string operation, IEnumerable<bool> conditions)
        {
            // With no conditions the operation holds whatever its name.
            if (!conditions.Any())
                return true;
            // Only "OR", after trimming and in any case, uses Any; every other text, empty
            // included, requires all conditions.
            return operation.Trim().ToUpper() == "OR" ? conditions.Any(c => c) : conditions.All(c => c);
        }

        /// <summary>
        /// A row shows when visible by default, flipped when any of its operations holds.
        /// </summary>
        public static bool IsRowShown(LnetDevice device, LnetDevice.calibrationRowObject row)
        {
            // A null operations array never flips the row. An operation with no conditions always
            // holds, so it always flips.
            bool flipped = row.operations != null && row.operations.Any(op => OperationHolds(op.operation,
                (op.conditions ?? new LnetDevice.calibrationRowCondition[0]).Select(c => ConditionHolds(device, c.lnetVar, c.lnetVal, c.equality))));
            // Acts as exclusive or: a row visible by default is hidden when any operation holds,
            // and a row hidden by default is shown.
            return row.visibleByDefault != flipped;
        }

        /// <summary>
        /// Applies each override for the firmware that is not applied yet and whose operations all
        /// hold: each action sets a field of its variable.
        /// </summary>
        public static void ApplyOverrides(LnetDevice device)
        {
            LnetDevice.overridesObject[] overrides = device.overridesObjects ?? new LnetDevice.overridesObject[0];
            LnetDevice.lnetObject[] variables = device.LnetObjectArray;
            for (int i = 0; i < overrides.Length; i++)
            {
                // Unlike rows, an override needs every operation to hold; a null or empty
                // operations array counts as holding.
                bool holds = overrides[i].operations == null || overrides[i].operations.All(op => OperationHolds(op.operation,
                    (op.conditions ?? new LnetDevice.overrideCondition[0]).Select(c => ConditionHolds(device, c.lnetVar, c.lnetVal, c.equality))));
                // Example: with firmware 12, an override of minVersion 10 that holds and is not
                // yet applied runs; one of minVersion 14 is skipped.
                if (overrides[i].minVersion > device[8].presentValue || overrides[i].applied || !holds)
                    continue;
                foreach (LnetDevice.overrideAction action in overrides[i].actions ?? new LnetDevice.overrideAction[0])
                {
                    // Unknown field names are ignored; values come as text and are converted to
                    // the field's type.
                    switch (action.field)
                    {
                        case "Description":
                            variables[action.lnetVar].description = action.fieldVal;
                            break;
                        case "Units":
                            variables[action.lnetVar].units = action.fieldVal;
                            break;
                        case "Writeable":
                            variables[action.lnetVar].isWriteable = Convert.ToBoolean(action.fieldVal);
                            break;
                        case "LoLim":
                            variables[action.lnetVar].loLimit = Convert.ToInt16(action.fieldVal);
                            break;
                        case "HiLim":
                            variables[action.lnetVar].hiLimit = Convert.ToInt16(action.fieldVal);
                            break;
                        case "DefaultVal":
                            variables[action.lnetVar].defaultVal = Convert.ToInt16(action.fieldVal);
                            break;
                        case "Enumerated":
                            device.setVariableEnumeration(action.lnetVar, Convert.ToBoolean(action.fieldVal));
                            break;
                    }
                }
                // Once marked, the override is skipped on later calls, so each applies at most
                // once even if its conditions change.
                overrides[i].applied = true;
            }
        }

        private void variableGrid_WriteStarting(object sender, EventArgs e)
        {
            // Copies every field of all 256 variables before the grid writes, so the handler
            // receives the values as they were.
            MainForm.temporaryLnetObject[] snapshot = new MainForm.temporaryLnetObject[256];
            for (int i = 0; i < 256; i++)
            {
                LnetDevice.lnetObject variable = device[i];
                snapshot[i].presentValue = variable.presentValue;
                snapshot[i].description = variable.description;
                snapshot[i].isWriteable = variable.isWriteable;
                snapshot[i].multiplier = variable.multiplier;
                snapshot[i].units = variable.units;
                snapshot[i].loLimit = variable.loLimit;
                snapshot[i].hiLimit = variable.hiLimit;
                snapshot[i].loAppend = variable.loAppend;
                snapshot[i].hiAppend = variable.hiAppend;
                snapshot[i].minVersion = variable.minVersion;
                snapshot[i].defaultVal = variable.defaultVal;
                snapshot[i].active = variable.active;
            }
            if (SetCalibration != null)
                SetCalibration(snapshot);
        }

        private void variableGrid_WriteFinished(object sender, EventArgs e)
        {
            if (CalibrationComplete != null)
                CalibrationComplete(this, e);
        }

        private void runSequenceButton_Click(object sender, EventArgs e)
        {
            // Runs from the button and from a double-click on the list; with nothing selected the
            // index is -1 and nothing opens.
            if (sequenceList.SelectedIndex < 0)
                return;
            using (SequenceForm sequenceForm = new SequenceForm(sequences[sequenceList.SelectedIndex], device))
                sequenceForm.ShowDialog();
        }
    }
}
