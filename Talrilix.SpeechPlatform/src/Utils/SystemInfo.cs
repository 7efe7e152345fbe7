/*
 * Gathers machine facts: processor, OS name and version, disk size and free space, memory, MAC
 * address, screen size, local IPv4 address and disk serial numbers, through WMI queries, the
 * registry, DriveInfo and kernel32 or WinInet calls. Most getters catch their own exceptions and
 * return a fallback such as "", "0" or "unknow". Connectivity is checked two ways: InternetStat
 * reads WinInet connection flags, while InternetCheck reduces a URL to host and port and hands
 * them to TestConnectByThread, which runs TestConnect on a background thread and waits up to the
 * timeout. The two threads communicate only through the instance field isconnect, so concurrent
 * checks on one instance share that field.
 */
using TalriLix.BaseUtils;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Talrilix.SpeechPlatform.Utils
{
    public class SystemInfo
    {
        //枚举idNet连接方式
        private const int INTERNET_CONNECTION_MODEM = 1;
        /// <summary>
        /// Bit flags reported by InternetGetConnectedState; InternetStat tests them in a fixed
        /// order.
        /// </summary>
        private const int INTERNET_CONNECTION_LAN = 2;
        private const int INTERNET_CONNECTION_OFFLINE = 32;
        private const int INTERNET_CONNECTION_PROXY = 4;

        /// <summary>
        /// Each member name is used verbatim as a WMI class name in getCPUInfo's SELECT queries.
        /// </summary>
        internal enum WmiType
        {
            Win32_Processor,
            Win32_PerfFormattedData_PerfOS_Memory,
            Win32_PhysicalMemory,
            Win32_NetworkAdapterConfiguration,
            Win32_LogicalDisk
        }

        /// <summary>
        /// Result slot written by the worker thread in TestConnect and read by TestConnectByThread
        /// after Join; it is reset to false before each check.
        /// </summary>
        bool isconnect = false;
        /// <summary>
        /// Runs one WMI query per WmiType name, then for each processor appends manufacturer, name,
        /// max and current clock speed, each followed by a space; any exception gives "unknow".
        /// </summary>
        public string getCPUInfo()
        {
            try
            {
                var dic = new Dictionary<string, ManagementObjectCollection>();
                foreach (var item in Enum.GetNames(typeof(WmiType)))
                {
                    dic.Add(item, new ManagementObjectSearcher("SELECT * FROM " + item).Get());
                }
                var sb = new StringBuilder();
                foreach (ManagementObject item in dic[WmiType.Win32_Processor.ToString()])
                {
                    sb.Append(item["Manufacturer"] + " ");
                    sb.Append(item["Name"] + " ");
                    sb.Append(item["MaxClockSpeed"] + " ");
                    sb.Append(item["CurrentClockSpeed"] + " ");
                }
                return sb.ToString();
            }
            catch (Exception err)
            {
                Logger.Fatal("获取CPU信息出错：" + err);
                return "unknow";
            }
        }

        /// <summary>
        /// 获取操作系统位数
        /// </summary>
        /// <returns></returns>
        public string GetOperatorVersion()
        {
            // Returns the OperatingSystem string, platform plus version number; the processor
            // address width comes from GetPlatformInfo instead.
            return Environment.OSVersion.ToString();
        }

        public string GetOSName()
        {
            try
            {
                // A missing key or ProductName value throws NullReferenceException, which is
                // logged and turned into "".
                var myKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion");
                string osVersion = myKey.GetValue("ProductName").ToString();
                myKey.Close();
                return osVersion;
            }
            catch (Exception err)
            {
                Logger.Fatal(err.Message);
                return "";
            }
        }

        /// <summary>
        /// Sums TotalSize over every drive, then integer-divides by 1024 three times, so the result
        /// is a whole number of GiB, truncated; e.g. 500,107,862,016 bytes gives 465.
        /// </summary>
        public string GetHardInfo()
        {
            long totalSize = 0;
            try
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                foreach (DriveInfo drive in drives)
                {
                    totalSize += drive.TotalSize;
                }

                totalSize = totalSize / 1024 / 1024 / 1024;
                double hardSize = Math.Round((double)totalSize, 2, MidpointRounding.AwayFromZero);
                return hardSize.ToString();
            }
            catch
            {
                // TotalSize throws for a drive that is not ready, such as an empty optical drive;
                // here totalSize holds the sum of the drives read before that one.
                totalSize = totalSize / 1024 / 1024 / 1024;
                double hardSize = Math.Round((double)totalSize, 2, MidpointRounding.AwayFromZero);
                return hardSize.ToString();
            }
        }


        /// <summary>
        /// Reports free space in GiB with two decimals for fixed drives only: "sys[x]" for the
        /// drive named by the systemdrive variable and "cur[x]" for the drive of the current
        /// directory, matched by first letter; when both are the same drive the result looks like
        /// "sys[12.34]cur[12.34]", and no match gives "".
        /// </summary>
        public static string GetSystemHardFree()
        {
            try
            {
                StringBuilder memory = new StringBuilder();
                string systemdrive = Environment.GetEnvironmentVariable("systemdrive");
                // Only the first character is compared; for a UNC current directory it is a
                // backslash, which matches no drive letter.
                string currentDrive = Environment.CurrentDirectory.Substring(0, 1).ToUpper();
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.DriveType == DriveType.Fixed)
                    {
                        if (systemdrive != null && d.Name.Substring(0, 1).ToUpper() == systemdrive.Substring(0, 1).ToUpper())
                        {
                            var size = d.AvailableFreeSpace / 1024.0 / 1024 / 1024;
                            memory.Append("sys[" + size.ToString("0.00") + "]");
                        }
                        if (d.Name.Substring(0, 1).ToUpper() == currentDrive)
                        {
                            var size = d.AvailableFreeSpace / 1024.0 / 1024 / 1024;
                            memory.Append("cur[" + size.ToString("0.00") + "]");
                        }
                    }
                }

                return memory.ToString();
            }
            catch (Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// Reads AddressWidth from every Win32_Processor instance and keeps the last, e.g. "64";
        /// with no instance the string stays empty, int.Parse throws and the method returns "".
        /// </summary>
        public string GetPlatformInfo()
        {
            try
            {
                System.Management.ConnectionOptions options = new System.Management.ConnectionOptions();
                ManagementScope scope = new ManagementScope("//localhost", options);
                ObjectQuery oQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, oQuery);
                ManagementObjectCollection moc = searcher.Get();
                string addressWidth = "";
                foreach (ManagementObject mo in moc)
                {
                    addressWidth = mo["AddressWidth"].ToString();
                }
                var itNet = int.Parse(addressWidth);
                return itNet.ToString();
            }
            catch (Exception err)
            {
                Logger.Fatal("获取系统位数失败：" + err);
                return "";
            }
        }


        /// <summary>
        /// Field order and types follow the native MEMORYSTATUSEX layout that GlobalMemoryStatusEx
        /// fills; Sequential layout keeps that order when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct MEMORYSTATUSEX
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        /// <summary>
        /// Declared void, so the native success flag is discarded; a struct the call did not fill
        /// keeps its zeros apart from dwLength.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern void GlobalMemoryStatusEx(ref MEMORYSTATUSEX stat);

        /// <summary>
        /// dwLength must hold the struct size before the call; total physical memory is then
        /// converted to GiB and rounded to two places, e.g. 17,179,869,184 bytes gives 16 and
        /// 8,388,608,000 gives 7.81.
        /// </summary>
        public string GetMemoryInfo()
        {
            try
            {
                MEMORYSTATUSEX stat = new MEMORYSTATUSEX();
                stat.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
                GlobalMemoryStatusEx(ref stat);
                var size = Math.Round(Convert.ToDecimal(stat.ullTotalPhys) / 1024 / 1024 / 1024, 2, MidpointRounding.AwayFromZero);
                return size.ToString();
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Returns the whole status struct; if the call throws, the struct comes back with only
        /// dwLength set.
        /// </summary>
        public static MEMORYSTATUSEX GetMemoryFullInfo()
        {
            MEMORYSTATUSEX meminfo = new MEMORYSTATUSEX { dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX)) };
            try
            {
                GlobalMemoryStatusEx(ref meminfo);
                return meminfo;
            }
            catch
            {
                return meminfo;
            }
        }


        /// <summary>
        /// Returns the MAC of the last IP-enabled adapter WMI lists, as WMI formats it, or "" when
        /// none is enabled.
        /// </summary>
        public string GetMacAddress()
        {
            string mac = "";
            try
            {
                ManagementClass MC = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection MOC = MC.GetInstances();
                foreach (ManagementObject MO in MOC)
                {
                    if ((bool)MO["IPEnabled"])
                    {
                        mac = MO["MacAddress"].ToString();
                    }
                }

                return mac;
            }
            catch
            {
                // Fallback when WMI throws: the first network interface's physical address, which
                // PhysicalAddress.ToString writes as hex digits without separators; no interfaces
                // leaves "".
                List<string> iplist = new List<string>();
                NetworkInterface[] NetCardList = NetworkInterface.GetAllNetworkInterfaces();
                for (int i = 0; i < NetCardList.Length; i++)
                {
                    mac = NetCardList[i].GetPhysicalAddress().ToString();
                    return mac;
                }
            }

            return mac;
        }

        /// <summary>
        /// 获取office版本号
        /// </summary>
        /// <returns></returns>
        public string GetOfficVersion()
        {
            try
            {
                // Looks for a Word InstallRoot key with a non-empty Path value under the 14.0,
                // 12.0, 11.0 and 15.0 version keys, in that order, and returns the label of the
                // first match; none gives "", and a key without a Path value throws into the
                // catch, which also gives "".
                RegistryKey installRoot = Registry.LocalMachine;
                RegistryKey OfficeRoot2013 = installRoot.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Office\\\\15.0\\\\Word\\\\InstallRoot\\\\");
                RegistryKey OfficeRoot2010 = installRoot.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Office\\\\14.0\\\\Word\\\\InstallRoot\\\\");
                RegistryKey OfficeRoot2003 = installRoot.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Office\\\\11.0\\\\Word\\\\InstallRoot\\\\");
                RegistryKey OfficeRoot2007 = installRoot.OpenSubKey("SOFTWARE\\\\Microsoft\\\\Office\\\\12.0\\\\Word\\\\InstallRoot\\\\");
                if (OfficeRoot2010 != null && OfficeRoot2010.GetValue("Path").ToString() != "")
                {
                    return "office2010";
                }
                if (OfficeRoot2007 != null && OfficeRoot2007.GetValue("Path").ToString() != "")
                {
                    return "office2007";
                }
                if (OfficeRoot2003 != null && OfficeRoot2003.GetValue("Path").ToString() != "")
                {
                    return "office2003";
                }
                if (OfficeRoot2013 != null && OfficeRoot2013.GetValue("Path").ToString() != "")
                {
                    return "office2013";
                }
                return "";
            }
            catch (Exception err)
            {
                Logger.Fatal("获取office版本号出错：" + err);
                return "";
            }
        }

        /// <summary>
        /// Primary screen size as "width*height", e.g. "1920*1080", formatted with the invariant
        /// culture.
        /// </summary>
        public string GetScreen()
        {
            var rec = Screen.PrimaryScreen.Bounds;
            return rec.Width.ToString(CultureInfo.InvariantCulture) + "*" + rec.Height.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// WinInet call that fills dwFlag with connection-type bits and returns false when no
        /// connection is present.
        /// </summary>
        [DllImport("winInet.dll", CharSet = CharSet.Unicode)]
        //声明并初始化枚举网络连接方式的函数
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        [DllImport("winInet.dll")]
        private static extern bool InternetCheckConnection(string lpszUrl, int dwFlags, int dwReserved);

        /// <summary>
        /// Maps the flags to -1 for no connection, offline or unknown, 0 for modem, 1 for LAN and 2
        /// for proxy; the bits are tested in that order, so Desc = 6 (LAN and proxy) returns 1.
        /// </summary>
        public int InternetStat()
        {
            int Desc = 0;
            //Desc为out类型的参数.以引用的方式传递到函数InternetGetConnectedState()
            //函数的原型是:BOOL InternetGetConnectedState(out DWORD lpdwFlags, DWORD dwReserved)
            if (!InternetGetConnectedState(ref Desc, 0)) return -1;//用!号,无连接才调用为TRUE.
            if ((Desc & INTERNET_CONNECTION_OFFLINE) != 0) return -1;
            if ((Desc & INTERNET_CONNECTION_MODEM) != 0) return 0;
            //显示调制解调器连接
            if ((Desc & INTERNET_CONNECTION_LAN) != 0) return 1;
            //显示局域网连接
            if ((Desc & INTERNET_CONNECTION_PROXY) != 0) return 2;
            //显示代理服务器连接
            return -1;
        }

        /// <summary>
        /// Reduces a URL to a host and port and tests a TCP connection to them; a null or empty url
        /// gives false.
        /// </summary>
        public bool InternetCheck(string url, int timeout = 3000)
        {

            if (string.IsNullOrEmpty(url))
                return false;


            bool isHttps = url.StartsWith("https://", StringComparison.Ordinal);
            url = url.Replace("http://", "").Replace("https://", "");
            string[] spilits = url.Split(':');

            // After the scheme is stripped, "h:8080/x" gives port 8080 from the text between the
            // first colon and the next slash; without a colon the port is 443 for an https URL and
            // 80 otherwise, and unparsable port text leaves TryParse's 0.
            int port = isHttps ? 443 : 80;

            if (spilits.Length > 1)
            {
                int.TryParse(spilits[1].Split('/')[0], out port);
            }
            // The host is what remains before any ':', '/' or '\', so "h/x" and "h\x" both yield
            // "h".
            url = spilits[0];
            spilits = url.Split('/');
            url = spilits[0];
            spilits = url.Split('\\');
            url = spilits[0];

            return TestConnectByThread(url, port, timeout);
        }

        /// <summary>
        /// Runs TestConnect on a background thread and waits at most timeOut ms; if the thread has
        /// not finished, the current isconnect value, normally still false, is returned while the
        /// thread keeps running.
        /// </summary>
        private bool TestConnectByThread(string ipAddress, int port, int timeOut)
        {
            try
            {
                isconnect = false;


                ConnectThreadParameter parameter = new ConnectThreadParameter { IPAddress = ipAddress, Port = port, TimeOut = timeOut };
                Thread connecthread = new Thread(new ParameterizedThreadStart(TestConnect)) { IsBackground = true };
                connecthread.Start(parameter);

                connecthread.Join(timeOut);
                return isconnect;
            }
            catch (Exception err) {
                Logger.Fatal(err);
                return false;
            }
        }

        /// <summary>
        /// Uses the text as an IP when it parses as one, otherwise the first DNS result; a failed
        /// or empty lookup leaves ipAddress null, so the IPEndPoint constructor throws and
        /// isconnect ends false, while a Connect that returns without throwing sets it true.
        /// </summary>
        private void TestConnect(object parameter)
        {

            ConnectThreadParameter parameterObj = (ConnectThreadParameter)parameter;
            IPAddress ipAddress = null;
            if (!IPAddress.TryParse(parameterObj.IPAddress, out ipAddress))
            {
                try
                { 
                   var ips = Dns.GetHostAddresses(parameterObj.IPAddress);
                    if (ips.Length > 0) {
                        ipAddress = ips[0];
                    }                                
                }
                catch (Exception err)
                {
                   Logger.Fatal(err);
                    isconnect = false;
                }
            }
            try
            {
                IPEndPoint endPoint = new IPEndPoint(ipAddress, parameterObj.Port);
               TcpClientWithTimeout client = new TcpClientWithTimeout(ipAddress.ToString(), parameterObj.Port, parameterObj.TimeOut);
                client.Connect();
                isconnect = true;
            }
            catch(Exception err) {
                Logger.Fatal(err);
                isconnect = false;
            };
        }

        /// <summary>
        /// Returns the trimmed serial number of the first physical medium WMI lists, falling back
        /// to GetDiskSerialNumber when it is empty or when reading it throws.
        /// </summary>
        public string GetHardDiskID()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                string hDid = null;
                foreach (ManagementObject mo in searcher.Get())
                {
                    hDid = ((ManagementObject)mo)["SerialNumber"].ToString().Trim();
                    break;
                }
                return string.IsNullOrEmpty(hDid) ? GetDiskSerialNumber() : hDid;
            }
            catch
            {
                return GetDiskSerialNumber();
            }
        }

        /// <summary>
        /// Returns the first non-empty SerialNumber among the physical media, otherwise the first
        /// non-empty Win32_DiskDrive signature; a drive whose signature cannot be read is logged
        /// and skipped, and "" means nothing was found.
        /// </summary>
        private string GetDiskSerialNumber()
        {
            try
            {
                ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                string result = string.Empty;
                foreach (ManagementObject mo in mos.Get())
                {
                    if (!string.IsNullOrEmpty(mo["SerialNumber"].ToString()))
                        return mo["SerialNumber"].ToString();
                }

                ManagementObjectSearcher objMOS = new ManagementObjectSearcher();
                objMOS.Query = new SelectQuery("Win32_DiskDrive", "", new string[] { "PNPDeviceID", "signature" });
                ManagementObjectCollection.ManagementObjectEnumerator objMOC = objMOS.Get().GetEnumerator();
                while (objMOC.MoveNext())
                {
                    try
                    {
                        string signature = objMOC.Current.Properties["signature"].Value.ToString().Trim();
                        if (!string.IsNullOrEmpty(signature))
                            return signature;
                    }
                    catch (Exception err)
                    {
                        Logger.Fatal(err);
                    }
                }

                return string.Empty;
            }
            catch (Exception err)
            {
                Logger.Fatal(err);
                return string.Empty;
            }
        }

        /// <summary>
        /// Appends a fixed suffix five times, hashes the Encoding.Default bytes with MD5 and
        /// returns the last 4 of the 32 uppercase hex digits (Substring(28, 4)); Encoding.Default
        /// depends on the runtime and, on .NET Framework, on the system code page, so non-ASCII
        /// keys may hash differently across machines.
        /// </summary>
        public string getMd5Key(string key)
        {
            for (int i = 0; i < 5; i++)
            {
                key += "dragon";
            }
            byte[] inStr = Encoding.Default.GetBytes(key);
            var md5 = new MD5CryptoServiceProvider().ComputeHash(inStr);
            var str = BitConverter.ToString(md5).Replace("-", "");
            var Sb = new StringBuilder();
            return str.Substring(str.Length - 4, 4);
        }

        /// <summary>
        /// Returns the first IPv4 address listed for this host name, or "" when there is none or
        /// the lookup fails.
        /// </summary>
        public static string GetLocalIP()
        {
            try
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(Dns.GetHostName());
                for (int i = 0; i < ipHostEntry.AddressList.Length; i++)
                {
                    if (ipHostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ipHostEntry.AddressList[i].ToString();
                    }
                }
                return "";
            }
            catch (Exception err)
            {
                Logger.Fatal("获取本机IP出错:" + err.Message);
                return "";
            }
        }
    }


    /// <summary>
    /// Bundles host, port and timeout into the single object that ParameterizedThreadStart passes
    /// to TestConnect.
    /// </summary>
    class ConnectThreadParameter
    {
        public string IPAddress { get; set; }
        public int TimeOut { get; set; }
        public int Port { get; set; }
    }

}
