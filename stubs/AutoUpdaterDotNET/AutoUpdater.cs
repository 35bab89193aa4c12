// Stand-in for the program's own fork of AutoUpdater.NET, which can't be had here. Start checks
// an appcast (<item><version>..</version><url>..</url></item>) in the background and raises
// ProcessCompleteEvent on the caller's (UI) thread: false with the reason when there is no newer
// version or the check fails; for a newer one it asks, then downloads. Software: the installer
// goes to the temp folder and is started, and the program exits. Database: the file goes into
// CommonApplicationData\<company>\<product>\ under the url's file name, and the program restarts.
// Setting: the environment variable LNETUPDATES, when set, replaces
// https://www.lnetupdates.example at the start of each url (a file:// folder or a local address).
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public enum UpdateType
    {
        Software,
        Database
    }

    public delegate void ProcessCompleteHandler(bool successful, string message);

    public static class AutoUpdater
    {
        private const string Server = "https://www.lnetupdates.example";

        public static event ProcessCompleteHandler ProcessCompleteEvent;

        public static void Start(string appCastUrl, Version currentVersion, UpdateType updateType)
        {
            SynchronizationContext caller = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    XmlDocument appCast = new XmlDocument();
                    using (WebClient client = new WebClient())
                        appCast.LoadXml(client.DownloadString(Locate(appCastUrl)));
                    Version webVersion = new Version(appCast.SelectSingleNode("//item/version").InnerText.Trim());
                    string url = Locate(appCast.SelectSingleNode("//item/url").InnerText.Trim());
                    if (webVersion <= currentVersion)
                        Report(caller, false, "There is no update available. Version " + currentVersion + " is the latest.");
                    else
                        caller.Post(delegate { Offer(caller, updateType, currentVersion, webVersion, url); }, null);
                }
                catch (Exception e)
                {
                    Report(caller, false, "The update check failed: " + e.Message);
                }
            });
        }

        private static string Locate(string url)
        {
            string server = Environment.GetEnvironmentVariable("LNETUPDATES");
            if (!string.IsNullOrEmpty(server) && url.StartsWith(Server))
                return server.TrimEnd('/') + url.Substring(Server.Length);
            return url;
        }

        private static void Report(SynchronizationContext caller, bool successful, string message)
        {
            caller.Post(delegate
            {
                ProcessCompleteHandler handler = ProcessCompleteEvent;
                if (handler != null)
                    handler(successful, message);
            }, null);
        }

        private static void Offer(SynchronizationContext caller, UpdateType updateType, Version currentVersion, Version webVersion, string url)
        {
            string question = "A new " + updateType.ToString().ToLower() + " version " + webVersion + " is available. You have version " + currentVersion + ". Update now?";
            if (MessageBox.Show(question, "Update Available", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                Report(caller, false, "The update to version " + webVersion + " was declined.");
                return;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    Assembly program = Assembly.GetEntryAssembly();
                    string folder = Path.GetTempPath();
                    if (updateType == UpdateType.Database)
                    {
                        string company = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(program, typeof(AssemblyCompanyAttribute))).Company;
                        string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(program, typeof(AssemblyProductAttribute))).Product;
                        folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), company, product);
                    }
                    string file = Path.Combine(folder, Path.GetFileName(new Uri(url).LocalPath));
                    using (WebClient client = new WebClient())
                        client.DownloadFile(url, file);
                    Report(caller, true, "Version " + webVersion + " was downloaded.");
                    caller.Post(delegate
                    {
                        // The stand-in installer is a shell script; the program restarts under the runtime that runs it now.
                        if (updateType == UpdateType.Software)
                            Process.Start("sh", "\"" + file + "\"");
                        else
                            Process.Start(Process.GetCurrentProcess().MainModule.FileName, "\"" + program.Location + "\"");
                        // The forms close first; the process then ends even when a dialog's loop still runs.
                        Application.Exit();
                        Environment.Exit(0);
                    }, null);
                }
                catch (Exception e)
                {
                    Report(caller, false, "The update download failed: " + e.Message);
                }
            });
        }
    }
}
