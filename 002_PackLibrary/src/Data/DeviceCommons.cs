using log4net;

namespace PackLibrary.Data
{
    /// <summary>
    /// The basic status that may be found in the process of 
    /// communication.
    /// <para>
    /// Some operation like import can be caused several status
    /// updated,but some operation update status only once like 
    /// searching or login.
    /// </para>
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// Indicated the target device is waiting for next operation(?)
        /// </summary>
        Waiting = 0,
        /// <summary>
        /// Indicated the <TerminalStation>Terminal Station</TerminalStation>
        /// is offline.
        /// </summary>
        NotConnect = 1,
        /// <summary>
        /// Indicated the <TerminalStation>Terminal Station</TerminalStation>
        /// is connected.
        /// </summary>
        Connect = 2,
        /// <summary>
        /// Indicated the <TerminalStation>Terminal Station</TerminalStation> is idle. 
        /// </summary>
        Idle = 3,
        /// <summary>
        /// Mean the station is prepartion for the next operation. 
        /// </summary>
        Preparation = 4,
        /// <summary>
        /// Mean the station is in iniial status.
        /// <para>
        /// We don't have to login to the station while try to do search 
        /// devices.
        /// </para>
        /// </summary>
        Init = 5,
        /// <summary>
        /// Mean we haven't login to the station. 
        /// <para>
        /// Operations except searching do not allow while under this status.
        /// </para>
        /// </summary>
        NotUnlock = 6,
        /// <summary>
        /// We had login to the station currently. 
        /// </summary>
        Unlock = 7,
        /// <summary>
        /// We had doned the login opreation. 
        /// </summary>
        Login = 8,
        /// <summary>
        /// Mean the station has executed the import report successfully. 
        /// </summary>
        Import = 9,
        /// <summary>
        /// Mean the station had executed the export report successfully. 
        /// </summary>
        Export = 10,
        /// <summary>
        /// The station is performing upgrade firmware. 
        /// </summary>
        Upgrade = 11,
        /// <summary>
        /// The station is performing restarting action.
        /// </summary>
        Restart = 12,
        /// <summary>
        /// The station is perfroming monitor reboot action.
        /// </summary>
        MonitorReboot = 13,
        /// <summary>
        /// Operation success. 
        /// </summary>
        OperateSuccess = 100,
        /// <summary>
        /// Operation fail. 
        /// </summary>
        OperateFail = -1
    }

    /// <summary>
    /// The property of DeviceViewColumn.
    /// 
    /// <para>
    /// Core255 (Filed Readed from Report API).
    /// </para>
    /// </summary>
    public enum DeviceViewColumnProperty
    {
        /// <summary>
        /// Each number is a fixed column position from 0 to 16. StatusStr (8) and Status (9) are
        /// separate slots.
        /// </summary>
        ModelName = 0,
        IPAddress = 1,
        MacID = 2,
        NetMask = 3,
        FirmwareVer = 4,
        DeviceName = 5,
        Description = 6,
        Location = 7,
        StatusStr = 8,
        Status = 9,
        Gateway = 10,
        Dns1 = 11,
        Dns2 = 12,
        DeviceType = 13,
        Number = 14,
        ContactInfo = 15,
        IsDHCP = 16
    }

    /// <summary>
    /// The action of search device. 
    /// </summary>
    public enum SearchAction
    {
        /// <summary>
        /// Doing the broadcast search.
        /// </summary>
        Broadcast = 0,
        /// <summary>
        /// Doing the unicast search. 
        /// </summary>
        Unicast = 1,
        /// <summary>
        /// Doing the multicast search.
        /// </summary>
        Multicast = 2,
        /// <summary>
        /// Doing all types mentioned above. 
        /// </summary>
        All = 3
    }

    /// <summary>
    /// The upgrade status is the status when executing the upgrading operation. 
    /// <para>
    /// There are listing all of the possible status code. 
    /// </para>
    /// </summary>
    public enum UpgradeStatus
    {
        /// <summary>
        /// Codes run from 0 to 21 with no gaps; the general Fail (18) is separate from the specific
        /// Fail* codes 12 to 17.
        /// </summary>
        Init = 0,
        NotOnline = 1,
        FileNotFound = 2,
        Waiting = 3,
        Timeout = 4,
        UploadTimeout = 5,
        UpgradeTimeout = 6,
        DisableUpload = 7,
        Uploading = 8,
        UploadOK = 9,
        Upgrading = 10,
        Upgraded = 11,
        FailFileLen = 12,
        FailMagic = 13,
        FailCRC = 14,
        FailVer = 15,
        FailCollision = 16,
        FailOther = 17,
        Fail = 18,
        ConnTerminated = 19,
        FWConnTimeout = 20,
        CancelUpgrade = 21
    }

    /// <summary>
    /// Selects the message format in ValidHelper. For Empty, DataGridView messages start with the
    /// error prefix and carry the row index, while TextInput messages are just the name plus the
    /// reason. For Integer and PositiveInteger, a DataGridView failure sets IsPass false with no
    /// message. All other rules use the grid format whatever this is set to.
    /// </summary>
    public enum ValidCompoment
    {
        DataGridView = 0,
        TextInput = 1
    }
}
