/*
 * Lets the user edit the location and default printer kept in the preferences file. The
 * constructor lists a disabled entry and every installed printer, then loads the saved values from
 * the XML, and OK writes both back.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace Linkersoft2
{
    /// <summary>
    /// Edits the user's prefs.xml: the location and the default printer.
    /// </summary>
    public partial class PrefsForm : Form
    {
        /// <summary>
        /// The file MainForm.CreateMissingFiles writes when it is missing.
        /// </summary>
        public static string prefsFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EvtaTor\\Linkersoft2\\prefs.xml";

        public PrefsForm()
        {
            InitializeComponent();
            // Index 0 is the disabled entry, the fallback below.
            printerBox.Items.Add("(Printing Disabled)");
            foreach (string printer in PrinterSettings.InstalledPrinters)
                printerBox.Items.Add(printer);
            XmlDocument prefs = new XmlDocument();
            prefs.Load(prefsFilePath);
            locationBox.Text = prefs.SelectSingleNode("//Location").InnerText;
            // A saved printer not in the list leaves SelectedIndex at -1, so the disabled entry is
            // chosen.
            printerBox.SelectedItem = prefs.SelectSingleNode("//DefaultPrinter").InnerText;
            if (printerBox.SelectedIndex < 0)
                printerBox.SelectedIndex = 0;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            ws.NewLineOnAttributes = true;
            // The file is rewritten whole each time, holding only these two elements under the
            // root.
            using (XmlWriter writer = XmlWriter.Create(prefsFilePath, ws))
            {
                writer.WriteStartElement("LinkerSoftPrefs");
                writer.WriteElementString("DefaultPrinter", printerBox.SelectedItem.ToString());
                writer.WriteElementString("Location", locationBox.Text);
                writer.WriteEndDocument();
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
