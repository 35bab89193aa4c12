/*
 * Shows the product name, version and company of the running assembly in the about box's one
 * label, read from the assembly's attributes when the form is built.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Linkersoft2
{
    /// <summary>
    /// The product's name, its version and its maker.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            Assembly program = Assembly.GetExecutingAssembly();
            // Newlines split the label into three lines.
            infoLabel.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(program, typeof(AssemblyProductAttribute))).Product
                + "\nVersion " + program.GetName().Version
                + "\n" + ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(program, typeof(AssemblyCompanyAttribute))).Company;
        }
    }
}
