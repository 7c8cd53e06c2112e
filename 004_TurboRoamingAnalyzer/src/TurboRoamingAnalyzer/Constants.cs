/*
 * Gathers the application's shared literal values as compile-time constants, grouped by the area
 * that reads them: capture, parsing, backup, charting, syslog text, JSON keys and layout sizes.
 * Nothing here holds state, and every member is a const or an enum, so each value is copied into
 * the calling code when it is compiled; changing one needs a rebuild of every assembly that reads
 * it. Several groups work as pairs, such as a text template and the tokens replaced in it, or a
 * file-name format and the regular expressions that read it back, so edits must keep each pair
 * consistent.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using static TurboRoamingAnalyzer.Constants;

namespace TurboRoamingAnalyzer
{
    public class Constants
    {
        public const string VERSION = "2.0";
        public const string VERSION_CV = "2.0";
        public const string RES_CLIENT_DEFAULT_VALUE = "None";
        public const string RES_APPLICATION_NAME = "Turbo Roaming Analyzer";
        public const string RES_APPLICATION_NAME_CV = "Turbo Roaming Analyzer CV";

        /// <summary>
        /// Chained unit factors: a 60-minute interval such as DEFAULT_BACKUP_INTERVAL_MIN becomes
        /// 60 * 60 * 1000 = 3,600,000 ms.
        /// </summary>
        public const int UNIT_SEC_TO_MILLISECS = 1000;
        public const int UNIT_MIN_TO_SECS = 60;
        public const int UNIT_HOUR_TO_MINS = 60;
        public const int SEARCH_LATENCY_TIME_IN_MILLISECS = 4000;
        public const int DEAFULT_TASK_TIMER_IN_SECS = 5;
        /// <summary>
        /// -1 is a value no positive timer interval takes, so it can be told apart from a real
        /// setting.
        /// </summary>
        public const int STOP_TASK_TIMER_FLAG = -1;
        /// <summary>
        /// Each group of three gives the red, green and blue parts of a color, each within 0 to
        /// 255.
        /// </summary>
        public const int SELMERIA_GREEN_R = 0;
        public const int SELMERIA_GREEN_G = 130;
        public const int SELMERIA_GREEN_B = 99;
        public const int SELMERIA_YELLOW_R = 123;
        public const int SELMERIA_YELLOW_G = 195;
        public const int SELMERIA_YELLOW_B = 156;

        public const char IP_TOKEN = '.';
        public const int IP_ADDR_VALID_LOW_BOUND = 1;
        public const int IP_ADDR_VALID_UP_BOUND = 255;
        public const string IP_TYPE_STATIC = "Static";
        public const string IP_TYPE_DHCP = "DHCP";
        public const char SEARCH_RANGE_TOKEN = '|';
        public const string ARIAL_FONT_FAMILIY_NAME = "Arial";
        public const float FONT_SIZE = 9;

        /// <summary>
        /// ":ffff" puts four fractional-second digits after a colon, unlike the ".ffff" used by
        /// MESSAGE_DATE_TIME_FORMAT.
        /// </summary>
        public const string TIME_FORMAT_STRING_MS = "yyyy-MM-dd HH:mm:ss:ffff";
        public const string TIME_FORMAT_STRING_SEC = "yyyy-MM-dd HH:mm:ss";

        public const string IP_ADDRESS_REGULAR_TERM = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
        /// <summary>
        /// 514 is the standard UDP port for syslog.
        /// </summary>
        public const int DEFAULT_UDP_SERVER_PORT = 514;

        // Capture
        public const int DEFAULT_SCALE_MIN_PER_FILE = 5;
        /// <summary>
        /// Same -1 value as STOP_TASK_TIMER_FLAG and RING_BUFFER_SIZE_DEFAULT.
        /// </summary>
        public const int SCALE_IN_SINGLE_FILE = -1;
        public const string DEFAULT_CAPTURE_DIR = @"\Capture\";
        public const string DEFAULT_PACKET_FILTER = @"ip proto \icmp or udp";
        /// <summary>
        /// The parenthesis is left open, so a full capture filter needs a port and ")" appended;
        /// with DEFAULT_UDP_SERVER_PORT that gives "ip proto \icmp or ( udp port 514)".
        /// </summary>
        public const string PACKET_FILTER_TEMPLATE = @"ip proto \icmp or ( udp port ";
        public const string CAPTURE_FILE_DATE_FORMAT = @"yyyyMMdd_HHmm";
        public const string CAPTURE_FILE_EXTEND_PCAP_NAME = @".pcap";
        /// <summary>
        /// CAPTURE_SCALE_TOKEN occurs once in this template; replacing it with 5 gives "(#5)",
        /// which PARSER_SCALE_PATTERN matches as one group.
        /// </summary>
        public const string CAPTURE_SCALE_TEMPLATE = "(#*)";
        public const string CAPTURE_SCALE_TOKEN = "*";

        // Filter
        public const string FILTER_DATE_FORMAT = @"yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// Windows file-name patterns ignore case, so this matches files saved with
        /// CAPTURE_FILE_EXTEND_PCAP_NAME.
        /// </summary>
        public const string DIRECTORY_FILTER = "*.Pcap";

        // Parser
        public const string PARSER_DATE_PATTERN = ".[^(]+";
        /// <summary>
        /// The lazy ".+?" ends each match at the first ")", so "(#5)(#7)" gives two matches rather
        /// than one.
        /// </summary>
        public const string PARSER_SCALE_PATTERN = @"\(.+?\)";
        public const char PAYLOAD_DATA_TOKEN = '|';
        public const char MAC_ADDR_TOKEN = ':';
        public const string SYSLOG_DATA_TOKEN = "INFO:";
        /// <summary>
        /// Values take the default enum numbering, 0 and 1.
        /// </summary>
        public enum SEGMENT_BY
        {
            SIZE,
            TIME
        }
        /// <summary>
        /// Numbered 0 to 4 in the listed order, so adding members anywhere except the end changes
        /// the numbers of those after them.
        /// </summary>
        public enum SYSLOG_TYPE
        {
            CONNECTED,
            DISSCONNECT,
            TUNNEL_CREATE,
            TUNNEL_DESTORY,
            NONE_VERIFY
        }

        // Capture
        public const char CAPTURE_FILE_PER_CAPACITY_TOKEN = '?';
        /// <summary>
        /// With UNIT_MEGA_BYTES_TO_BYTES this is 20 * 1,048,576 = 20,971,520 bytes.
        /// </summary>
        public const int CAPTURE_FILE_PER_CAPACITY_IN_MB = 20;
        public const int RING_BUFFER_SIZE_DEFAULT = -1;
        public const char FORCE_ROLL_OUT_FILE_TOKEN = '-';
        public const int START_ROLL_OUT_INDEX = 1;

        /// <summary>
        /// The folder constants begin and end with a backslash, so they are appended to a base path
        /// that has no trailing separator.
        /// </summary>
        public const string DEFAULT_BACKUP_DIR = @"\Backup\";
        public const string BACKUP_METADATA_DIR = @"\Metadata_Backup\";
        public const string EXTRACT_METADATA_DIR = @"\Metadata_Extract\";

        public const int DEFAULT_BACKUP_INTERVAL_MIN = 60;
        /// <summary>
        /// 100 MB is 104,857,600 bytes when converted with UNIT_MEGA_BYTES_TO_BYTES.
        /// </summary>
        public const int DEFAULT_WARNING_CAPACITY_IN_MB = 100;

        public const string BACK_SLASH = @"\";
        public const string ZIP_FILE_EXTEND_NAME = @".zip";
        public const string ZIP_FILE_TIME_RANGE_TOKEN = "-";
        public const char FILE_EXTEND_TOKEN = '.';

        // Blink display Label
        public const int DISPLAY_LABEL_BLINK_FREQUENCE = 1500;

        // Calculator
        public const long UNIT_MEGA_BYTES_TO_BYTES = (1024 * 1024);

        // Checker
        public const string QUERY_HARD_DISK_LOCAL_STRING = "SELECT * FROM Win32_LogicalDisk WHERE DriveType = 3";
        public const string FREE_SPACE_PROPERTY = "FreeSpace";
        public const string DEVICE_ID_PROPERTY = "DeviceID";

        // Reporter Log
        public const string SYS_LOG_RSSI_REPORT = "<selmeria>kernel: TS";
        public const string SYS_LOG_ROAMING_REPORT = "<selmeria>kernel: Handoff:";
        public const int SYS_LOG_REPORT_TYPE_IDX = 0;
        public const string SYS_LOG_RSSI_KEY_TERM = "TS";
        public const string SYS_LOG_ROAMING_KEY_TERM = "Handoff";
        public const string SYS_LOG_WAC_IDENTITY_KEY_TERM = "<selmeria>";
        public const string SYS_LOG_STATION_IDENTITY_KEY_TERM = "<12>";
        public const string SYS_LOG_BREAK_TIME_KEY_TERM = "BT";

        // Event Info
        public const string TIMESTAMP_STRING = "Timestamp: ";

        // Customization Chart
        public const string AXIS_DATE_TIME_DEFAULT_FORMAT = "HH:mm:ss";
        /// <summary>
        /// "ff" shows hundredths of a second on a zoomed axis, where the default format stops at
        /// whole seconds.
        /// </summary>
        public const string AXIS_DATE_TIME_ZOOM_IN_FORMAT = "HH:mm:ss.ff";
        public const string MESSAGE_DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss.ffff";
        public const string TEXT_ANN_TAG_NAME = "TextAnn";

        public const int LEGEND_ITEM_BORDER_WIDTH = 2;
        public const string CUSTOM_LEGEND_CHECKED_PIC_PATH = @"\Images\Checked.png";
        public const string CUSTOM_LEGEND_UNCHECKED_PIC_PATH = @"\Images\UnChecked.png";

        public const string POINT_MARKED = "Mark";

        public const string SNR_TITLE = "SNR";
        /// <summary>
        /// The SNR axis runs 0 to 120 dB, with the default 30 and the no-signal value 100 both
        /// inside that range.
        /// </summary>
        public const int SNR_MAX_VALUE = 120;
        public const int SNR_MIN_VALUE = 0;
        public const int SNR_DEFAULT = 30;
        public const int SNR_NO_SIGNAL_VALUE = 100;
        public const string SNR_UNIT = "(dB)";

        public const string SIGNAL_STRENGTH_TITLE = "Signal Strength";
        /// <summary>
        /// Signal strength runs from -120 to 0 dBm, with the default of -75 inside it.
        /// </summary>
        public const int SIGNAL_STRENGTH_MAX_VALUE = 0;
        public const int SIGNAL_STRENGTH_MIN_VALUE = -120;
        public const int SIGNAL_STRENGTH_DEFAULT = -75;
        public const string SIGNAL_STRENGTH_UNIT = "(dBm)";

        /// <summary>
        /// -999 lies outside both the SNR and the signal-strength ranges, so it can never be a real
        /// threshold.
        /// </summary>
        public const int THRESHOLD_DISABLE_VALUE = -999;

        /// <summary>
        /// Each token below appears once in this template; the warning template also uses
        /// ROAMING_DIFF_TOKEN, which appears in no other template.
        /// </summary>
        public const string ROAMING_INFO_TIP_TEMPLATE = "Roaming from @ (! dB) to # (* dB)";
        public const string ROAMING_FROM_MAC_TOKEN = "@";
        public const string ROAMING_TO_MAC_TOKEN = "#";
        public const string ROAMING_FROM_SNR_TOKEN = "!";
        public const string ROAMING_TO_SNR_TOKEN = "*";
        public const string ROAMING_DIFF_TOKEN = "+";

        /// <summary>
        /// The syslog templates use only these two-character tokens, though "##" contains the "#"
        /// character of ROAMING_TO_MAC_TOKEN.
        /// </summary>
        public const string SYSLOG_IP_TOKEN = "$$";
        public const string CONNECT_AP_TOKEN = "##";

        public const string ASSOCIATION_INFO_TIP_TEMPLATE = "Association to # (* dB)";
        public const string DISSCONNECT_INFO_TIP_TEMPLATE = "Disappear from @";

        public const string WARNING_INFO_TIP_TEMPLATE = "[Roaming differece not in scope] Roaming from @ (! dB) to # (* dB) with difference +.";
        public const string WARNING_INFO_TIP_TEMPLATE1 = "Roaming point is above show threshold line.";
        public const string WARNING_INFO_TIP_TEMPLATE2 = "[High to low SNR] Roaming from @ (! dB) to # (* dB).";
        public const string SYSLOG_CONNECT_TIP_TEMPLATE = "Station $$ connected to AP ##.";
        public const string SYSLOG_DISCONNECT_TIP_TEMPLATE = "Station $$ disconnected from AP ##.";
        public const string CLINET_MAC_EMPTY = "00:00:00:00:00:00";

        public const int BOUND_LINE_WIDTH = 4;
        public const int ROAMING_LINE_WIDTH = 3;

        public const int CHART_INTETVAL = 5;
        public const int REAL_TIME_KEEP_INTERVAL_IN_SECS = 600;
        public const string ASSOCIATION_IDENTITY = @"00:00:00:00:00:00";

        public const int MAX_RECORD_IN_REALTIME = 10000;


        /// <summary>
        /// Holds the text "N/A", not an empty string.
        /// </summary>
        public const string EMPTY_STRING = @"N/A";

        public const string EVENT_TYPE_EVENT = @"Event";

        public const string MESSAGE_TYPE_ASSOCIATION = @"Association";
        public const string MESSAGE_TYPE_ROAMING = @"Roaming";
        public const string MESSAGE_TYPE_WARNING = @"Warning";
        public const string MESSAGE_TYPE_DISCONNECT = @"Disappear";
        public const string MESSAGE_TYPE_SYSLOG = @"Syslog";
        public const string MESSAGE_TYPE_IPERF_BANDWIDTH = @"IperfBandwidth";
        public const string MESSAGE_TYPE_BREAK_TIME = @"BreakTime";
        public const string MESSAGE_TYPE_LATENCY = @"Latency";
        public const string MESSAGE_TYPE_NONE = @"None";
        // Bulk insert
        public const string DUMP_BLUK_INSERT_FILE_NAME = @"Entries.dump";
        public const char DUMP_BLUK_INSERT_FILE_DELIMITER = ',';

        // Segmentation
        public const short SEGMENTATION_START_INDEX = 1;
        /// <summary>
        /// Up to five segments of 2,000,000 entries each cap the total at 10,000,000 entries.
        /// </summary>
        public const int MAX_LOGS_ENTRIES_PER_SEGMENTATION = 2000000;
        public const int MAX_TOTAL_SEGMENTATION_SIZE = 5;

        // Cap Message
        public const char IGNORE_TIME_TOKEN = '-';
        public const char TOTAL_SEGMENTATION_TOKEN = '*';

        // Post exception
        public const int DB_CMD_TIMEOUT_IN_SECS = 60;

        // Config
        public const string TEMP_DIR_NAME = @"\Temp\";
        /// <summary>
        /// Unlike TEMP_DIR_NAME, this is an absolute path with a drive letter.
        /// </summary>
        public const string TEMP_DIR_PATH = @"C:\Temp\";

        // NavigatorBar
        public const int NAV_BAR_PER_BUTTON_ITEM_WIDTH = 25;

        // For real time
        public const float HANDLE_REAL_TIME_PACKET_TASK_INTERVAL_IN_SECS = 1;
        public const double HANDLE_CAPTURE_TIME = 0.00067;
        /// <summary>
        /// Derived at compile time: 0.00067 / 2 = 0.000335.
        /// </summary>
        public const double HANDLE_CAPTURE_HAFT_TIME = HANDLE_CAPTURE_TIME / 2;
        public const double RECEIVED_CAPTURE_TIME = 2e-05;
        public const double CHART_SHIFT_TIME = 4.166e-05;
        /// <summary>
        /// The enabled mark size is larger than the disabled one, and the three sizes below run
        /// from largest to smallest, 6, 4 and 2.
        /// </summary>
        public const int MESSAGE_MARK_ENABLE_SIZE = 12;
        public const int MESSAGE_MARK_DISABLE_SIZE = 8;

        public const int MESSAGE_MARK_LAGRE_SIZE = 6;
        public const int MESSAGE_MARK_MEDIUM_SIZE = 4;
        public const int MESSAGE_MARK_MIN_SIZE = 2;

        // Control Panel
        public const int DISPLAY_CONTROL_WIDTH = 300;
        public const int MESSAGE_CONTROL_WIDTH = 500;

        // For JSON Parser
        public const string JSON_VERSION = "VERSION";

        public const string JSON_EXPORT_REPORT = "EXPORT_REPORT";
        public const string JSON_AP_MAC = "AP_MAC";
        public const string JSON_CLIENT_MAC = "CLIENT_MAC";

        public const string JSON_CAPTURE_TIME = "TIME";
        public const string JSON_CAPTURE_TYPE = "TYPE";
        public const string JSON_CAPTURE_RECORD = "RECORD";

        public const string JSON_CAPTURE_SNR = "SNR";
        public const string JSON_CAPTURE_NOISE_LEVEL = "NOISE_LEVEL";

        public const string JSON_NEW_BSSID = "NEW_BSSID";
        public const string JSON_NEW_SNR = "NEW_SNR";

        public const string JSON_OLD_BSSID = "OLD_BSSID";
        public const string JSON_OLD_SNR = "OLD_SNR";

        public const string JSON_REPORT_START_TIME = "START_TIME";
        public const string JSON_REPORT_END_TIME = "END_TIME";
        public const string JSON_SOURCE_MAC = "SOURCE_MAC";
        public const string JSON_SOURCE_IP = "SOURCE_IP";
    }


}
