using System.Windows.Forms;

namespace Linkersoft2
{
    /// <summary>
    /// The home page: the program's name and where to go from here.
    /// </summary>
    public partial class HomeForm : Form
    {
        public HomeForm()
        {
            InitializeComponent();
        }
    }
}
