// Stand-in for WMI (System.Management), which Mono does not implement. It answers the two queries
// HardwareInfo makes from this machine's own data: Win32_Processor.ProcessorId and the system
// drive's Win32_LogicalDisk.VolumeSerialNumber (drive C: is the root filesystem here).
namespace System.Management
{
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName] { get { return props[propertyName]; } }

        public object GetPropertyValue(string propertyName) { return props[propertyName]; }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal readonly string path;

        public ManagementObject() { }

        public ManagementObject(string path) { this.path = path; }

        /// <summary>
        /// Loads a win32_logicaldisk object: the volume serial is the low word of the root
        /// filesystem's f_fsid (statfs; for ext4 it is derived from the filesystem UUID).
        /// </summary>
        public void Get()
        {
            if (!path.StartsWith("win32_logicaldisk.", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException(path);
            byte[] buf = new byte[256];
            if (statfs("/", buf) != 0) throw new IOException("statfs /");
            props["DeviceID"] = "C:";
            props["VolumeSerialNumber"] = BitConverter.ToUInt32(buf, 56).ToString("X8"); // f_fsid on 64-bit Linux
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int statfs(string path, byte[] buf);
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : base(path) { }

        /// <summary>
        /// Win32_Processor only: one instance whose ProcessorId is, as on x86 Windows, the CPUID
        /// leaf 1 EDX feature word followed by the EAX signature. The feature word is the kernel's
        /// AT_HWCAP (CPUID.1:EDX on x86); the signature comes from /proc/cpuinfo (MIDR on ARM).
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            if (!path.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException(path);
            Dictionary<string, string> cpu = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                if (line.Trim() == "") break;
                int i = line.IndexOf(':');
                if (i > 0) cpu[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            uint sig;
            if (cpu.ContainsKey("cpu family"))
            {
                uint f = N(cpu["cpu family"]), m = N(cpu["model"]), s = N(cpu["stepping"]);
                sig = s | (m & 0xF) << 4 | Math.Min(f, 15u) << 8 | (m >> 4) << 16 | (f > 15 ? f - 15 : 0) << 20;
            }
            else
            {
                sig = N(cpu["CPU implementer"]) << 24 | N(cpu["CPU variant"]) << 20 | 0xFu << 16 | N(cpu["CPU part"]) << 4 | N(cpu["CPU revision"]);
            }
            ManagementObject o = new ManagementObject();
            o.props["ProcessorId"] = Hwcap().ToString("X8") + sig.ToString("X8");
            return new ManagementObjectCollection(new ManagementBaseObject[] { o });
        }

        private static uint N(string v)
        {
            return v.StartsWith("0x") ? Convert.ToUInt32(v.Substring(2), 16) : uint.Parse(v);
        }

        private static uint Hwcap()
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead("/proc/self/auxv")))
            {
                while (true)
                {
                    ulong type = r.ReadUInt64(), value = r.ReadUInt64();
                    if (type == 16) return (uint)value; // AT_HWCAP
                    if (type == 0) return 0;
                }
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly ManagementBaseObject[] items;

        internal ManagementObjectCollection(ManagementBaseObject[] items) { this.items = items; }

        public int Count { get { return items.Length; } }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}
