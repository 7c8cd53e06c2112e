using log4net;
using PackLibrary.Data;

namespace PackLibrary.DAL
{
    /// <summary>
    /// The file content type index that after conversion by the <Class>DataParserHelper</Class>.
    /// </summary>
    public enum TimeStampIndex
    {
        /// <summary>
        /// The sequence number (Identity).
        /// <para>
        /// e.g. 1.
        /// </para>
        /// </summary>
        Identity = 0,

        /// <summary>
        /// The station start time.
        /// <para>
        /// e.g. 1275102230.
        /// </para>
        /// </summary>
        StartupTime = 1,

        /// <summary>
        /// The station MAC address.
        /// <para>
        /// e.g. 00:12:77:44:27:69.
        /// </para>
        /// </summary>
        ClientMAC = 2,

        /// <summary>
        /// The access point MAC address.
        /// <para>
        /// e.g. 00:12:77:42:c4:73.
        /// </para>
        /// </summary>
        AccessPointMAC = 3,

        /// <summary>
        /// The station Signal to Noise Ratio.
        /// <para>
        /// e.g. 30 dB.
        /// </para>
        /// </summary>
        SNR = 4,

        /// <summary>
        /// The detected Noise Level.
        /// <para>
        /// e.g. NL -95.
        /// </para>
        /// </summary>
        NoiseLevel = 5
    }

    /// <summary>
    /// The file content type index that read by the <Class>SysLogDataParseHelper</Class>
    /// while the file content type is "roaming time stamp".
    /// </summary>
    public enum StationTimeStampIndex
    {
        /// <summary>
        /// The sequence number (Identity).
        /// <para>
        /// e.g. 1.
        /// </para>
        /// </summary>
        Identity = 0,
        /// <summary>
        /// Slot 1 here, where TimeStampIndex has StartupTime. AccessPointMAC follows at 2 rather
        /// than 3, because this layout has no ClientMAC slot.
        /// </summary>
        Time = 1,
        /// <summary>
        /// The access point MAC address.
        /// <para>
        /// e.g. 00:12:77:42:c4:73.
        /// </para>
        /// </summary>
        AccessPointMAC = 2,
        FixedString = 3,
        /// <summary>
        /// The station Signal to Noise Ratio.
        /// <para>
        /// e.g. 30 dB.
        /// </para>
        /// </summary>
        SNR = 4,

    }

    /// <summary>
    /// Positions of the fields in a handoff log entry. Each value is an index, so changing a number
    /// changes which field is read.
    /// </summary>
    public enum HandoffIndex
    {
        /// <summary>
        /// The sequence number (Identity).
        /// <para>
        /// e.g. 1.
        /// </para>
        /// </summary>
        Identity = 0,
        /// <summary>
        /// The roaming identifier. 
        /// </summary>
        RoamingID = 1,
        /// <summary>
        /// The station (client) MAC address.
        /// </summary>
        ClientMAC = 2,
        OldAPMAC = 3,
        NewAPMAC = 4,
        OldSNR = 5,
        NewSNR = 6,
        RoamingTime = 7,
        Preserved = 8
    }

    /// <summary>
    /// Names shared with HandoffIndex sit at other positions here: RoamingID is 2 instead of 1, and
    /// there is no ClientMAC. Each enum only fits its own log layout.
    /// </summary>
    public enum StationHandoffIndex
    {
        /// <summary>
        /// The sequence number (Identity).
        /// <para>
        /// e.g. 1.
        /// </para>
        /// </summary>
        Identity = 0,
        RoamingType = 1,
        /// <summary>
        /// The roaming identity.
        /// </summary>
        RoamingID = 2,
        /// <summary>
        /// The last access point MAC addres.
        /// </summary>
        OldBSSID = 3,
        /// <summary>
        /// The new access point MAC address.
        /// </summary>
        NewBSSID = 4,
        /// <summary>
        /// The station SNR that after roaming to the new access point.
        /// </summary>
        NewSNR = 5,
        /// <summary>
        /// The roaming time.
        /// </summary>
        RoamingTime = 6
    }

    /// <summary>
    /// The type of the system log content.
    /// </summary>
    public enum SysLogsType
    {
        /// <summary>
        /// The time stamp log.
        /// </summary>
        TimeStamp = 0,
        /// <summary>
        /// The handoff log.
        /// </summary>
        Handoff = 1
    }
}
