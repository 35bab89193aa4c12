/*
 * Keeps a borderless status view in step with one device. Every connection, page, load and
 * controller event rebuilds a single text block from the device's current properties. Handlers are
 * attached only while the window handle exists. The constructor fills the text once, so it is
 * already correct before any event arrives.
 */
using System;
using System.Windows.Forms;
using EvtaTor.Lnet;

namespace Linkersoft2
{
    /// <summary>
    /// The link, the adapter's port, the controller and how far its pages are read.
    /// </summary>
    public partial class StatusForm : ViewForm
    {
        private readonly LnetDevice device;

        public StatusForm(LnetDevice device)
        {
            InitializeComponent();
            this.device = device;
            // The handler ignores its arguments, so passing a null event is enough to fill the
            // text now.
            device_Changed(this, null);
        }

        /// <summary>
        /// The device's events come through this window, so they are handled while it exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            device.Connected += new LnetEventHandler(device_Changed);
            device.Disconnected += new LnetEventHandler(device_Changed);
            device.PageChanged += new LnetEventHandler(device_Changed);
            device.FullyLoaded += new LnetEventHandler(device_Changed);
            device.ControllerChanged += new LnetEventHandler(device_Changed);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Removing a newly made delegate works because delegates compare by target and method,
            // so these lines undo the subscriptions made when the handle was created.
            device.Connected -= new LnetEventHandler(device_Changed);
            device.Disconnected -= new LnetEventHandler(device_Changed);
            device.PageChanged -= new LnetEventHandler(device_Changed);
            device.FullyLoaded -= new LnetEventHandler(device_Changed);
            device.ControllerChanged -= new LnetEventHandler(device_Changed);
            base.OnHandleDestroyed(e);
        }

        private void device_Changed(object sender, LnetEventArgs e)
        {
            // The firmware line reads variable 8 only after all pages are loaded, and shows a dash
            // before that.
            statusLabel.Text = "Link: " + (device.IsConnected ? "Connected" : "Disconnected")
                + "\nLinker2 port: " + device.PortName + (device.USBConnected ? " (open)" : " (closed)")
                + "\nController: " + device.ControllerName + " (model " + device.ControllerModel + ")"
                + "\nFirmware version: " + (device.IsFullyLoaded ? device[8].presentValue.ToString() : "-")
                + "\nPage: " + device.CurrentPage + " of " + device.TotalPages
                + "\nAll pages loaded: " + (device.IsFullyLoaded ? "Yes" : "No");
        }
    }
}
