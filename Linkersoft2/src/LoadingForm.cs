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
        }

        /// <summary>
        /// The device's events come through this window, so they are handled while it exists: it
        /// goes when the dialog closes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            device.PageChanged += new LnetEventHandler(device_PageChanged);
            device.FullyLoaded += new LnetEventHandler(device_FullyLoaded);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            device.PageChanged -= new LnetEventHandler(device_PageChanged);
            device.FullyLoaded -= new LnetEventHandler(device_FullyLoaded);
            base.OnHandleDestroyed(e);
        }

        private void device_PageChanged(object sender, LnetEventArgs e)
        {
            if (device.TotalPages != 0)
                progressBar.Value = Math.Min(device.CurrentPage * 100 / device.TotalPages, 100);
            pageLabel.Text = "Page " + device.CurrentPage + " of " + device.TotalPages;
            // Pages keep coming once all are read, so a close lost to another modal loop (an
            // update question) is made again here.
            if (device.IsFullyLoaded)
                Close();
        }

        private void device_FullyLoaded(object sender, LnetEventArgs e)
        {
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
