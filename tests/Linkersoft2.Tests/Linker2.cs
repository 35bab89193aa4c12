using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvtaTor.Lnet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Linkersoft2.Tests
{
    /// <summary>
    /// The Linker2 stand-in, plugged in for one test, and the program's devices opened on it.
    /// </summary>
    public sealed class Linker2 : IDisposable
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Database = Path.Combine(Bin, "Resources", "lsft.accdb");
        public static readonly string PlugList = Path.Combine(Path.GetTempPath(), "Win32_SerialPort.txt");

        private readonly Process process;

        public Linker2()
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "Linker2.exe") + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
        }

        public void Send(string command)
        {
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
        }

        /// <summary>
        /// Opens a device on the stand-in as MainForm does and waits until every page is read.
        /// </summary>
        public LnetDevice Open()
        {
            LnetDevice device = new LnetDevice(Database);
            device.Open();
            WaitFor(() => device.IsFullyLoaded);
            return device;
        }

        /// <summary>
        /// The stand-in's model as the database describes it, with the given values read.
        /// </summary>
        public static LnetDevice Model(params short[] varsAndValues)
        {
            LnetDevice device = new LnetDevice(Database);
            device.ImportDataForCalibrateView(1);
            device.ImportDataForBalanceView(1);
            for (int i = 0; i < varsAndValues.Length; i += 2)
                device.LnetObjectArray[varsAndValues[i]].presentValue = varsAndValues[i + 1];
            return device;
        }

        /// <summary>
        /// Waits as the program's UI thread would, handling the events that the device hands to it.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Runs the action, answering each message box the program shows meanwhile as a user
        /// would; returns what they said.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> said = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate { said.AddRange(Answer(answer)); };
                timer.Start();
                action();
            }
            return said;
        }

        /// <summary>
        /// Answers each message box open now; returns what they said.
        /// </summary>
        public static List<string> Answer(DialogResult answer)
        {
            List<string> said = new List<string>();
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
            {
                said.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box).ToString());
                box.DialogResult = answer;
            }
            return said;
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                Send("quit");
                process.WaitForExit(10000);
            }
        }
    }
}
