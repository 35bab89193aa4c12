/*
 * Starts MainForm with the LNETUPDATES address pointing at no file, and counts AutoUpdater's
 * ProcessCompleteEvent reports until the expected number of checks has finished. One test checks
 * that beta.xml is read into the beta menu item and that a confirmed click writes False back. The
 * other checks when CompareInstalledDbVersion replaces the working database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using EvtaTor.Lnet;
using Xunit;

namespace Linkersoft2.Tests
{
    public class UpdateTests
    {
        private static readonly string betaXml = Path.Combine(MainForm.appDataDir, "beta.xml");
        /// <summary>
        /// Counts the update reports; xUnit builds a new instance for each test, so it starts at
        /// zero every time.
        /// </summary>
        private int reports;

        public UpdateTests()
        {
            Directory.CreateDirectory(MainForm.appDataDir);
        }

        /// <summary>
        /// Starts the program's main form as Program does, with no update server to be reached,
        /// and lets its update checks report.
        /// </summary>
        private MainForm Start(int checks, Action<MainForm> action = null)
        {
            Environment.SetEnvironmentVariable("LNETUPDATES", "file:///nonexistent");
            Environment.CurrentDirectory = Linker2.Bin;
            // The test host's base folder lacks the installed program's trailing separator.
            MainForm.programDir = Path.Combine(Linker2.Bin, " ").TrimEnd();
            ProcessCompleteHandler counter = delegate { reports++; };
            AutoUpdater.ProcessCompleteEvent += counter;
            MainForm form = new MainForm();
            if (action != null)
                action(form);
            Linker2.WaitFor(() => reports == checks);
            // ProcessCompleteEvent is static, so the handler is removed to keep it from counting
            // reports in later tests.
            AutoUpdater.ProcessCompleteEvent -= counter;
            return form;
        }

        [Fact]
        public void TheBetaChoiceIsReadAtStartAndWrittenOnTheSwitch()
        {
            File.WriteAllText(betaXml, "<LinkerSoftPrefs><BetaDatabase>True</BetaDatabase></LinkerSoftPrefs>");
            ToolStripMenuItem useBeta = null;
            MainForm form = Start(3, delegate (MainForm started)
            {
                useBeta = (ToolStripMenuItem)typeof(MainForm).GetField("useBetaDatabaseToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(started);
                Assert.True(useBeta.Checked);
                Linker2.Answering(DialogResult.Yes, useBeta.PerformClick);
            });
            Assert.False(useBeta.Checked);
            Assert.Contains("<BetaDatabase>False</BetaDatabase>", File.ReadAllText(betaXml));
            form.Dispose();
        }

        [Fact]
        public void TheWorkingDatabaseIsRefreshedOnlyFromANewerInstalledOne()
        {
            string root = Path.GetFullPath(Path.Combine(Linker2.Bin, "..", "..", "..", "..", ".."));
            string beta = Path.Combine(root, "stubs", "updates", "Linkersoft2", "db", "beta", "lsft.accdb");
            File.Copy(beta, MainForm.databaseFilePath, true);
            MainForm form = Start(2);
            Assert.Equal("1.2", new LnetDevice(MainForm.databaseFilePath).GetDBVersion());
            // A file that is not a database leaves no readable version, and the next assert
            // expects the installed 1.1 copy to have replaced it.
            File.WriteAllText(MainForm.databaseFilePath, "not a database");
            form.CompareInstalledDbVersion();
            Assert.Equal("1.1", new LnetDevice(MainForm.databaseFilePath).GetDBVersion());
            // An installed 1.10 is newer than a working 1.2.
            string programDir = MainForm.programDir;
            MainForm.programDir = Path.Combine(Path.GetTempPath(), "installed", " ").TrimEnd();
            string installed = MainForm.programDir + "Resources/lsft.accdb";
            Directory.CreateDirectory(Path.GetDirectoryName(installed));
            File.Copy(Linker2.Database, installed, true);
            // As strings, 1.10 would sort before 1.2, so the assert below holds only if each
            // dotted part is compared as a number, 10 against 2. WaitForExit makes sure the row
            // exists before the compare.
            Process.Start("sqlite3", installed + " \"INSERT INTO Versions (Version) VALUES ('1.10')\"").WaitForExit();
            File.Copy(beta, MainForm.databaseFilePath, true);
            form.CompareInstalledDbVersion();
            // programDir is restored before asserting, so a failing assert does not leave the temp
            // folder in use for other tests.
            MainForm.programDir = programDir;
            Assert.Equal("1.10", new LnetDevice(MainForm.databaseFilePath).GetDBVersion());
            form.Dispose();
        }
    }
}
