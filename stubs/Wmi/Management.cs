// Stand-in for System.Management (WMI), which Mono does not implement. A query
// "SELECT * FROM <class>" is answered with one object per line of the plug-and-play list
// <temp folder>/<class>.txt, each line "PNPDeviceID DeviceID". The Linker2 stand-in writes
// its line to Win32_SerialPort.txt while it is plugged in.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public ManagementObject(string pnpDeviceId, string deviceId)
        {
            properties["PNPDeviceID"] = pnpDeviceId;
            properties["DeviceID"] = deviceId;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.queryString = queryString;
        }

        public List<ManagementObject> Get()
        {
            List<ManagementObject> found = new List<ManagementObject>();
            string wmiClass = queryString.Substring(queryString.LastIndexOf(' ') + 1);
            string list = Path.Combine(Path.GetTempPath(), wmiClass + ".txt");
            if (File.Exists(list))
            {
                foreach (string line in File.ReadAllLines(list))
                {
                    string[] fields = line.Split(new[] { ' ' }, 2);
                    if (fields.Length == 2)
                        found.Add(new ManagementObject(fields[0], fields[1]));
                }
            }
            return found;
        }
    }
}
