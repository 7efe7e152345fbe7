/*
 * Reads facts about the local Windows machine and returns most of them as display strings:
 * processor, OS name and version, disk sizes, memory, MAC and IP address, Office version, screen
 * size, network state, disk serial and admin rights. Each public method is static and stands
 * alone, with no shared state and no required call order. Data comes from WMI queries, the
 * registry, `DriveInfo`, DNS and `NetworkInformation`, or from P/Invoke calls into kernel32 and
 * wininet. Most methods catch their own exceptions and return a fallback such as "", "0" or
 * "unknow" instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Management;
using System.Security.Principal;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

namespace TalriLix.BaseUtils
{
    public class EnvironmentInfo
    {
        /// <summary>
        /// The member names are used verbatim as WMI class names in `getCPUInfo`, so renaming a
        /// member changes the query that is sent.
        /// </summary>
        internal enum WmiType//产生枚举
        {
            Win32_Processor,
            Win32_PerfFormattedData_PerfOS_Memory,
            Win32_PhysicalMemory,
            Win32_NetworkAdapterConfiguration,
            Win32_LogicalDisk
        }

        #region 某些系统方法
        /// <summary> 
        /// 系统内存状况 
        /// </summary> 
        public struct MEMORYSTATUSEX
        {
            /// <summary>
            /// Must hold the struct's own byte size before `GlobalMemoryStatusEx` is called, which
            /// is why both callers set it from `Marshal.SizeOf` first.
            /// </summary>
            public uint dwLength;
            /// <summary>
            /// Fields are marshalled in declaration order, so the order must match the native
            /// layout; reordering them would scramble every value returned.
            /// </summary>
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }
        [DllImport("kernel32.dll")] 
        private static extern void GlobalMemoryStatusEx(ref MEMORYSTATUSEX stat);
        #endregion





        /// <summary>
        /// 网络连接方式
        /// </summary>
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// Bit flags reported in `dwFlag` by `InternetGetConnectedState`; `InternetStat` tests them
        /// with bitwise AND, so several can be set at once.
        /// </summary>
        private const int INTERNET_CONNECTION_MODEM = 1;
        private const int INTERNET_CONNECTION_LAN = 2;
        private const int INTERNET_CONNECTION_OFFLINE = 32;
        private const int INTERNET_CONNECTION_PROXY = 4;

        [DllImport("winInet.dll")]
        private static extern bool InternetCheckConnection(string lpszUrl, int dwFlags, int dwReserved);

        /// <summary>
        /// 获取CPU信息
        /// </summary>
        /// <returns></returns>
        public static string getCPUInfo()
        {
            try
            {
                //创建一个WMI枚举
                var dic = new Dictionary<string, ManagementObjectCollection>();
                // A query is built for every `WmiType` member, but only the `Win32_Processor`
                // results are read below.
                foreach (string name in Enum.GetNames(typeof(WmiType)))
                {
                    dic.Add(name, new ManagementObjectSearcher("SELECT * FROM " + name).Get());
                }
                var builder = new System.Text.StringBuilder();
                // Each processor instance adds four space-separated fields, so a two-socket
                // machine produces two such groups in one string; a null property adds just its
                // separating space.
                foreach (ManagementObject cpu in dic[WmiType.Win32_Processor.ToString()])
                {
                    builder.Append(cpu["Manufacturer"]?.ToString() + " ");
                    builder.Append(cpu["Name"]?.ToString() + " ");
                    builder.Append(cpu["MaxClockSpeed"]?.ToString() + " ");
                    builder.Append(cpu["CurrentClockSpeed"]?.ToString() + " ");
                }
                return builder.ToString();
            }
            catch (Exception e)
            {
                // Any WMI failure, including one in a query whose results are never read, ends
                // here and gives "unknow".
                Logger.Fatal("获取CPU信息出错：" + e?.ToString());
                return "unknow";
            }
        }

        /// <summary>
        /// 操作系统的版本
        /// </summary>
        /// <returns></returns>
        public static string GetOperatorVersion()
        {
            return Environment.OSVersion.ToString();
        }
        /// <summary>
        /// 操作系统名称
        /// </summary>
        /// <returns></returns>
        public static string GetOSName()
        {
            try
            {
                // If the key is missing, `key` is null and the next line throws; the catch then
                // returns "".
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion");
                string os = key.GetValue("ProductName").ToString();
                key.Close();
                return os;
            }
            catch(Exception e)
            {
                Logger.Fatal(e.Message);
                return "";
            }
        }

        /// <summary>
        /// 硬盘大小
        /// </summary>
        /// <returns></returns>
        public static string GetHardInfo()
        {
            long totalSize = 0;
            try
            {
                // Sizes of all ready drives are summed, including removable and network drives; a
                // drive that is not ready is skipped rather than read, since reading its size
                // would throw.
                foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
                {
                    if (drive.IsReady)
                        totalSize += drive.TotalSize;
                }
                // Integer division truncates to whole GiB, for example 500,107,862,016 bytes gives
                // 465, so the rounding below has no fractional part to act on.
                totalSize = totalSize / 1024 / 1024 / 1024;

                double bfb = Math.Round(totalSize * 1.0, 2, MidpointRounding.AwayFromZero);
                return bfb.ToString();
            }
            catch
            {
                // If enumeration fails partway, whatever was summed so far is returned, still in
                // bytes, because the division above never ran.
                double bfb = Math.Round(totalSize*1.0, 2, MidpointRounding.AwayFromZero);
                return bfb.ToString();
            }

        }

        /// <summary>
        /// 操作系统所在硬盘剩余空间
        /// </summary>
        /// <returns></returns>
        public static string GetSystemHardFree()
        {
            try
            {
                foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
                {
                    // A drive is matched only by the exact volume label "System", not by where
                    // Windows is installed; with no such label the method returns "0".
                    if (drive.VolumeLabel == "System")
                    {
                        // Floating-point division keeps fractions, so 53,687,091,200 free bytes
                        // gives "50.00".
                        double free = drive.AvailableFreeSpace / 1024.0 / 1024.0 / 1024.0;
                        return free.ToString("0.00");
                    }
                }
                return "0";
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// 操作系统位数
        /// </summary>
        /// <returns></returns>
        public static string GetPlatformInfo()
        {
            try
            {
                ConnectionOptions mConn = new ConnectionOptions();
                ManagementScope mScope = new ManagementScope(@"//localhost", mConn);
                // `AddressWidth` is the processor's address width, typically 32 or 64.
                ObjectQuery mQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(mScope, mQuery);
                ManagementObjectCollection mobjectCol = mSearcher.Get();
                string stb = "";
                foreach (ManagementObject mObject in mobjectCol)
                {
                    // With several processors the last one read wins.
                    stb = mObject["AddressWidth"].ToString();
                }
                // If the query returned no rows, `stb` is still "" and `int.Parse` throws, which
                // the catch turns into "".
                return int.Parse(stb).ToString();

            }
            catch (Exception e)
            {
                Logger.Fatal("获取系统位数失败："+e?.ToString());
                return "";
            }
        }

        /// <summary>
        /// 内存大小
        /// </summary>
        /// <returns></returns>
        public static string GetMemoryInfo()
        {
            try
            {
                MEMORYSTATUSEX stat = new MEMORYSTATUSEX();
                // Without this size set first, the native call does not fill the struct.
                stat.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                GlobalMemoryStatusEx(ref stat);
                // Total physical bytes go to GiB with decimal precision, for example
                // 16,987,000,000 bytes gives 15.82.
                decimal  m = Math.Round(Convert.ToDecimal(stat.ullTotalPhys.ToString()) / 1024 / 1024 / 1024, 2, MidpointRounding.AwayFromZero);
                return  m.ToString();
            }
            catch
            {
                return "0";

               
            }
        }

        /// <summary>
        /// Returns the whole native memory struct, and exposes available memory, page file and
        /// virtual figures as well as the total.
        /// </summary>
        public static MEMORYSTATUSEX GetMemoryFullInfo()
        {
            var stat = new MEMORYSTATUSEX();
            stat.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            try
            {
                // If the native call throws, the exception is swallowed and the struct comes back
                // with only `dwLength` set and every other field zero.
                GlobalMemoryStatusEx(ref stat);
            }
            catch
            {

            }
            return stat;
        }


        /// <summary>
        /// 获取客户端电脑物理地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddress()
        {
            string macaddr = "";
            try
            {
                ManagementClass mc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc) 
                {
                    // Only IP-enabled adapters are considered, and the last one enumerated
                    // overwrites earlier matches.
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        macaddr = mo["MacAddress"].ToString();
                        
                    }
                }
                return macaddr;
            }
            catch
            {
                // The fallback returns the first interface's physical address without any filter,
                // which may be a loopback or virtual adapter; with no interfaces, the empty
                // `macaddr` is returned.
                List<string> list = new List<string>();
                NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
                for (int i = 0; i < adapters.Length; i++)
                {
                    macaddr = adapters[i].GetPhysicalAddress().ToString();
                    return macaddr;
                }
            }
            return macaddr;
        }

        /// <summary>
        /// 获取Office版本信息
        /// </summary>
        /// <returns></returns>
        public static string GetOfficVersion()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine;
                RegistryKey excelKey = key.OpenSubKey(@"SOFTWARE\\Microsoft\\Office\\15.0\\Word\\InstallRoot\\");//这个路径下找Word的信息。
                RegistryKey excelKey10 = key.OpenSubKey(@"SOFTWARE\\Microsoft\\Office\\14.0\\Word\\InstallRoot\\");
                RegistryKey excelKey03 = key.OpenSubKey(@"SOFTWARE\\Microsoft\\Office\\11.0\\Word\\InstallRoot\\");
                RegistryKey excelKey07 = key.OpenSubKey(@"SOFTWARE\\Microsoft\\Office\\12.0\\Word\\InstallRoot\\");

                //从注册表中查找office的安装路径，并判断用户office的版本号。
                if (excelKey10 != null && excelKey10.GetValue("Path").ToString() != "")
                {
                    return "office2010";
                }
                if (excelKey07 != null && excelKey07.GetValue("Path").ToString() != "")
                {
                    return "office2007";
                }

                if (excelKey03 != null && excelKey03.GetValue("Path").ToString() != "")
                {
                    return "office2003";
                }
                if (excelKey != null && excelKey.GetValue("Path").ToString() != "")
                {
                    return "office2013";
                }

                return "";
            }
            catch (Exception e)
            {
                Logger.Fatal("获取office版本号出错：" +e?.ToString());
                return "";
               
            }
        }



        /// <summary>
        /// 获取客户端屏幕分辨率
        /// </summary>
        /// <returns></returns>
        public static string GetScreen()
        {
            // Only the primary monitor is measured, giving for example "1920*1080"; the invariant
            // culture keeps digit grouping out of the numbers.
            Rectangle rectangle = Screen.PrimaryScreen.Bounds;
            string pm = rectangle.Width.ToString(CultureInfo.InvariantCulture)+ "*" + rectangle.Height.ToString(CultureInfo.InvariantCulture); 
            return pm;
        }

        /// <summary>
        /// 获取网络连接状态 0 : 可以访问互联网 ,1 : 局域网连接 ,2 : 代理连接 -1 : 无网络连接
        /// </summary>
        /// <returns></returns>
        public static int InternetStat()
        {

            // The native call fills `dwFlag`; a false return means no connection and gives -1
            // before any flag is looked at.
            int dwFlag = 0;
            if (!InternetGetConnectedState(ref dwFlag, 0))
            {
                return -1;
            }
            //系统此时不能访问网络
            if ((dwFlag & INTERNET_CONNECTION_OFFLINE) > 0)
            {
                return -1;
            }
            //系统可以访问网络 
            if ((dwFlag & INTERNET_CONNECTION_MODEM) > 0)
            {
                return 0;
            }
            //系统通过局域网访问网络 
            if ((dwFlag & INTERNET_CONNECTION_LAN) > 0)
            {
                return 1;
            }

            //系统通过代理访问网络 
            if ((dwFlag & INTERNET_CONNECTION_PROXY) > 0)
            {
                return 2;
            }
            return -1;
        }

        /// <summary>
        /// 获得硬盘标识
        /// </summary>
        /// <returns>硬盘标识</returns>
        public static string GetHardDiskID()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                string diskId = null;
                // Only the first physical-media row is read; a null `SerialNumber` throws and
                // falls back to the fuller search.
                foreach (ManagementObject disk in searcher.Get())
                {
                    diskId = disk["SerialNumber"].ToString().Trim();
                    break;
                }

                // An empty or all-whitespace serial also falls back, because the value was trimmed
                // first.
                return string.IsNullOrEmpty(diskId) ? GetDiskSerialNumber() : diskId;
            }
            catch
            {
               return GetDiskSerialNumber();

            }
        }

        /// <summary>
        /// Returns the first non-empty serial among all physical-media rows, untrimmed. Failing
        /// that, it returns the first non-empty drive signature from `Win32_DiskDrive`, and if
        /// neither is found, an empty string.
        /// </summary>
        private static string GetDiskSerialNumber()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                string diskId = string.Empty;

                foreach (ManagementObject disk in searcher.Get())
                {
                    if (!string.IsNullOrEmpty(disk["SerialNumber"].ToString()))
                    {
                        return disk["SerialNumber"].ToString();
                    }
                }


                    var win32DiskDriveSearcher = new ManagementObjectSearcher();
                    win32DiskDriveSearcher.Query = new SelectQuery("Win32_DiskDrive", "", new string[] { "PNPDeviceID", "signature" });
                    var physcalDriveResultCol = win32DiskDriveSearcher.Get().GetEnumerator();

                    while (physcalDriveResultCol.MoveNext())
                    {
                        // Errors are caught per drive, so a drive whose signature is null or
                        // unreadable is logged and skipped instead of ending the scan.
                        try
                        {//解析物理盘符
                            var signature = physcalDriveResultCol.Current.Properties["signature"].Value.ToString().Trim();
                            if (!string.IsNullOrEmpty(signature))
                            {
                                return signature;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                
                return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return string.Empty;
            }
        }


        /// <summary>
        /// 获取客户端IP地址
        /// </summary>
        /// <returns>返回IP，string类型</returns>
        public static string GetLocalIP()
        {
            try
            {
                // Addresses come from resolving the machine's own host name, so which IPv4 address
                // comes first depends on the DNS resolver's ordering.
                IPHostEntry IpEntry = Dns.GetHostEntry(Dns.GetHostName());
                for (int i = 0; i < IpEntry.AddressList.Length; i++)
                {
                    //从IP地址列表中筛选出IPv4类型的IP地址
                    //AddressFamily.InterNetwork表示此IP为IPv4,
                    //AddressFamily.InterNetworkV6表示此地址为IPv6类型
                    if (IpEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        return IpEntry.AddressList[i].ToString();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// 检查当前是否使用管理员权限
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            try
            {
                // The check runs against the current process token; under UAC, an administrator
                // account that is not elevated usually reports false here.
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
                return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception ex)
            {
               Logger.Error(ex);
                return false;
            }
        }
    }
}
