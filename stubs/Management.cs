// Stand-in for System.Management (WMI), compiled as source into 002_WiFiTH and 004_FieldUpdate: Mono's
// ManagementObjectSearcher.Get() throws NotImplementedException. It answers the one query the programs make,
// "select * from Win32_SerialPort", from this machine's serial devices: the entries of /dev/serial/by-id, or of the
// folder named by the environment variable WIFI_SERIAL_DIR. Each Name is "<entry name> (<device path>)". Any other
// query (the network adapters of globalclass.getNetworkInfo) finds nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementObject(string name, string deviceId)
        {
            properties["Name"] = name;
            properties["Caption"] = name;
            properties["DeviceID"] = deviceId;
        }

        /// <summary>
        /// A property name the object does not hold gives null in this stub, unlike
        /// System.Management, which throws ManagementException for it.
        /// </summary>
        public object this[string propertyName]
        {
            get { return properties.ContainsKey(propertyName) ? properties[propertyName] : null; }
        }

        public override string ToString()
        {
            return properties["Name"].ToString();
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public IEnumerator<ManagementObject> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementScope
    {
        public ManagementScope(string path)
        {
        }

        /// <summary>
        /// Connect does nothing here and never fails, unlike System.Management, which connects to
        /// the WMI namespace of the scope's path and throws when it cannot.
        /// </summary>
        public void Connect()
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        /// <summary>
        /// The scope is ignored; every query runs against this machine's serial devices.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(query.QueryString)
        {
        }

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectSearcher(string scope, string queryString) : this(queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> found = new List<ManagementObject>();
            if (query.ToLowerInvariant().Contains("win32_serialport"))
            {
                string folder = Environment.GetEnvironmentVariable("WIFI_SERIAL_DIR");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = "/dev/serial/by-id";
                }
                if (Directory.Exists(folder))
                {
                    List<string> entries = new List<string>(Directory.GetFileSystemEntries(folder));
                    entries.Sort(StringComparer.Ordinal);
                    foreach (string entry in entries)
                    {
                        found.Add(new ManagementObject(Path.GetFileName(entry) + " (" + entry + ")", entry));
                    }
                }
            }
            return new ManagementObjectCollection(found);
        }

        public void Dispose()
        {
        }
    }
}
