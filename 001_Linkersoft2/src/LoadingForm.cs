using System;
using System.Windows.Forms;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// Follows the controller's pages while they are read, and closes itself once every page is
    /// loaded. Cancel closes it early.
    /// </summary>
    public partial class LoadingForm : Form
    {
        private readonly LnetDevice device;

        public LoadingForm(LnetDevice device)
        {
            InitializeComponent();
            this.device = device;
            device.PageChanged += new LnetEventHandler(device_PageChanged);
            device.FullyLoaded += new LnetEventHandler(device_FullyLoaded);
        }

        private void device_PageChanged(object sender, LnetEventArgs e)
        {
            if (device.TotalPages != 0)
                progressBar.Value = Math.Min(device.CurrentPage * 100 / device.TotalPages, 100);
            pageLabel.Text = "Page " + device.CurrentPage + " of " + device.TotalPages;
        }

        private void device_FullyLoaded(object sender, LnetEventArgs e)
        {
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            device.PageChanged -= new LnetEventHandler(device_PageChanged);
            device.FullyLoaded -= new LnetEventHandler(device_FullyLoaded);
        }
    }
}
