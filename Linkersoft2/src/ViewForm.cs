using System;
using System.Windows.Forms;

namespace Linkersoft2
{
    /// <summary>
    /// A view that MainForm shows in its working area. MainForm builds a new one on every visit,
    /// so a view taken out of the area is closed; its window goes, and its device handlers with it.
    /// </summary>
    public class ViewForm : Form
    {
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null && !Disposing && !IsDisposed)
                Close();
        }
    }
}
