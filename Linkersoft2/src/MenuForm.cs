using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// Menu View (Advanced): every active variable of the controller in index order.
    /// </summary>
    public partial class MenuForm : ViewForm
    {
        public MenuForm(LnetDevice device)
        {
            InitializeComponent();
            variableGrid.Attach(device);
            for (int i = 0; i < 256; i++)
            {
                if (device[i].active)
                    variableGrid.AddVariable(i);
            }
        }
    }
}
