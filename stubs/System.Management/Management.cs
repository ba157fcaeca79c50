// Stand-in for Windows' WMI library System.Management, for running under Mono on Linux.
// Only the members the project calls; the WMI classes it asks for are answered from this machine:
// Win32_Processor (/proc/cpuinfo), Win32_DiskDrive (/sys/block), Win32_NetworkAdapterConfiguration (/sys/class/net).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementClass : ManagementObject
    {
        private readonly string _class;

        public ManagementClass(string path)
        {
            _class = path.Substring(path.LastIndexOf(':') + 1);
        }

        public ManagementObjectCollection GetInstances()
        {
            switch (_class)
            {
                case "Win32_Processor": return new ManagementObjectCollection(Processors());
                case "Win32_DiskDrive": return new ManagementObjectCollection(DiskDrives());
                case "Win32_NetworkAdapterConfiguration": return new ManagementObjectCollection(Adapters());
            }
            throw new ManagementException("Invalid class " + _class);
        }

        // One instance per physical package. ProcessorId as Windows gives it: the CPUID(1) EDX
        // feature bits then the EAX signature, each as 8 hex digits.
        private static IEnumerable<ManagementObject> Processors()
        {
            string[] edxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep",
                "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr",
                "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };
            var seen = new HashSet<string>();
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var f = new Dictionary<string, string>();
                foreach (string line in block.Split('\n'))
                {
                    int i = line.IndexOf(':');
                    if (i > 0) f[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
                if (!f.ContainsKey("processor") || !seen.Add(Get(f, "physical id"))) continue;
                uint family = uint.Parse("0" + Get(f, "cpu family")), model = uint.Parse("0" + Get(f, "model")),
                    stepping = uint.Parse("0" + Get(f, "stepping"));
                uint eax = (stepping & 0xF) | (model & 0xF) << 4 | Math.Min(family, 0xF) << 8 | (model >> 4) << 16
                    | (family > 0xF ? family - 0xF : 0) << 20;
                uint edx = 0;
                foreach (string flag in Get(f, "flags").Split(' '))
                {
                    int bit = Array.IndexOf(edxFlags, flag);
                    if (flag != "" && bit >= 0) edx |= 1u << bit;
                }
                var mo = new ManagementObject();
                mo.Set("ProcessorId", edx.ToString("X8") + eax.ToString("X8"));
                yield return mo;
            }
        }

        private static IEnumerable<ManagementObject> DiskDrives()
        {
            foreach (string dev in Directory.GetDirectories("/sys/block").OrderBy(d => d, StringComparer.Ordinal))
            {
                string name = Path.GetFileName(dev), model = Path.Combine(dev, "device/model");
                if (name.StartsWith("loop") || name.StartsWith("ram") || name.StartsWith("zram")) continue;
                var mo = new ManagementObject();
                // A device without a model file reports its block-device name as Model, which the
                // Windows class, reading the drive's own model string, does not do.
                mo.Set("Model", File.Exists(model) ? File.ReadAllText(model).Trim() : name);
                yield return mo;
            }
        }

        // IPEnabled: the interface is up (IFF_UP) and not loopback (IFF_LOOPBACK).
        private static IEnumerable<ManagementObject> Adapters()
        {
            foreach (string dev in Directory.GetDirectories("/sys/class/net").OrderBy(d => d, StringComparer.Ordinal))
            {
                string flagText = File.ReadAllText(Path.Combine(dev, "flags")).Trim();
                int flags = int.Parse(flagText.Substring(2), NumberStyles.HexNumber);
                bool loopback = (flags & 0x8) != 0;
                var mo = new ManagementObject();
                mo.Set("IPEnabled", (flags & 0x1) != 0 && !loopback);
                mo.Set("MacAddress", loopback ? null : File.ReadAllText(Path.Combine(dev, "address")).Trim().ToUpperInvariant());
                yield return mo;
            }
        }

        private static string Get(Dictionary<string, string> f, string key)
        {
            string v;
            return f.TryGetValue(key, out v) ? v : "";
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _items;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> items)
        {
            _items = items.ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Disposing does nothing in this stub, whereas the real collection releases the WMI
        /// objects behind it.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, PropertyData> _props = new Dictionary<string, PropertyData>();

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }

        public object this[string propertyName]
        {
            get { return Property(propertyName).Value; }
            set { Set(propertyName, value); }
        }

        internal void Set(string name, object value)
        {
            PropertyData p;
            if (!_props.TryGetValue(name, out p)) _props[name] = p = new PropertyData(name);
            p.Value = value;
        }

        internal PropertyData Property(string name)
        {
            PropertyData p;
            if (!_props.TryGetValue(name, out p)) throw new ManagementException("Not found: " + name);
            return p;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        /// <summary>
        /// The method name is ignored and an empty object comes back, unlike System.Management,
        /// which returns an object already holding that method's input parameters; here a property
        /// exists only once the caller sets it through the indexer.
        /// </summary>
        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        // SetDNSServerSearchOrder records the servers on this adapter only; the system's resolver is left alone.
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            // The options argument is ignored and any other method name throws; the reported
            // ReturnValue is always 0, where the real call passes back the result code the WMI
            // provider gives.
            if (methodName != "SetDNSServerSearchOrder") throw new ManagementException("Invalid method " + methodName);
            Set("DNSServerSearchOrder", inParameters["DNSServerSearchOrder"]);
            var result = new ManagementBaseObject();
            result.Set("ReturnValue", 0u);
            return result;
        }
    }

    public class InvokeMethodOptions
    {
    }

    public class PropertyData
    {
        internal PropertyData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public object Value { get; set; }
    }

    public class PropertyDataCollection
    {
        private readonly ManagementBaseObject _owner;

        internal PropertyDataCollection(ManagementBaseObject owner)
        {
            _owner = owner;
        }

        public PropertyData this[string propertyName]
        {
            get { return _owner.Property(propertyName); }
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
