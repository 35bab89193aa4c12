/*
 * Exercises the link to the Linker2 helper from end to end. It covers reading the controller and
 * model data on open, closing the loading dialog despite an open question box, and finding the
 * port from the plug list. It also covers lost links, unplugging, model changes, restarts and an
 * unreadable database. Each live test wraps the helper in a using block so it is torn down
 * afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvtaTor.Lnet;
using Xunit;

namespace Linkersoft2.Tests
{
    public class LinkTests
    {
        [Fact]
        public void OpenedDeviceReadsTheControllerAndItsModelData()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                Assert.Equal("PIC", device.ControllerName);
                // Variable 8 holds firmware 105 and variable 22 holds 1200, as the helper reports
                // them.
                Assert.Equal(105, device[8].presentValue);
                Assert.Equal(1200, device[22].presentValue);
                Assert.Equal("Operating Mode", device[7].description);
                Assert.Equal("Heat", device[7].enumItems[1].enumString);
                // Variable 20 needs a newer firmware; the ones after it keep their own rows.
                Assert.False(device[20].active);
                Assert.Equal("Box Size", device[21].description);
                Assert.Equal("K Factor", device[22].description);
                device.Close();
            }
        }

        [Fact]
        public void TheLoadingDialogClosesOnceLoadedThoughAQuestionWasOpenMeanwhile()
        {
            using (new Linker2())
            {
                LnetDevice device = new LnetDevice(Linker2.Database);
                device.Open();
                LoadingForm loading = new LoadingForm(device);
                bool stuck = false;
                int loadedTicks = 0;
                DateTime answered = DateTime.MaxValue;
                // The question is asked while the pages are read, and answered after the last.
                loading.Shown += delegate
                {
                    MessageBox.Show("Update now?", "Update Available", MessageBoxButtons.YesNo);
                    answered = DateTime.Now;
                };
                using (Timer timer = new Timer { Interval = 100 })
                {
                    timer.Tick += delegate
                    {
                        // Ticks come every 100 ms. Ticks are counted only once loading is done, so
                        // the answer goes out on the tenth, about a second later. Until then,
                        // answered is DateTime.MaxValue and the difference is negative, so the
                        // 15-second stuck check can fire only after the box is answered.
                        if (device.IsFullyLoaded && ++loadedTicks == 10)
                            Linker2.Answer(DialogResult.No);
                        else if (DateTime.Now - answered > TimeSpan.FromSeconds(15))
                        {
                            stuck = true;
                            // Closing here ends the modal loop, so the test fails instead of
                            // hanging.
                            loading.Close();
                        }
                    };
                    timer.Start();
                    loading.ShowDialog();
                }
                Assert.False(stuck);
                Assert.True(device.IsFullyLoaded);
                device.Close();
            }
        }

        [Fact]
        public void TheLinker2IsFoundWhereverWmiListsIt()
        {
            using (new Linker2())
            {
                string[] plugged = File.ReadAllLines(Linker2.PlugList);
                // A serial-port entry is added to the plug list to check that the adapter is still
                // chosen; the finally block restores the list.
                File.AppendAllText(Linker2.PlugList, "ACPI\\PNP0501\\1 /dev/ttyS0\n");
                try
                {
                    LnetDevice device = new LnetDevice(Linker2.Database);
                    device.Open();
                    Assert.Equal(Path.Combine(Path.GetTempPath(), "linker2-pc"), device.PortName);
                    device.Close();
                }
                finally
                {
                    File.WriteAllLines(Linker2.PlugList, plugged);
                }
            }
            // Once the helper is disposed, opening fails.
            Assert.ThrowsAny<System.Exception>(() => new LnetDevice(Linker2.Database).Open());
        }
    
        [Fact]
        public void LostLinkIsShownLoggedInDebugModeAndReadAgainWhenBack()
        {
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EvtaTor", "Linkersoft2", "disconlog.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            // The log is deleted first, so the later check sees only entries from this run.
            File.Delete(log);
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                device.DebugMode = true;
                StatusForm status = new StatusForm(device);
                Control statusLabel = status.Controls["statusLabel"];
                // Reading Handle creates it, which runs OnHandleCreated and subscribes the status
                // text to the device's events.
                Assert.NotEqual(IntPtr.Zero, status.Handle);
                Assert.Contains("Link: Connected", statusLabel.Text);
                Assert.Contains("Firmware version: 105", statusLabel.Text);
                linker.Send("pause");
                Linker2.WaitFor(() => statusLabel.Text.Contains("Link: Disconnected"));
                // A lost link drops the loaded state, and in debug mode it is written to the
                // disconnect log.
                Assert.False(device.IsFullyLoaded);
                Assert.Contains("SendDisconnected", File.ReadAllText(log));
                linker.Send("resume");
                Linker2.WaitFor(() => statusLabel.Text.Contains("All pages loaded: Yes"));
                status.Close();
                device.Close();
            }
        }

        [Fact]
        public void UnpluggedAdapterIsReportedAsDisconnectedWithThePortClosed()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                bool disconnected = false;
                // Records whether the port was already closed when Disconnected fired.
                device.Disconnected += delegate { disconnected = !device.USBConnected; };
                linker.Send("quit");
                Linker2.WaitFor(() => disconnected);
            }
        }

        [Fact]
        public void ModelChangeToAnUnsupportedControllerIsReportedByName()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                bool changed = false;
                device.ControllerChanged += delegate { changed = true; };
                // Setting variable 5 through the helper changes the controller model: 7 gives the
                // unsupported PRTU, and 2 goes back to Prodigy.
                linker.Send("set 5 7");
                Linker2.WaitFor(() => changed);
                Assert.Equal("PRTU", device.ControllerName);
                Assert.DoesNotContain((Controllers)device.ControllerModel, MainForm.supportedControllers);
                // Its model data is read with variables 0 and 1 missing, and a model with no rows
                // leaves every variable inactive; the link stays up through both.
                Linker2.WaitFor(() => device[2].active && !device[0].active);
                linker.Send("set 5 2");
                // Back on Prodigy, pages are read again and variable 2 becomes inactive.
                Linker2.WaitFor(() => device.ControllerName == "Prodigy" && device.CurrentPage != 0 && !device[2].active);
                Assert.True(device.USBConnected);
                device.Close();
            }
        }

        [Fact]
        public void WarmAndColdRestartsReadTheControllerAgain()
        {
            using (Linker2 linker = new Linker2())
            {
                LnetDevice device = linker.Open();
                int disconnects = 0;
                device.Disconnected += delegate { disconnects++; };
                device.RebootStackWarm();
                // Each restart should drop the link once and then reload every page, counted
                // through Disconnected.
                Linker2.WaitFor(() => disconnects == 1 && device.IsFullyLoaded);
                device.RebootStackCold();
                Linker2.WaitFor(() => disconnects == 2 && device.IsFullyLoaded);
                Assert.True(device.USBConnected);
                device.Close();
            }
        }

        [Fact]
        public void UnreadableDatabaseRaisesDatabaseError()
        {
            string broken = Path.Combine(Path.GetTempPath(), "broken.accdb");
            File.WriteAllText(broken, "not a database");
            // Both a file that is not a database and a missing path should give version 0.0 and
            // raise DatabaseError.
            foreach (string file in new[] { broken, broken + ".missing" })
            {
                LnetDevice device = new LnetDevice(file);
                bool raised = false;
                device.DatabaseError += delegate { raised = true; };
                Assert.Equal("0.0", device.GetDBVersion());
                Assert.True(raised);
            }
        }
    }
}
