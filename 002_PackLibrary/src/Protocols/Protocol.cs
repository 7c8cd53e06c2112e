using System;

using log4net;

namespace PackLibrary.Protocols
{
    /// <summary>
    /// The Command ID. 
    /// <para>
    /// It's means the command that client will request to access points. 
    /// </para>
    /// </summary>
    public enum CommandID
    {
        /// <summary>
        /// Search devices in the same network domain. 
        /// </summary>
        Search = 0,
        /// <summary>
        /// Check whether the login password in AP is correct. 
        /// </summary>
        CheckLogin = 1,
        /// <summary>
        /// Import the device configuration file into target AP. 
        /// </summary>
        Import = 2,
        /// <summary>
        /// Compose the current AP configuration and return a configuration file. 
        /// </summary>
        Export = 3,
        /// <summary>
        /// Upload a upgrade firmware to AP and update the firmware version. 
        /// </summary>
        Upgrade = 4,
        /// <summary>
        /// Get the configurations from access point. 
        /// <para>
        /// Now support import one configuration item once a time.
        /// </para>
        /// </summary>
        GetConf = 5,
        /// <summary>
        /// Modify the configurations to access point. 
        /// <para>
        /// Now support import one configuration item once a time.
        /// </para>
        /// </summary>
        SetConf = 6,
        /// <summary>
        /// Locate access point with <see cref="PackLibrary.Protocols.CommandID.LocateOn"/> and
        /// <see cref="PackLibrary.Protocols.CommandID.LocateOff"/>.
        /// Beeper on and flash red, flash orange, flash green status LED then beep off, LED off. 
        /// </summary>
        LocateOn = 7,
        /// <summary>
        /// Locate access point. 
        /// <para>
        /// Stop all status on originally that triggle by <see cref="PackLibrary.Protocols.CommandID.LocateOn"/>
        /// </para>
        /// </summary>
        LocateOff = 8,
        /// <summary>
        /// Save current configuration and restore the access point. 
        /// </summary>
        SaveRestart = 9,
        /// <summary>
        /// Ask ONcell S2510 to append a new multi routing entry. 
        /// </summary>
        DoRoute = 10,
        /// <summary>
        /// Get the device statistic dashboard. 
        /// </summary>
        QueryDashboard = 11,
        /// <summary>
        /// Values 0 to 12 are consecutive. The explicit numbers keep each command's value fixed if
        /// entries are moved.
        /// </summary>
        GetErrMsg = 12
    }

    /// <summary>
    /// Command status.
    /// <para>
    /// Return code only available on Report API 2.0
    /// </para>
    /// </summary>
    public enum CommandStatus
    {
        /// <summary>
        /// Wait next handshake to send result. 
        /// </summary>
        WaitNextStatus = -100,
        /// <summary>
        /// Request reject.
        /// </summary>
        Reject = -2,
        /// <summary>
        /// Request rejected due to some reason.
        /// </summary>
        Fail = -1,
        /// <summary>
        /// Waiting (unused).
        /// </summary>
        Waiting = 1,
        /// <summary>
        /// Command request have been successed.
        /// </summary>
        Success = 111
    }

    /// <summary>
    /// 定义通讯平台必须实现的抽象类.
    /// </summary>
    public interface Protocol
    {
        #region

        #region [[属性]]

        /// <summary>
        /// 通讯协议的类型.
        /// </summary>
        int Type { get; set; }

        /// <summary>
        /// 查询Access Point时是否超时.
        /// </summary>
        int Status { get; set; }

        /// <summary>
        /// 查询Access Point的超时时间.
        /// </summary>
        int Timeout { get; set; }

        /// <summary>
        /// 表征连接通讯通道操作完成.
        /// </summary>
        bool IsDllInit { get; set; }
        #endregion

        #region [[方法]]
        /// <summary>
        /// 查询通讯平台内网络中Access Point设备.
        /// </summary>
        /// <param name="timeout">超时时间.</param>
        /// <returns>坐标.</returns>
        IntPtr doSearchDevices(int timeout);

        /// <summary>
        /// 查询通讯平台内网络中Access Point设备.
        /// <para>
        /// record the possition of information in native array.
        /// </para>
        /// </summary>
        /// <param name="timeout">查询的超时时间.</param>
        /// <param name="count">返回的网络中发现的Access Point设备数.</param>
        /// <returns>原生数据的起始坐标.</returns>
        IntPtr doSearchDevices(int timeout, ref int count);

        /// <summary>
        /// 查询指定范围的设备.
        /// <para>
        /// record the possition of information in native array.
        /// </para>
        /// </summary>
        /// <param name="ipAddrRange">The "ipAddrRange" parameter specify the IP range to search.</param>
        /// <param name="timeout">查询的超时时间.</param>
        /// <param name="count">返回的网络中发现的Access Point设备数.</param>
        /// <returns>原生数据的起始坐标.</returns>
        IntPtr doSearchRange(string ipAddrRange, string token, int timeout, ref int count);

        /// <summary>
        /// 迭代获取继续查找目标.
        /// </summary>
        /// <returns>原生数据的起始坐标.</returns>
        IntPtr getNextDevice();

        /// <summary>
        /// import configuration file to the device. 
        /// </summary>
        /// <param name="ipAddr">target IP address to import. </param>
        /// <param name="macAddr">target MAC address to import. </param>
        /// <param name="pwd">target login password.</param>
        /// <param name="confPath">import configuration file path.</param>
        int doConfImport(string ipAddr, string macAddr, string pwd, 
            string modelName, string newIP, string confPath, int timeout, bool needSaveRestart);

        /// <summary>
        /// export configuration from device to file. 
        /// </summary>
        int doConfExport(string ipAddr, string macAddr, string pwd, string confPath, int timeout);

        /// <summary>
        /// Takes ip, mac, password and timeout in the same order as doConfExport and
        /// checkLoginPassword.
        /// </summary>
        int doSaveRestart(string ipAddr, string macAddr, string pwd, int timeout);

        /// <summary>
        /// Alter the route entry in the ONCell S2510.
        /// </summary>
        /// <param name="ipAddr">The IP address of the ONCell S2510 instrument. </param>
        /// <param name="macAddr">The MAC address of the ONCell S2510 instrument. </param>
        /// <param name="type">The type of operations. </param>
        int alterRouteEntry(string ipAddr, string macAddr, int type);

        /// <summary>
        /// Send a check login password request to Access Point.
        /// </summary>
        /// <param name="ipAddr">Access Point IP address. </param>
        /// <param name="macAddr">Access Point MAC address. </param>
        /// <param name="pwd">Access Point login password. </param>
        /// <param name="timeout">
        /// The timout value of this operation for communication channel.
        /// </param>
        /// <returns>
        /// The response of Access Point will returned to caller. 
        /// If the respond value is zero means the login password is OK
        /// otherwise not.</returns>
        int checkLoginPassword(string ipAddr, string macAddr, string pwd, int timeout);
        /// <summary>
        /// Send configuration string to Access Point.
        /// </summary>
        /// <param name="ipAddr">
        /// Access Point IP address.
        /// </param>
        /// <param name="macAddr">
        /// Access Point MAC address.
        /// </param>
        /// <param name="pwd">Access Point login password. </param>
        /// <param name="confStr">The string contain the configuration. </param>
        /// <param name="numOfConf">
        /// The number of configuration in <para>confStr</para> parameter. 
        /// </param>
        /// <param name="timeout">
        /// The timout value of this operation for communication channel.
        /// </param>
        /// <param name="needRestart">
        /// Whether need the device will restart itself after configure. 
        /// <para>
        /// Without restart the configuration will invalid.
        /// </para>
        /// </param>
        /// <returns>
        /// The response of Access Point will returned to caller. 
        /// If the respond value is zero means the login password is OK
        /// otherwise not.
        /// </returns>
        int assignDeviceConf(string ipAddr, string macAddr, string pwd,
            string confStr, int numOfConf, int timeout, bool needRestart);

        /// <summary>
        /// Same parameters as assignDeviceConf, without needRestart.
        /// </summary>
        int queryDeviceConf(string ipAddr, string macAddr, string pwd,
            string confStr, int numOfConf, int timeout);

        /// <summary>
        /// Request the device statistic information from OnCell. 
        /// </summary>
        /// <param name="ipAddr">the IP address of the device. </param>
        /// <param name="macAddr">the MAC address of the device.</param>
        /// <param name="pwd">the login password of the device. </param>
        /// <param name="bufferSize">
        /// the expected size of packet that receive from the device normally is 8747 bytes.
        /// </param>
        /// <param name="timeout">
        /// The timeout value for communicate with the device. 
        /// </param>
        int queryDeviceDashboard(string ipAddr, string macAddr, string pwd, int bufferSize, int timeout);

        /// <summary>
        /// Takes only a buffer size and no device address.
        /// </summary>
        int getAvailableFields(int bufferSize);
        /// <summary>
        /// 查询上一副操作的错误信息.
        /// </summary>
        /// <returns>错误信息.</returns>
        string getLastErrorMsg();

        /// <summary>
        /// findLocation and cancelFindLocation take only the addresses, with no password or
        /// timeout, unlike the other device calls.
        /// </summary>
        int findLocation(string ipAddr, string macAddr);

        int cancelFindLocation(string ipAddr, string macAddr);
        /// <summary>
        /// 调用通讯平台初始化接口初始化通讯平台.
        /// </summary>
        /// <param name="status">返回的通讯平台状态编码.</param>
        /// <param name="errMsg">返回的错误信息.</param>
        void callInit(ref int status, out string errMsg);
        /// <summary>
        /// 通讯平台初始化API.
        /// </summary>
        /// <returns>操作的结果.</returns>
        int initDll();

        /// <summary>
        /// 通讯平台的析构方法.
        /// </summary>
        /// <returns>操作的结果.</returns>
        int destroyDll();

        string getConfRetString();

        #endregion

        #endregion
    }

    /// <summary>
    /// The protocol of access point report API type.
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// Program under AWK Report protocol. 
        /// </summary>
        AWK = 1,
        /// <summary>
        /// Program under ON-Cell Report protocol. 
        /// </summary>
        ONCELL = 2
    }

    /// <summary>
    /// Handle the route type while operating with ONCell S2510. 
    /// </summary>
    public enum RouteType
    {
        /// <summary>
        /// Add target route. 
        /// </summary>
        Add = 0,
        /// <summary>
        /// Delete target route. 
        /// </summary>
        Delete = 1,
        /// <summary>
        /// To delete other entry and only existing the indicate route.
        /// </summary>
        AddRoutingOnlys = 2
    }
}
