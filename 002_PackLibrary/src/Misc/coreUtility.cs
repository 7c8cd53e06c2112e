/*
 * Static helpers that share device records between processes through shared memory and drive
 * protocol libraries. writeSharedDatas lays a dictionary of SharedData records out back to back,
 * with the first flagged as head and carrying the count. readSharedDatas reads that layout back
 * into a map keyed by MAC and into a device list. Other helpers load database and logger settings
 * through ParameterLoader, build and parse the Entry XML for configuration pairs, check for
 * running processes, normalise model names, escape XML characters and log the ARP table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using PackLibrary.Data;
using PackLibrary.Access;
using PackLibrary.Protocols;
using PackLibrary.DAL;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Net;
using System.ComponentModel;
using log4net;
using System.Diagnostics;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;

namespace PackLibrary.Misc
{
    public class CoreUtility
    {
        /// <summary>
        /// Passing false disables file system redirection for the WOW64 subsystem, passing true enables it again.
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        [DllImport("Kernel32.Dll", EntryPoint = "Wow64EnableWow64FsRedirection")]
        public static extern bool enableWow64FSRedirection(bool enable);

        /// <summary>
        /// Native call that returns the ARP table. It is called once with a null buffer to learn
        /// the size, then again with a buffer of that size.
        /// </summary>
        [DllImport("IpHlpApi.dll")]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern Int32 GetIpNetTable(IntPtr pIpNetTable,
            [MarshalAs(UnmanagedType.U4)] ref int pdwSize, bool bOrder);
        private const int MAXLEN_PHYSADDR = 8;
        /// <summary>
        /// Win32 error code that the sizing call returns when the buffer is too small.
        /// </summary>
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// 将待写入网络的列表数据写到共享空间
        /// </summary>
        /// <param name="memoryControler"></param>
        /// <param name="sharedMap"></param>
        public static void writeSharedDatas(ShareMemoryControler<SharedData> memoryControler, Dictionary<string, SharedData> sharedMap)
        {
            // If the space cannot be opened, nothing is written and the existing shared contents
            // stay as they are.
            if (!memoryControler.openSpace())
            {
                return;
            }
            if (sharedMap.Count > 0)
            {
                // The first entry in dictionary order becomes the head. The foreach below walks
                // the same order, so the head is also the record written at offset 0, where
                // readSharedDatas looks for it.
                KeyValuePair<string, SharedData> pair = sharedMap.ElementAt(0);
                SharedData sharedData = sharedMap[pair.Key];

                sharedData.IsHead = true;
                sharedData.TotalDatas = sharedMap.Count;
                // The flagged copy is stored back under its key so that the loop writes the head
                // with IsHead and TotalDatas set.
                sharedMap[pair.Key] = sharedData;

                int i = 1;
                foreach (KeyValuePair<string, SharedData> item in sharedMap)
                {
                    SharedData singleData = item.Value;
                    byte[] byteArr = memoryControler.structToByteArr(singleData);
                    // Records are packed back to back at (i - 1) times the marshalled record size,
                    // so three 200-byte records land at 0, 200 and 400. An empty map writes
                    // nothing and leaves earlier records in place.
                    memoryControler.writeDataToSharedSpace(byteArr, (i - 1) * Marshal.SizeOf(singleData));
                    i++;
                }
            }
        }

        /// <summary>
        /// 读取共享空间中的数据,将其反序列化输出至sharedMap
        /// </summary>
        /// <param name="memoryControler"></param>
        /// <param name="sharedMap"></param>
        /// <param name="devList"></param>
        /// <param name="getActived"></param>
        public static void readSharedDatas(ShareMemoryControler<SharedData> memoryControler, Dictionary<string, SharedData> sharedMap, List<Device> devList, bool getActived)
        {
            if (!memoryControler.openSpace())
            {
                return;
            }
            // Both outputs are cleared only after the space opens. If opening fails, they keep
            // whatever they held.
            sharedMap.Clear();
            devList.Clear();
            SharedData sharedData = new SharedData();
            int length = Marshal.SizeOf(sharedData);
            sharedData = memoryControler.readDataFromSharedSpace(0, length);
            // An empty DataName in the first record is taken to mean nothing has been written, and
            // both outputs stay empty.
            if (!sharedData.DataName.Equals(string.Empty))
            {
                int totalNum = sharedData.TotalDatas;
                Device theDevice = sharedData.TheDevice;
                getDeviceStatusStr(ref theDevice);
                sharedData.TheDevice = theDevice;
                // Keyed by MAC, so a second record with the same MacID makes Add throw.
                sharedMap.Add(theDevice.MacID, sharedData);
                // With getActived set, devices whose Status is 1 are left out of devList but still
                // go into sharedMap.
                if (getActived)
                {
                    if (!(theDevice.Status == 1))
                    {
                        devList.Add(theDevice);
                    }
                }
                else
                {
                    devList.Add(theDevice);
                }
                // The remaining records are read only when the first is flagged as head. With
                // TotalDatas 3, the loop reads offsets length and 2 * length; a first record
                // without the flag is read alone.
                if (sharedData.IsHead && totalNum > 1)
                {
                    for (int i = 1; i < totalNum; i++)
                    {
                        SharedData readData = memoryControler.readDataFromSharedSpace(i * length, length);
                        Device device = readData.TheDevice;
                        getDeviceStatusStr(ref device);
                        readData.TheDevice = device;
                        sharedMap.Add(readData.TheDevice.MacID, readData);
                        if (getActived)
                        {
                            if (!(device.Status == 1))
                            {
                                devList.Add(device);
                            }
                        }
                        else
                        {
                            devList.Add(device);
                        }
                    }
                }
            }
        }

        private static void getDeviceStatusStr(ref Device theDevice)
        {
            int statusCode = theDevice.Status;
            // Enum.Parse accepts any numeric string, so a status with no named DeviceStatus member
            // still parses, and StatusStr becomes the number itself: 7 gives "7".
            DeviceStatus statusEnum = (DeviceStatus)Enum.Parse(typeof(DeviceStatus), statusCode.ToString());
            theDevice.StatusStr = statusEnum.ToString();
        }

        /// <summary>
        /// 字符串转换为byte数组
        /// </summary>
        /// <param name="someStr">字符串</param>
        /// <returns></returns>
        public static byte[] StrToByteArr(string someStr)
        {
            byte[] retByteArr;
            List<byte> tmpList = new List<byte>();
            // ASCII encoding gives one byte per character and turns each character outside 0 to
            // 127 into a question mark.
            tmpList.AddRange(Encoding.ASCII.GetBytes(someStr));
            retByteArr = tmpList.ToArray();
            return retByteArr;
        }
        /// <summary>
        /// byte数组转换为字符串
        /// </summary>
        /// <param name="byteArr"></param>
        /// <returns></returns>
        public static string ByteArrToString(byte[] byteArr)
        {
            string retStr = Encoding.ASCII.GetString(byteArr);
            return retStr;
        }

        /// <summary>
        /// 结构体序列化函数
        /// </summary>
        /// <param name="obj">结构体</param>
        /// <returns></returns>
        public static byte[] StructToByteArr(SharedData obj)
        {
            // Copies the marshalled layout of the record, so the array has exactly Marshal.SizeOf
            // bytes, the same unit the shared-space offsets use.
            int size = Marshal.SizeOf(obj);
            byte[] buffer = new byte[size];
            IntPtr ptrObj = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(obj, ptrObj, true);
            Marshal.Copy(ptrObj, buffer, 0, size);
            Marshal.FreeHGlobal(ptrObj);
            return buffer;
        }

        /// <summary>
        /// 结构体反序列化函数
        /// </summary>
        /// <param name="byteArr"></param>
        /// <returns></returns>
        public static SharedData byteArrToStruct(byte[] byteArr)
        {
            SharedData obj = new SharedData();
            int size = Marshal.SizeOf(obj);
            IntPtr ptrObj = Marshal.AllocHGlobal(size);
            // Copies byteArr.Length bytes into a buffer of the record's size, so the input is
            // expected to be a record-sized array like those StructToByteArr produces.
            Marshal.Copy(byteArr, 0, ptrObj, byteArr.Length);
            obj = (SharedData)Marshal.PtrToStructure(ptrObj, obj.GetType());
            Marshal.FreeHGlobal(ptrObj);
            return obj;
        }

        /// <summary>
        /// Do a deep copy using binary serialization
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T deepClone<T>(T obj)
        {
            using (MemoryStream MS = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // Every type in the object graph must be serializable, or Serialize throws. The
                // copy shares no references with the input.
                formatter.Serialize(MS, obj);
                // Rewinds the stream so Deserialize reads from the start of what was just written.
                MS.Position = 0;
                return (T)formatter.Deserialize(MS);
            }
        }


        /// <summary>
        /// 协议Dll类初始化
        /// </summary>
        /// <param name="protocolMap"></param>
        /// <param name="status"></param>
        /// <param name="errMsg"></param>
        public static void initExternDll(Dictionary<int, Protocol> protocolMap, ref int status, out string errMsg)
        {
            errMsg = string.Empty;
            foreach (KeyValuePair<int, Protocol> item in protocolMap)
            {
                Protocol theProtocol = item.Value;
                // status is passed by reference to every protocol in turn. errMsg is overwritten
                // on each call, so after the loop it holds only the last protocol's message.
                theProtocol.callInit(ref status, out errMsg);
            }
        }
        /// <summary>
        /// 销毁协议Dll
        /// </summary>
        /// <param name="protocolMap"></param>
        /// <returns></returns>
        public static int destroyExternDll(Dictionary<int, Protocol> protocolMap)
        {
            int result = 0;
            foreach (KeyValuePair<int, Protocol> item in protocolMap)
            {
                Protocol theProtocol = item.Value;
                // Only the last protocol's return value survives, and an empty map returns 0.
                result = theProtocol.destroyDll();
            }
            return result;
        }


        /// <summary>
        /// 加载数据库连接参数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="traceLogger"></param>
        public static void loadDBParameter(DBHelper dbHelper, ILog traceLogger)
        {
            string confRetString = string.Empty;
            string errMsg = string.Empty;
            object boxedObj = null;

            confRetString = ParameterLoader.getConfValue("DB_Host", out errMsg);
            // The current value is boxed so setConfValue can replace it through the reference.
            // Whatever comes back is stored via ToString, so each field ends up a string.
            boxedObj = dbHelper.HostAddress;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.HostAddress = boxedObj.ToString();

            confRetString = ParameterLoader.getConfValue("DB_Port", out errMsg);
            boxedObj = dbHelper.Port;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.Port = boxedObj.ToString();

            confRetString = ParameterLoader.getConfValue("DB_User", out errMsg);
            boxedObj = dbHelper.UserName;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.UserName = boxedObj.ToString();

            confRetString = ParameterLoader.getConfValue("DB_Password", out errMsg);
            boxedObj = dbHelper.Password;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.Password = boxedObj.ToString();

            confRetString = ParameterLoader.getConfValue("DB_Name", out errMsg);
            boxedObj = dbHelper.DbName;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.DbName = boxedObj.ToString();
        }

        /// <summary>
        /// Reads the same five database keys as the overload above, but from the config file at
        /// confPath.
        /// </summary>
        public static void loadDBParameter(DBHelper dbHelper, ILog traceLogger, string confPath)
        {
            string confRetString = string.Empty;
            string errMsg = string.Empty;
            object boxedObj = null;

            confRetString = ParameterLoader.readConfDataFromAppConfFile("DB_Host", confPath, out errMsg);
            boxedObj = dbHelper.HostAddress;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.HostAddress = boxedObj.ToString();

            confRetString = ParameterLoader.readConfDataFromAppConfFile("DB_Port", confPath, out errMsg);
            boxedObj = dbHelper.Port;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.Port = boxedObj.ToString();

            confRetString = ParameterLoader.readConfDataFromAppConfFile("DB_User", confPath, out errMsg);
            boxedObj = dbHelper.UserName;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.UserName = boxedObj.ToString();

            confRetString = ParameterLoader.readConfDataFromAppConfFile("DB_Password", confPath, out errMsg);
            boxedObj = dbHelper.Password;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.Password = boxedObj.ToString();

            confRetString = ParameterLoader.readConfDataFromAppConfFile("DB_Name", confPath, out errMsg);
            boxedObj = dbHelper.DbName;
            ParameterLoader.setConfValue(ref boxedObj, ref confRetString, ref errMsg, traceLogger);
            dbHelper.DbName = boxedObj.ToString();
        }
        /// <summary>
        /// 写Log进错误日志文件
        /// </summary>
        /// <param name="message"></param>
        /// <param name="traceLogger"></param>
        public static void writeLog(string message, ILog traceLogger)
        {
            // Only an exact empty string is skipped. Any other value, null included, is passed to
            // Error.
            if (message != string.Empty)
            {
                traceLogger.Error(message);
            }
        }

        /// <summary>
        /// 加载指定logger
        /// </summary>
        public static int getSpecificLogger(ref LogWrapper logWrapper, ref ILog traceLogger, out string lastErrMsg)
        {
            lastErrMsg = string.Empty;
            // The first attempt asks for the ErrorLogger name from the default log configuration,
            // reusing logWrapper if one exists. Only if that returns null are the configured path
            // and logger name read and tried.
            traceLogger = initLogger(ref logWrapper, string.Empty, "ErrorLogger");
            if (traceLogger == null)
            {
                string confPath = ParameterLoader.getConfValue("Log_Conf_Path", out lastErrMsg);
                // lastErrMsg is overwritten by this second read, so it reports only the
                // logger-name lookup.
                string loggerName = ParameterLoader.getConfValue("Error_Logger_Name", out lastErrMsg);
                traceLogger = initLogger(ref logWrapper, confPath, loggerName);

                if (traceLogger == null)
                {
                    // -1 means neither attempt produced a logger, and 0 means traceLogger is set.
                    return -1;
                }
            }
            return 0;
        }

        public static int getSpecificLogger(ref LogWrapper logWrapper, ref ILog traceLogger, string confPath, out string lastErrMsg)
        {
            lastErrMsg = string.Empty;
            traceLogger = initLogger(ref logWrapper, string.Empty, "ErrorLogger");
            if (traceLogger == null)
            {
                // Same fallback as the overload above, with both values read from the config file
                // at confPath.
                string tmpConfPath = ParameterLoader.readConfDataFromAppConfFile("Log_Conf_Path", confPath, out lastErrMsg);
                string loggerName = ParameterLoader.readConfDataFromAppConfFile("Error_Logger_Name", confPath, out lastErrMsg);
                traceLogger = initLogger(ref logWrapper, tmpConfPath, loggerName);
                if (traceLogger == null)
                {
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 初始化logger
        /// </summary>
        /// <param name="logWrapper"></param>
        /// <param name="confPath"></param>
        /// <param name="loggerName"></param>
        /// <returns></returns>
        private static ILog initLogger(ref LogWrapper logWrapper, string confPath, string loggerName)
        {
            ILog retLogger = null;
            // There are three cases. With no path and no wrapper, a new wrapper is built on
            // logConf.xml in the current directory. A non-empty path always replaces the caller's
            // wrapper, and no path with an existing wrapper reuses it.
            if (confPath == string.Empty && logWrapper == null)
            {
                logWrapper = new LogWrapper(@".\logConf.xml");
            }
            else if (confPath != string.Empty)
            {
                logWrapper = new LogWrapper(confPath);
            }
            // initLogger runs on every call, even for a reused wrapper.
            int status = logWrapper.initLogger();
            if (status != -1)
            {
                // An empty logger name returns null even when initialisation succeeded.
                if (loggerName != string.Empty)
                {
                    retLogger = logWrapper.getLogger(loggerName);
                }
            }
            return retLogger;
        }

        /// <summary>
        /// 识别进程
        /// </summary>
        /// <param name="processName"></param>
        public static bool isProcessUp(string processName, ILog logger)
        {
            // Drops everything from the first dot on, so "Server.exe" becomes "Server". A name
            // with no dot makes Substring throw ArgumentOutOfRangeException.
            processName = processName.Substring(0, processName.IndexOf('.'));
            bool result = false;
            Process[] ps = Process.GetProcesses();
            foreach (Process someP in ps)
            {
                // Mono reads the name only when asked; a process that has ended by then throws.
                try
                {
                    // This is a substring match, so "Server" also matches a process named
                    // "ServerMonitor".
                    if (someP.ProcessName.Contains(processName))
                    {
                        result = true;
                        break;
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
            return result;
        }


        public static bool IsProcessUp(string processName, Mutex mutex)
        {
            bool result = false;
            bool createdNew;
            // Creates or opens a machine-wide named mutex and asks for initial ownership.
            // createdNew false means another holder already created it, which is read as the
            // process being up.
            mutex = new Mutex(true, @"Global\" + processName, out createdNew);
            if (!createdNew)
            {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// 构造配置参数
        /// </summary>
        /// <param name="sectionStr"></param>
        /// <param name="itemStr"></param>
        /// <param name="valueStr"></param>
        /// <param name="mapProperty"></param>
        /// <param name="confMap"></param>
        public static void createPair(string sectionStr, string itemStr, string valueStr, string mapProperty, Dictionary<string, ConfPair> confMap)
        {
            // Entries are keyed by section and item joined directly, so DEVICE and MACID give
            // DEVICEMACID. Add throws if that key already exists, and parseConfXmlString looks
            // entries up with the same key.
            string sameKey = sectionStr + itemStr;
            ConfPair pair = new ConfPair() { Section = sectionStr, Item = itemStr, Value = valueStr, MapProperty = mapProperty };
            confMap.Add(sameKey, pair);
        }
        /// <summary>
        /// 遍历配置参数Map,组织参数XML
        /// 参数:
        /// <[section]><Entry Section="DEVICE" Item="MACID" description="" validMode="" value="00:50:56:C0:00:01"/><Entry Section="DEVICE" Item="HOSTNAME" description="" validMode="" value=""/></[section]>
        /// </summary>
        /// <param name="confMap"></param>
        /// <returns></returns>
        public static string createConfXmlString(Dictionary<string, ConfPair> confMap)
        {
            string retXmlStr = string.Empty;
            int j = 0;
            foreach (string key in confMap.Keys)
            {
                ConfPair pair = confMap[key];
                retXmlStr += pair.createXmlString();
                // A newline goes between entries but not after the last, so three pairs give two
                // newlines. An empty map gives an empty string.
                if (j < confMap.Count - 1)
                {
                    retXmlStr += System.Environment.NewLine;
                }
                j++;
            }
            return retXmlStr;
        }

        /// <summary>
        /// 解析参数XML
        /// </summary>
        /// <param name="confRetString"></param>
        /// <param name="confMap"></param>
        /// <param name="unBoxedDevice"></param>
        /// <param name="theDev"></param>
        public static void parseConfXmlString(string confRetString, Dictionary<string, ConfPair> confMap, out object unBoxedDevice, Device theDev)
        {
            // Set before any check, so the out value is the device even when there is nothing to
            // parse. Callers read the result from this out value.
            unBoxedDevice = theDev;
            if (confRetString == null || confRetString == string.Empty)
            {
                return;
            }
            // Entry fragments have no single root, so they are wrapped in one element to form a
            // document the reader accepts.
            confRetString = confRetString.Insert(0, "<Entrys>");
            confRetString = confRetString.Insert(confRetString.Length, "</Entrys>");
            using (XmlReader reader = XmlReader.Create(new StringReader(confRetString)))
            {
                while (reader.Read())
                {
                    if (reader.Name.CompareTo("Entry") == 0)
                    {
                        string sectionStr = reader.GetAttribute("Section");
                        string itemStr = reader.GetAttribute("Item");
                        string valueStr = reader.GetAttribute("Value");

                        string sameKey = sectionStr + itemStr;
                        ConfPair pair;
                        if (confMap.TryGetValue(sameKey, out pair))
                        {
                            pair.Value = valueStr;
                            // MapProperty must name a public writable string property of the
                            // device, and the parsed value is set through reflection. Entries
                            // whose key is not in confMap are skipped.
                            unBoxedDevice.GetType().GetProperty(pair.MapProperty).SetValue(unBoxedDevice, pair.Value, null);
                        }
                    }
                }  //while
            }  //using
        }

        /// <summary>
        /// 识别设备型号
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static string identifyDeviceModel(string modelName)
        {
            string retModelName = string.Empty;
            string[] partModelNames = modelName.Split('-');
            // Each dash-separated part that exactly matches a value in one of the three lists is
            // blanked, and the remaining parts are joined with no separator. For example, if one
            // list held US, ABC-100-US would become ABC100.
            exclude(partModelNames, Constants.CONNECTOR_TYPE);
            exclude(partModelNames, Constants.COUNTRY_AREA);
            exclude(partModelNames, Constants.TEMPERATURE_CODE);
            foreach (string pmn in partModelNames)
            {
                if (!pmn.Equals(string.Empty))
                {
                    retModelName += pmn;
                }
            }
            // If every part was excluded, the original name is returned unchanged.
            if (retModelName == string.Empty)
            {
                return modelName;
            }
            return retModelName;
        }
        /// <summary>
        /// 用后面的去除前面的
        /// </summary>
        /// <param name="srcArr"></param>
        /// <param name="excludeArr"></param>
        private static void exclude(string[] srcArr, string[] excludeArr)
        {
            // Blanks matches in place, so the caller's array holds the result.
            for (int i = 0; i < srcArr.Length; i++)
            {
                foreach (string exclude in excludeArr)
                {
                    if (srcArr[i].CompareTo(exclude) == 0)
                    {
                        srcArr[i] = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 替换一些需要特殊处理的字符
        /// </summary>
        /// <param name="inString"></param>
        public static string replaceSepicalChar(string inString)
        {
            string outString = inString;
            if (outString.Contains("&"))
            {
                // The ampersand is replaced first so that the ampersands of entities added later
                // are not escaped again. Done last, a < would end up as &amp;lt;.
                outString = outString.Replace("&", "&amp;");
            }
            if (outString.Contains("\""))
            {
                outString = outString.Replace("\"", "&quot;");
            }
            if (outString.Contains("'"))
            {
                outString = outString.Replace("'", "&apos;");
            }
            if (outString.Contains("<"))
            {
                outString = outString.Replace("<", "&lt;");
            }
            if (outString.Contains(">"))
            {
                outString = outString.Replace(">", "&gt;");
            }
            return outString;
        }

        #region just for test

        public static void watchArpTable(ILog logger)
        {
            int bytesNeeded = 0;
            // Sizing call: with a null buffer the API fills bytesNeeded and returns
            // ERROR_INSUFFICIENT_BUFFER. Any other result is thrown as a Win32Exception.
            int result = GetIpNetTable(IntPtr.Zero, ref bytesNeeded, false);

            if (result != ERROR_INSUFFICIENT_BUFFER)
            {
                throw new Win32Exception(result);
            }

            IntPtr buffer = IntPtr.Zero;

            try
            {
                buffer = Marshal.AllocCoTaskMem(bytesNeeded);
                result = GetIpNetTable(buffer, ref bytesNeeded, false);

                if (result != 0)
                {
                    throw new Win32Exception(result);
                }

                // The buffer starts with a 32-bit row count, followed by the rows packed at the
                // marshalled MIB_IPNETROW size.
                int entries = Marshal.ReadInt32(buffer);
                IntPtr currentBuffer = new IntPtr(buffer.ToInt64() +
                    Marshal.SizeOf(typeof(int)));

                MIB_IPNETROW[] table = new MIB_IPNETROW[entries];

                for (int index = 0; index < entries; index++)
                {
                    table[index] = (MIB_IPNETROW)Marshal.PtrToStructure(
                        new IntPtr(currentBuffer.ToInt64() + (index *
                        Marshal.SizeOf(typeof(MIB_IPNETROW)))),
                        typeof(MIB_IPNETROW));
                }

                for (int i = 0; i < entries; i++)
                {
                    StringBuilder output = new StringBuilder();
                    // dwAddr holds the IPv4 bytes in memory order, and BitConverter returns those
                    // same bytes on a little-endian machine to build the address.
                    IPAddress srcIP = new IPAddress(BitConverter.GetBytes(
                        table[i].dwAddr));
                    output.Append("IP: " + srcIP.ToString() + "\t\tMAC: ");
                    byte bits = table[i].mac0;
                    // Each MAC byte is printed as two hex digits joined by dashes, with no dash
                    // before the first byte: 0x0A gives 0A and 0xFF gives FF.
                    if (bits < 0x10)
                    {
                        output.Append("0");
                    }
                    else
                    {
                        output.Append("");
                    }
                    output.Append(bits.ToString("X"));
                    bits = table[i].mac1;
                    if (bits < 0x10)
                    {
                        output.Append("-0");
                    }
                    else
                    {
                        output.Append("-");
                    }
                    output.Append(bits.ToString("X"));
                    bits = table[i].mac2;
                    if (bits < 0x10)
                    {
                        output.Append("-0");
                    }
                    else
                    {
                        output.Append("-");
                    }
                    output.Append(bits.ToString("X"));
                    bits = table[i].mac3;
                    if (bits < 0x10)
                    {
                        output.Append("-0");
                    }
                    else
                    {
                        output.Append("-");
                    }
                    output.Append(bits.ToString("X"));
                    bits = table[i].mac4;
                    if (bits < 0x10)
                    {
                        output.Append("-0");
                    }
                    else
                    {
                        output.Append("-");
                    }
                    output.Append(bits.ToString("X"));
                    bits = table[i].mac5;
                    if (bits < 0x10)
                    {
                        output.Append("-0");
                    }
                    else
                    {
                        output.Append("-");
                    }
                    output.Append(bits.ToString("X"));
                    output.AppendLine("\t\tType: " + table[i].dwType);
                    output.AppendLine();
                    logger.Error(output.ToString());
                }
            }
            finally
            {
                // Runs even when the second call throws. Freeing IntPtr.Zero, left if allocation
                // failed, does nothing.
                Marshal.FreeCoTaskMem(buffer);
            }
        }
        #endregion
    }
}
