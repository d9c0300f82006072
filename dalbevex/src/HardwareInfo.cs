using System;
using System.Management;
namespace dalbevex
{
    /// <summary>
    /// 读取本机硬件的编号(WMI)，用作机器码。
    /// </summary>
    public class HardwareInfo
    {
        /// <summary>
        /// CPU编号 (Win32_Processor.ProcessorId)。
        /// </summary>
        public string GetCpuID()
        {
            // With several processors the id of the last instance is kept. With no instance an
            // empty string is returned.
            string cpuInfo = "";
            ManagementClass mc = new ManagementClass("Win32_Processor");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                cpuInfo = mo["ProcessorId"].ToString();
            }
            return cpuInfo;
        }
        /// <summary>
        /// C盘的卷序列号 (Win32_LogicalDisk.VolumeSerialNumber)。
        /// </summary>
        public string GetHardDiskID()
        {
            // Only drive C is read. This is the volume's serial, set when the volume is formatted,
            // not a hardware serial of the disk.
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }
    }
}
