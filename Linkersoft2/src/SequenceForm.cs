/*
 * Shows one sequence from the device data: its category, its description and an optional image,
 * above a grid of fixed variable values that the grid's Run button writes to the device.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// One sequence: its category, description and image, and the values it sets, which Run
    /// writes in one go.
    /// </summary>
    public partial class SequenceForm : Form
    {
        public SequenceForm(LnetDevice.sequenceObject sequence, LnetDevice device)
        {
            InitializeComponent();
            categoryLabel.Text = sequence.category;
            descriptionLabel.Text = sequence.description;
            if (!string.IsNullOrEmpty(sequence.imagePath))
            {
                // Stored backslashes become the platform separator, and the path is taken relative
                // to the program folder; if the file is missing, the picture stays empty.
                string image = Path.Combine(MainForm.programDir, sequence.imagePath.Replace('\\', Path.DirectorySeparatorChar));
                if (File.Exists(image))
                    pictureBox.Image = Image.FromFile(image);
            }
            variableGrid.Attach(device);
            // A null variable list counts as empty.
            foreach (LnetDevice.sequenceVar variable in sequence.sequenceVars ?? new LnetDevice.sequenceVar[0])
                variableGrid.AddFixed(variable.lnetVar, variable.lnetVal);
            nothingLabel.Visible = variableGrid.RowCount == 0;
        }
    }
}
