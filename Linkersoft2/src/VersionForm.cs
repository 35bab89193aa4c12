using System.Reflection;
using System.Windows.Forms;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// The program's version and the working database's version.
    /// </summary>
    public partial class VersionForm : Form
    {
        public VersionForm()
        {
            InitializeComponent();
            infoLabel.Text = "Linkersoft2 version " + Assembly.GetExecutingAssembly().GetName().Version
                + "\nDatabase version " + new LnetDevice(MainForm.databaseFilePath).GetDBVersion();
        }
    }
}
