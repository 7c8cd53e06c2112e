/*
 * Gathers, in one place, the string values that the forms, grids, wizards and log output share.
 * StringTable has no fields, methods or state, only public string constants grouped into regions
 * by screen or feature. Most values use an underscore-separated key form such as "Exit_Title" or
 * "OK_Bt_Txt", and they are grouped under region labels that call them resource keys. A few values
 * hold literal English text instead: the client default, the application name and the debug
 * messages at the end. Because every member is const, callers need no instance and no setup order.
 */
namespace PackLibrary.Resource
{
    using System;
    using System.Collections.Generic;
    using System.Resources;

    /// <summary>
    /// Reference members through the type name, for example StringTable.RES_OK_BT_KEY, because an
    /// instance would carry no data. A const string is copied into each referencing assembly when
    /// that assembly is compiled. After a value here is edited, every project that uses it must be
    /// rebuilt, or it keeps the old text. Const strings can also serve as switch case labels and
    /// attribute arguments, which a static readonly field cannot.
    /// </summary>
    public class StringTable
    {
        #region Resource key
        /// <summary>
        /// The value is the text a caller receives, not the constant's name. A key here and any
        /// entry stored under it elsewhere have to match character for character, so edit the value
        /// only together with that entry. Renaming the constant itself is a compile-time change
        /// that affects no stored data.
        /// </summary>
        public const string RES_ABOUT_TITILE_KEY = "About_Title";
        public const string RES_WARNING_TITLE_KEY = "Warning_Title";
        public const string RES_REJECT_TITLE_KEY = "Reject_Title";
        public const string RES_ERROR_TITLE_KEY = "Error_Title";
        public const string RES_EXIT_TITLE_KEY = "Exit_Title";
        public const string RES_NOTICE_TITLE_KEY = "Notice_Titile";
        /// <summary>
        /// The progress keys share one form title and four message keys, one each for loading,
        /// searching, logging in and updating. A caller can pair the single title with whichever
        /// message fits the current activity.
        /// </summary>
        public const string RES_PROGRESS_FORM_TITLE_KEY = "Progress_Form_Title";
        public const string RES_PROGRESS_LOAD_MESS_KEY = "Progress_Loading_Message";
        public const string RES_PROGRESS_SEARCH_MESS_KEY = "Progress_Searching_Message";
        public const string RES_PROGRESS_LOGIN_MESS_KEY = "Progress_Logining_Message";
        public const string RES_PROGRESS_UPDATE_MESS_KEY = "Progress_Updating_Message";
        /// <summary>
        /// The startup group covers a fatal initialisation failure, a second-instance notice with
        /// its own title key, a rejection message and a shared-memory access failure. Each has a
        /// separate key, so each case can carry its own wording.
        /// </summary>
        public const string RES_INIT_FATAL_MESS_KEY = "Init_Fatal_Message";
        public const string RES_ALLOW_OPENED_ONCE_MESS_KEY = "Only_Allow_Once_Message";
        public const string RES_ALREADY_RUNNING_TITLE_KEY = "Already_Running_Title";
        public const string RES_REJECT_MESS_KEY = "Reject_Message";        
        public const string RES_MEMORY_ACCESS_FATAL_MESS_KEY = "Shared_Memory_Access_Denied_Message";
        /// <summary>
        /// The IP input problems are split into four keys: empty input, an invalid address, an
        /// incorrect range, and the Not_In_C range case. Each validation failure therefore maps to
        /// its own message rather than to one generic error.
        /// </summary>
        public const string RES_IP_ADDR_EMPTY_MESS_KEY = "IP_Empty_Message";
        public const string RES_IP_ADDR_INVALID_MESS_KEY = "IP_Address_Invalid_Message";        
        public const string RES_IP_RANGE_INCORRECT_MESS_KEY = "IP_Range_Incorrect_Message";
        public const string RES_IP_RANGE_NOT_C_MESS_KEY = "IP_Range_Not_In_C_Message";
        /// <summary>
        /// The target-selection keys come as a pair: one for selecting more than one device where
        /// only one is allowed, and one for selecting none. The constant on the next line drops the
        /// _MESS_KEY suffix its neighbours use, but its value still ends in _Message like theirs.
        /// </summary>
        public const string RES_APPLY_FAILED_MESS_KEY = "Apply_Fail_Message";
        public const string RES_SINGLE_TAR_ALLOWED_MESS_KEY = "Single_Device_Allowed_Only_Message";
        public const string RES_NONE_TAR_SELECTED = "None_Target_Selected_Message";
        /// <summary>
        /// Device login failure has its own key, separate from the system login keys further down.
        /// Those keys use the System_Login_ prefix, so the two kinds of login failure can be worded
        /// differently.
        /// </summary>
        public const string RES_DEV_LOGIN_FAILED_MESS_KEY = "Login_Failed_Message";
        public const string RES_DELETE_RECORD_WARNING_MESS_KEY = "Delete_Grid_Record_Warning_Message";        
        /// <summary>
        /// This key and the search-after-action key share a region with password and permission
        /// failures. They are distinct values, so each condition can be reported on its own.
        /// </summary>
        public const string RES_ACTION_NEED_UNLOCK_MESS_KEY = "Action_Need_Unlock_Message";
        public const string RES_SEARCH_AFTER_ACTION_MESS_KEY = "Search_After_Action_Message";
        public const string RES_PASSWORD_IS_INCORRECT_MESS_KEY = "Password_Incorrect_Message";
        public const string RES_GRANT_ACTION_FAILED_MESS_KEY = "Grant_Action_Permission_Failed_Message";
        public const string RES_LOAD_CONFIG_FAILED_MESS_KEY = "Load_Configuration_Data_Failed_Message";
        public const string RES_RESTART_SERVICE_AFTER_SETTINGS_CHANGED_MESS_KEY = "Restart_Service_After_Settings_Changed_Message";
        public const string RES_READ_COMMUNITY_EMPTY_MESS_KEY = "Read_Commnuity_Empty_Message";
        public const string RES_GPS_INFO_INVALID_MESS_KEY = "GPS_Info_Invalid_Message";
        public const string RES_FIELD_MUST_FILL_MESS_KEY = "Field_Must_Fill_Message";
        public const string RES_NOT_NUMERIC_MESS_KEY = "Input_Not_Numeric_Message";
        public const string RES_EXPORT_REPORT_FAILED_MESS_KEY = "Report_Export_Failed_Message";
        /// <summary>
        /// The four system login keys cover a notice, a failure, an input warning and incorrect
        /// input. All share the System_Login_ prefix, which keeps them apart from
        /// Login_Failed_Message above.
        /// </summary>
        public const string RES_SYS_LOGIN_NOTICE_MESS_KEY = "System_Login_Notice_Message";
        public const string RES_SYS_LOGIN_FAILED_MESS_KEY = "System_Login_Failed_Message";
        public const string RES_SYS_LOGIN_WARNING_MESS_KEY = "System_Login_Input_Warning_Message";
        public const string RES_SYS_LOGIN_INCORRECT_MESS_KEY = "System_Login_Input_Incorrect_Message";
        public const string RES_DEV_OFFLINE_MESS_KEY = "Device_Is_Offline_Message";
        public const string RES_MODEL_NAME_INCONSISTENCY_MESS_KEY = "Model_Name_Inconsistency_Message";
        public const string RES_UPGRADE_ROM_FILE_ERROR_MESS_KEY = "Upgrade_ROM_File_Fatal_Message";
        public const string RES_ABOUT_COPYRIGHT_MESS_KEY = "About_Copyright_Message";
        public const string RES_ABOUT_VERSION_MESS_KEY = "Build_Version_Message";
        /// <summary>
        /// Saving configuration has a done/failed pair of keys. Their constant names end in _KEY
        /// rather than _MESS_KEY, though both values end in _Message.
        /// </summary>
        public const string RES_SAVE_COMMON_CONF_DONE_KEY = "Write_To_Configuration_Setting_Done_Message";
        public const string RES_SAVE_COMMON_CONF_FAILED_KEY = "Write_To_Configuration_Setting_Failed_Message";
        /// <summary>
        /// The database keys separate a service that is not ready from an operation that failed.
        /// The two conditions can therefore be told apart in the text the user sees.
        /// </summary>
        public const string RES_DB_SRV_NOT_READY_MESS_KEY = "Database_Service_Not_Ready_Message";
        public const string RES_DB_OPERATION_FAILED_MESS_KEY = "Database_Operation_Failed_Message";
        #endregion
        #region Common Button
        /// <summary>
        /// These are generic button captions that several forms can reuse. Per-form captions such
        /// as View_Add_All_Bt_Txt or Wizard_Add_All_Bt_Txt live in their own regions further down
        /// and are different values.
        /// </summary>
        public const string RES_CANCEL_BT_KEY = "Cancel_Bt_Txt";
        public const string RES_OK_BT_KEY = "OK_Bt_Txt";
        public const string RES_CLOSE_BT_KEY = "Close_Bt_Txt";
        public const string RES_APPLY_BT_KEY = "Apply_Bt_Txt";
        /// <summary>
        /// The value is "Assign_Bt_Txt" with no All part, so code using this constant gets the
        /// entry stored under that exact name.
        /// </summary>
        public const string RES_ASSIGN_ALL_BT_KEY = "Assign_Bt_Txt";
        public const string RES_CLEAR_ALL_BT_KEY = "Clear_All_Bt_Txt";
        /// <summary>
        /// Although it sits among the button keys, this value and its constant name both describe a
        /// check box caption.
        /// </summary>
        public const string RES_SEQUENCE_CHECK_BOX_KEY = "Sequence_Check_Txt";
        public const string RES_CHOOSE_BT_TXT_KEY = "Choose_Bt_Txt";
        public const string RES_DELETE_BT_TXT_KEY = "Delete_Bt_Txt";
        public const string RES_ADD_BT_TXT_KEY = "Add_Bt_Txt";
        public const string RES_RESET_BT_KEY = "Reset_Bt_Txt";
        public const string RES_CHOOSE_COLOR_BT_KEY = "Choose_Color_Bt_Txt";
        #endregion
        #region Device Status
        /// <summary>
        /// The fourteen device status keys run from here to Device_Status_Restart. They cover the
        /// connection, unlock and login states, success or failure of an operation, import, export,
        /// upgrade, preparation and restart. Each one is a separate value, so each state can show
        /// its own text in a status column.
        /// </summary>
        public const string RES_DEV_STATUS_NOT_CONNECT_KEY = "Device_Status_Not_Connect";
        public const string RES_DEV_STATUS_CONNECT_KEY = "Device_Status_Connect"; 
        public const string RES_DEV_STATUS_IDLE_KEY = "Device_Status_Idle";
        public const string RES_DEV_STATUS_INIT_KEY = "Device_Status_Init";
        public const string RES_DEV_STATUS_UNLOCK_KEY = "Device_Status_Unlock";
        public const string RES_DEV_STATUS_NOT_UNLOCK_KEY = "Device_Status_Not_Unlock";
        public const string RES_DEV_STATUS_LOGIN_KEY = "Device_Status_Login";
        public const string RES_DEV_STATUS_OPERATE_SUCCESS_KEY = "Device_Status_Operate_Success";
        public const string RES_DEV_STATUS_OPERATE_FAIL_KEY = "Device_Status_Operate_Fail";
        public const string RES_DEV_STATUS_OPERATE_IMPORT_KEY = "Device_Status_Import";
        public const string RES_DEV_STATUS_OPERATE_EXPORT_KEY = "Device_Status_Export";
        public const string RES_DEV_STATUS_OPERATE_UPGRADE_KEY = "Device_Status_Upgrade";
        public const string RES_DEV_STATUS_PREPARATION_KEY = "Device_Status_Preparation";
        public const string RES_DEV_STATUS_RESTART_KEY = "Device_Status_Restart";
        #endregion
        #region Firmware Upgrade Status
        /// <summary>
        /// The firmware upgrade status keys run from Init through Cancel and cover waiting,
        /// timeouts, uploading and upgrading. Timeouts have three separate keys: general, upload
        /// and upgrade. A firmware connect timeout and a terminated connection have keys of their
        /// own as well.
        /// </summary>
        public const string RES_UPGRADE_STATUS_INIT_KEY = "Upgrade_Status_Init";
        public const string RES_UPGRADE_STATUS_NOT_ONLINE_KEY = "Upgrade_Status_Not_Online";
        public const string RES_UPGRADE_STATUS_FILE_NOT_FOUND_KEY = "Upgrade_Status_File_Not_Found"; 
        public const string RES_UPGRADE_STATUS_WAITING_KEY = "Upgrade_Status_Waiting";
        public const string RES_UPGRADE_STATUS_TIMEOUT_KEY = "Upgrade_Status_Timeout";
        public const string RES_UPGRADE_STATUS_UPLOAD_TIMEOUT_KEY = "Upgrade_Status_Upload_Timeout";
        public const string RES_UPGRADE_STATUS_UPGRADE_TIMEOUT_KEY = "Upgrade_Status_Upgrade_Timeout";
        public const string RES_UPGRADE_STATUS_DISABLE_UPLOAD_KEY = "Upgrade_Status_Disable_Upload";
        public const string RES_UPGRADE_STATUS_UPLOADING_KEY = "Upgrade_Status_Uploading";
        public const string RES_UPGRADE_STATUS_UPLOAD_OK_KEY = "Upgrade_Status_Upload_OK";
        public const string RES_UPGRADE_STATUS_UPGRADING_KEY = "Upgrade_Status_Upgrading";
        public const string RES_UPGRADE_STATUS_UPGRADED_KEY = "Upgrade_Status_Upgraded";
        /// <summary>
        /// The failure keys from here to Fail_Other name specific checks: file length, magic, CRC,
        /// version and collision. Upgrade_Status_Fail two lines below is a separate, general
        /// failure key.
        /// </summary>
        public const string RES_UPGRADE_STATUS_FAIL_FEIL_LEN_KEY = "Upgrade_Status_Fail_File_Length"; 
        public const string RES_UPGRADE_STATUS_FAIL_MAGIC_KEY = "Upgrade_Status_Fail_Magic";
        public const string RES_UPGRADE_STATUS_FAIL_CRC_KEY = "Upgrade_Status_Fail_CRC";
        public const string RES_UPGRADE_STATUS_FAIL_VER_KEY = "Upgrade_Status_Fail_Version";
        public const string RES_UPGRADE_STATUS_FAIL_COLLISION_KEY = "Upgrade_Status_Fail_Collision";
        public const string RES_UPGRADE_STATUS_FAIL_OTHER_KEY = "Upgrade_Status_Fail_Other";
        public const string RES_UPGRADE_STATUS_FAIL_KEY = "Upgrade_Status_Fail";
        public const string RES_UPGRADE_STATUS_CONN_TERMINATED_KEY = "Upgrade_Status_Connect_Terminated";
        public const string RES_UPGRADE_STATUS_FW_CONN_TIMEOUT_KEY = "Upgrade_Status_Firmware_Connect_Timeout";
        public const string RES_UPGRADE_STATUS_CANCEL_KEY = "Upgrade_Status_Cancel";
        #endregion
        #region Device Table Columns
        /// <summary>
        /// Most keys in this region end in _View_Column, which marks a grid column header. The user
        /// account, model name and firmware version keys end in _Column without _View, and
        /// Node_All_Column has neither prefix.
        /// </summary>
        public const string RES_DEV_CONTACT_COLUMN_KEY = "Device_Contact_Info_View_Column";
        public const string RES_DEV_DESC_COLUMN_KEY = "Device_Desc_View_Column";
        public const string RES_DEV_GATEWAY_COLUMN_KEY = "Device_Gateway_View_Column";
        public const string RES_DEV_IP_ADDR_COLUMN_KEY = "Device_IP_Addr_View_Column";
        public const string RES_DEV_LOCATION_COLUMN_KEY = "Device_Location_View_Column";
        public const string RES_DEV_MAC_ADDR_COLUMN_KEY = "Device_Mac_Addr_View_Column";
        public const string RES_DEV_IP_TYPE_COLUMN_KEY = "Device_IP_Type_View_Column";
        public const string RES_DEV_NAME_COLUMN_KEY = "Device_Name_View_Column";
        public const string RES_DEV_NUMBER_COLUMN_KEY = "Device_No_View_Column";
        public const string RES_DEV_PRIMARY_DNS_COLUMN_KEY = "Device_Primary_DNS_View_Column";
        public const string RES_DEV_SECONDARY_DNS_COLUMN_KEY = "Device_Secondary_DNS_View_Column";
        public const string RES_DEV_CURRENT_STATE_COLUMN_KEY = "Device_Current_State_View_Column";
        public const string RES_DEV_STATUS_COLUMN_KEY = "Device_Status_View_Column";
        public const string RES_DEV_SUBNET_MASK_COLUMN_KEY = "Device_Subnet_Mask_View_Column";
        /// <summary>
        /// These two values end in Static and DHCP rather than _Column. They sit among the column
        /// headers but name what is shown inside the IP type column's cells.
        /// </summary>
        public const string RES_DEV_IP_TYPE_STATIC_KEY = "Device_IP_Type_Static";
        public const string RES_DEV_IP_TYPE_DHCP_KEY = "Device_IP_Type_DHCP";
        public const string RES_DEV_NEW_PASSWORD_COLUMN_KEY = "Device_New_Password_View_Column";
        public const string RES_DEV_ACTION_COLUMN_KEY = "Device_Action_View_Column";
        public const string RES_DEV_PATH_COLUMN_KEY = "Device_Export_Path_View_Column";
        public const string RES_DEV_USER_NAME_COLUMN_KEY = "Device_User_Account_Column"; 
        public const string RES_DEV_CUR_PASSWORD_COLUMN_KEY = "Device_Current_Password_View_Column";
        public const string RES_DEV_MODEL_NAME_COLUMN_KEY = "Device_Model_Name_Column";
        public const string RES_DEV_FIRMWARE_VER_COLUMN_KEY = "Device_Firmware_Version_Column";
        public const string RES_NODE_ALL_COLUMN_KEY = "Node_All_Column";
        /// <summary>
        /// The entry start and end IP headers describe the two bounds of an address range row, for
        /// example a row running from a start address to an end address.
        /// </summary>
        public const string RES_ENTRY_START_IP_COLUMN_KEY = "Entry_Start_IP_View_Column";
        public const string RES_ENTRY_END_IP_COLUMN_KEY = "Entry_End_IP_View_Column";        
        /// <summary>
        /// The four Log_ column keys differ from the Logs_ keys in the Logs region below. For
        /// example "Log_Date_View_Column" and "Logs_Date_View_Column" are two separate values, so
        /// the two date columns can carry different text.
        /// </summary>
        public const string RES_LOG_DATE_COLUM_KEY = "Log_Date_View_Column";
        public const string RES_LOG_TIME_COLUM_KEY = "Log_Time_View_Column";
        public const string RES_LOG_TYPE_KEY = "Log_Type_View_Column";
        public const string RES_LOG_MESSAGE_KEY = "Log_Message_View_Column";
        #endregion
        #region Export Report Title
        /// <summary>
        /// There are three report titles: export status, network setting status and upgrade status.
        /// Each heads a different exported report.
        /// </summary>
        public const string RES_EXPORT_REPORT_TITLE_KEY = "Export_Status_Report_Title";
        public const string RES_NETWORK_CONF_REPORT_TITLE_KEY = "Network_Setting_Status_Report_Title";
        public const string RES_FW_UPGRADE_REPORT_TITLE_KEY = "Upgrade_Status_Report_Title";
        #endregion
        #region Menu
        /// <summary>
        /// The menu keys all end in _Menu_Txt, one per top-level or grouped menu entry.
        /// </summary>
        public const string RES_MENU_OPTION_TXT_KEY = "Option_Menu_Txt";
        public const string RES_MENU_ABOUT_TXT_KEY = "About_Menu_Txt";
        public const string RES_MENU_HELP_TXT_KEY = "Help_Menu_Txt";
        public const string RES_MENU_EXIT_TXT_KEY = "Exit_Menu_Txt";
        public const string RES_MENU_BACKUP_TXT_KEY = "Backup_Menu_Txt";
        public const string RES_MENU_TOOLS_TXT_KEY = "Tools_Menu_Txt";
        public const string RES_MENU_IO_TXT_KEY = "IO_Menu_Txt";
        #endregion
        #region Error Messages
        /// <summary>
        /// The error region pairs a general content message with one that reports the grid row
        /// index where an error occurred. It also adds keys for overlapping IP addresses and for
        /// reaching the maximum number of entries.
        /// </summary>
        public const string RES_ERROR_CONTENT_KEY = "Error_Content_Message";
        public const string RES_ERROR_OCCURS_IN_ROW_IDX_KEY = "Error_In_Grid_Row_Index_Message";
        public const string RES_IP_ADDR_OVERLAP_MESS_KEY = "IP_Address_Overlap_Message";
        public const string RES_REACH_MAX_ENTRY_MESS_KEY = "Max_Entrys_Reach_Message";
        #endregion
        #region Device Discovery Resource Key
        // Page Title
        public const string RES_DISCOVERY_FORM_TITLE_KEY = "Disocvery_Form_Title";
        // Search Tab 
        public const string RES_DISCOVERY_SEARCH_TAB_KEY = "Discovery_Search_Tab_Txt";
        /// <summary>
        /// The search tab keys cover two bar captions, three search modes (local, single IP and
        /// range) and the unlock and locate buttons.
        /// </summary>
        public const string RES_DISCOVERY_SEARCH_TYPES_BAR_KEY = "Discovery_Search_Types_Bar_Txt";
        public const string RES_DISCOVERY_ACTIONS_BAR_KEY = "Discovery_Actions_Bar_Txt";
        public const string RES_DISCOVERY_SEARCH_LOCAL_BT_KEY = "Discovery_Search_Local_Bt_Txt";
        public const string RES_DISCOVERY_SEARCH_IP_BT_KEY = "Discovery_Search_IP_Bt_Txt";
        public const string RES_DISCOVERY_SEARCH_RANGE_BT_KEY = "Discovery_Search_Range_Bt_Txt";
        public const string RES_DISCOVERY_UNLOCK_BT_KEY = "Discovery_Unlock_Bt_Txt";
        public const string RES_DISCOVERY_LOCATE_BT_KEY = "Discovery_Locate_Bt_Txt";
        // Network Tab
        public const string RES_DISCOVERY_CONFIG_TAB_KEY = "Discovery_Configuration_Tab_Txt";
        /// <summary>
        /// The network tab has two buttons: export, and assigning IP addresses.
        /// </summary>
        public const string RES_DISCOVERY_EXPORT_BT_KEY = "Discovery_Export_Bt_Txt";
        public const string RES_DISCOVERY_ASSIGN_IP_BT_KEY = "Discovery_Assign_IP_Bt_Txt";
        // Console Tab
        public const string RES_DISCOVERY_CONSOLE_TAB_KEY = "Discovery_Console_Tab_Txt";
        /// <summary>
        /// The console tab has two buttons, one for the web console and one for telnet.
        /// </summary>
        public const string RES_DISCOVERY_WEB_BT_KEY = "Discovery_Web_Bt_Txt";
        public const string RES_DISCOVERY_TELNET_BT_KEY = "Discovery_Telnet_Bt_Txt";
        // Options Tab
        public const string RES_DISCOVERY_OPTIONS_TAB_KEY = "Discovery_Options_Tab_Txt";
        /// <summary>
        /// The options tab mixes button and label keys. The keep-alive timeout key is a label, and
        /// the last key in this region ends in _Message instead of the Discovery_ pattern.
        /// </summary>
        public const string RES_DISCOVERY_MAINTENACE_PWD_BT_KEY = "Discovery_Maintenace_Password_Bt_Txt";
        public const string RES_DISCOVERY_CUSTOMIZE_VIEW_BT_KEY = "Discovery_Customize_View_Bt_Txt";
        public const string RES_DISCOVERY_KEEP_ALIVE_BT_KEY = "Discovery_Keep_Alive_Bt_Txt";
        public const string RES_DISCOVERY_KEEP_ALIVE_TIMEOUT_LABEL_KEY = "Discovery_Keep_Alive_Timeout_Label_Txt";
        public const string RES_DISCOVERY_AUTO_REFRESH_BT_KEY = "Disocvery_Auto_Refresh_Dashboard_Bt_Txt";
        public const string RES_DISCOVERY_REFRESH_FAIL_LABEL_KEY = "Auto_Refresh_Fail_Message";
        #endregion
        #region Device View Resource Key
        // Page Title
        public const string RES_VIEW_FORM_TITLE_KEY = "Device_View_Form_Title";
        // View Buttons
        public const string RES_VIEW_ADD_BT_KEY = "View_Add_Bt_Txt";
        /// <summary>
        /// The device view keys cover add, remove, add-all, remove-all and default buttons, plus
        /// two labels. The labels name the available list and the displayed list.
        /// </summary>
        public const string RES_VIEW_REMOVE_BT_KEY = "View_Remove_Bt_Txt";
        public const string RES_VIEW_AVAILABLE_LABEL_KEY = "View_Available_Label_Txt";
        public const string RES_VIEW_DISPLAY_LABEL_KEY = "View_Display_Label_Txt";
        public const string RES_VIEW_REMOVE_ALL_BT_KEY = "View_Remove_All_Bt_Txt";
        public const string RES_VIEW_ADD_ALL_BT_KEY = "View_Add_All_Bt_Txt";
        public const string RES_VIEW_DEFAULT_BT_KEY = "View_Default_Bt_Txt";
        #endregion
        #region Common List Resource Key
        /// <summary>
        /// The common list keys give the two list boxes their group titles. They also cover two
        /// selection messages: nothing selected, and more than one item selected where only one is
        /// allowed.
        /// </summary>
        public const string RES_AVAILABLE_LIST_GROUP_TITLE_KEY = "Available_List_Group_Title";
        public const string RES_DISPLAY_LIST_GROUP_TITLE_KEY = "Display_List_Group_Title";
        public const string RES_LIST_NONE_ITEM_SELECT_MESS_KEY = "List_None_Item_Selected_Message";
        public const string RES_LIST_SELECT_ONE_ITEM_ONLY_MESS_KEY = "List_One_Item_Selected_Only_Message";
        #endregion
        #region Device Locate
        /// <summary>
        /// The locate form has a title, a group title and four info labels: model name, IP, subnet
        /// and MAC.
        /// </summary>
        public const string RES_LOCATE_FORM_TITLE_KEY = "Locate_Form_Title";
        public const string RES_LOCATE_GROUP_TITLE_KEY = "Locate_Info_Group_Title";
        public const string RES_LOCATE_MODEL_INFO_LABEL_KEY = "Locate_Info_Model_Name_Label_Txt";
        public const string RES_LOCATE_ADDR_INFO_LABEL_KEY = "Locate_Info_IP_Label_Txt";
        public const string RES_LOCATE_MASK_INFO_LABEL_KEY = "Locate_Subnet_Label_Txt";
        public const string RES_LOCATE_MAC_INFO_LABEL_KEY = "Locate_Info_Mac_Label_Txt";
        #endregion
        #region Export
        /// <summary>
        /// Export, login maintenance, network setting and unlock each need only a form title, plus
        /// at most one extra label or group key.
        /// </summary>
        public const string RES_EXPORT_FORM_TITLE_KEY = "Export_Form_Title";
        public const string RES_EXPORT_CHOOSE_LABEL_KEY = "Export_Choose_Label_Txt";
        #endregion
        #region Login Maintenance
        public const string RES_LOGIN_MAINTENANCE_FORM_TITLE_KEY = "Login_Maintance_Form_Title";
        #endregion
        #region Network Setting
        public const string RES_NETWORK_FORM_TITLE_KEY = "Network_Setting_Form_Title";
        #endregion
        #region Unlock
        public const string RES_UNLOCK_FORM_TITLE_KEY = "Unlock_Form_Title";
        public const string RES_UNLOCK_GROUP_KEY = "Unlock_Group_Title";
        #endregion
        #region Upgrade Firmward
        /// <summary>
        /// Besides the form title and the choose-file label, the upgrade form has a separate key
        /// for the title of its open-file dialog.
        /// </summary>
        public const string RES_UPGRADE_FORM_TITLE_KEY = "Upgrade_Form_Title";
        public const string RES_UPGRADE_CHOOSE_LABEL_TXT_KEY = "Upgrade_Choose_Label_Txt";
        public const string RES_UPGRADE_OPEN_FILE_DIALOG_TITLE_KEY = "Upgrade_Open_File_Dialog_Title";
        #endregion
        #region Keep Alive
        /// <summary>
        /// The keep-alive keys pair a tip message with idle, updating and updated status texts. The
        /// locate-failed message placed after them belongs to discovery by its constant name,
        /// though it sits in this region.
        /// </summary>
        public const string RES_KEEP_ALIVE_TIP_MESS_KEY = "Keep_Alive_Tip_Message";
        public const string RES_KEEP_ALIVE_STATUS_IDLE_TXT_KEY = "Keep_Alive_Status_Idle_Txt";
        public const string RES_KEEP_ALIVE_STATUS_UDATING_TXT_KEY = "Keep_Alive_Status_Updating_Txt";
        public const string RES_KEEP_ALIVE_STATUS_UDATED_TXT_KEY = "Keep_Alive_Status_Updated_Txt";
        public const string RES_DISCOVERY_LOCATE_FAILED_MESS_KEY = "Do_Locate_Failed_Message";
        #endregion
        #region Wizard Resource Key
        // Wizard Buttons
        public const string RES_WIZARD_NEXT_BT_KEY = "Wizard_Next_Bt_Txt";
        /// <summary>
        /// The wizard navigation keys are Next, Back and Finish. They are separate from the common
        /// OK, Cancel and Close captions above.
        /// </summary>
        public const string RES_WIZARD_BACK_BT_KEY = "Wizard_Back_Bt_Txt";
        public const string RES_WIZARD_FINISH_BT_KEY = "Wizard_Finish_Bt_Txt";
        // Wizard messages
        public const string RES_WIZARD_EXIT_MESS_KEY = "Wizard_Exit_Message";
        /// <summary>
        /// The wizard message keys cover the defined-view warning, no available device, multiple
        /// sources denied, and devices that cannot be accessed. They also cover selecting a source
        /// first and empty source or target lists. The last three cover a failed web load and the
        /// notices shown before moving on.
        /// </summary>
        public const string RES_WIZARD_DEFINED_VIEW_WARNING_MESS_KEY = "Wizard_Defined_View_Select_Warning_Message";
        public const string RES_WIZARD_NO_AVAILABLE_DEVICE_MESS_KEY = "Wizard_No_Available_Device_Message";
        public const string RES_WIZARD_MUTI_SRC_SELECTED_DENIED_MESS_KEY = "Wizard_Multi_Src_Denied_Message";
        public const string RES_WIZARD_DEVICE_NOT_ACCESSIBLE_MESS_KEY = "Wizard_Device_Not_Accessible_Message";
        public const string RES_WIZARD_SELECT_SRC_FIRST_MESS_KEY = "Wizard_Select_Src_First_Message";
        public const string RES_WIZARD_SRC_EMPTY_MESS_KEY = "Wizard_Src_Empty_Message";
        public const string RES_WIZARD_TAR_EMPTY_MESS_KEY = "Wizard_Tar_Empty_Message";
        public const string RES_WIZARD_SRC_DEV_NOT_ACCESS_MESS_KEY = "Wizard_Src_Device_Not_Access_Message";
        public const string RES_WIZARD_WEB_LOAD_FAIL_MESS_KEY = "Wizard_Web_Load_Failed_Message";
        public const string RES_WIZARD_WEB_GO_NEXT_NOTICE_MESS_KEY = "Wizard_Web_Go_Next_Notice_Message";
        public const string RES_WIZARD_INDIVISUAL_GO_NEXT_NOTICE_MESS_KEY = "Wizard_Indivisual_Go_Next_Notice_Message";  
        // Title
        public const string RES_WIZARD_FORM_TITLE_KEY = "Wizard_Form_Title";
        // Option Wizard Page of Select Page
        public const string RES_WIZARD_DEVICE_LIST_LABEL_KEY = "Wizard_Device_List_Label_Txt";
        /// <summary>
        /// The select page has three list labels (device, source and target) and add/remove buttons
        /// for both source and target. Add-all and remove-all have their own wizard keys, distinct
        /// from the View_ keys.
        /// </summary>
        public const string RES_WIZARD_SOURCE_LIST_LABEL_KEY = "Wizard_Src_List_Label_Txt";
        public const string RES_WIZARD_TARGET_LIST_LABEL_KEY = "Wizard_Tar_List_Label_Txt";
        public const string RES_WIZARD_ADD_SOURCE_BT_KEY = "Wizard_Add_Src_Bt_Txt";
        public const string RES_WIZARD_REMOVE_SOURCE_BT_KEY = "Wizard_Remove_Src_Bt_Txt";
        public const string RES_WIZARD_ADD_TARGET_BT_KEY = "Wizard_Add_Tar_Bt_Txt";
        public const string RES_WIZARD_REMOVE_TARGET_BT_KEY = "Wizard_Remove_Tar_Bt_Txt";
        /// <summary>
        /// Each wizard page has a title key and a description key: Select here, Common and
        /// Individual below.
        /// </summary>
        public const string RES_SELECT_PAGE_TITLE_KEY = "Wizard_Select_Page_Title";
        public const string RES_SELECT_PAGE_DESC_KEY = "Wizard_Select_Page_Description";
        public const string RES_WIZARD_SEARCH_DEVICE_BT_KEY = "Wizard_Search_Device_Bt_Txt";
        /// <summary>
        /// This constant name ends in _KRY, not _KEY, and references must use that exact spelling.
        /// Its value follows the usual Wizard_..._Bt_Txt form.
        /// </summary>
        public const string RES_WIZARD_SET_RANGE_BT_KRY = "Wizard_Set_Range_Bt_Txt";
        public const string RES_WIZARD_EDIT_COLUMN_BT_KEY = "Wizard_Edit_Column_Bt_Txt";
        public const string RES_WIZARD_ADD_ALL_BT_KEY = "Wizard_Add_All_Bt_Txt";
        public const string RES_WIZARD_REMOVE_ALL_BT_KEY = "Wizard_Remove_All_Bt_Txt";
        public const string RES_WIZARD_DEV_VIEW_UNLOCK_PWD_BT_KEY = "Wizard_Device_View_Unlock_Pwd_Bt_Txt"; 
        // Option Wizard Page of Common Page
        public const string RES_COMMON_PAGE_TITLE_KEY = "Wizard_Common_Page_Title";
        public const string RES_COMMON_PAGE_DESC_KEY = "Wizard_Common_Page_Description";
        public const string RES_WIZARD_RELOAD_BT_KEY = "Wizard_Web_Reload_Bt_Txt";
        // Option Wizard Page of Option Page
        public const string RES_OPTION_PAGE_TITLE_KEY = "Wizard_Individual_Page_Title";
        public const string RES_OPTION_PAGE_DESC_KEY = "Wizard_Individual_Page_Description";
        public const string RES_SYS_INFO_TAB_KEY = "Wizard_System_Info_Tab_Txt";
        public const string RES_NETWORK_TAB_KEY = "Wizard_Network_Tab_Txt";
        #endregion
        #region Password
        /// <summary>
        /// The password keys cover a warning and an inconsistent-input message, the form title, and
        /// info, note and input labels. The user name label's value names a User_Account entry.
        /// </summary>
        public const string RES_PWD_WARMING_MESS_KEY = "Password_Warning_Message";
        public const string RES_PWD_INCONSISTENT_MESS_KEY = "Password_Inconsistent_Message";
        public const string RES_PWD_FORM_TITLE_KEY = "Password_Form_Title";
        public const string RES_PWD_INFO_LABEL_KEY = "Password_Info_Label_Txt";
        public const string RES_PWD_NOTE_LABEL_KEY = "Password_Note_Label_Txt";
        public const string RES_PWD_INPUT_LABEL_KEY = "Password_Input_Label_Txt";
        public const string RES_USER_NAME_LABEL_KEY = "User_Account_Label_Txt";
        #endregion
        #region RSSI Resource Key
        /// <summary>
        /// The RSSI region starts with the status form title and seven messages. They cover a
        /// capture file read failure, bad date-time format or range, drawing failure, the loading
        /// limit, termination of every capture process, and a filter that matches no data.
        /// </summary>
        public const string RES_STATUS_FORM_TITLE_KEY = "Status_Form_Title";       
        public const string RES_CAPTURE_FILE_READ_FAILED_MESS_KEY = "Capture_File_Read_Failed_Message";
        public const string RES_DATE_TIME_FORMAT_INCORRECT_MESS_KEY = "Date_Time_Format_Incorrect_Message"; 
        public const string RES_TIME_RANGE_INCORRECT_MESS_KEY = "Date_Time_Range_Incorrect_Message"; 
        public const string RES_DRAW_RSSI_FAILED_MESS_KEY = "Rssi_Draw_Failed_Message"; 
        public const string RES_REACH_LOADING_LIMIT_MESS_KEY = "Loading_Limit_Reached_Message"; 
        public const string RES_PROCESS_TERMINATE_MESS_KEY = "All_Capture_Process_Terminate_Message"; 
        public const string RES_FILTER_WITHOUT_DATA_MESS_KEY = "Filter_Without_Data_Message";
        /// <summary>
        /// The RSSI action buttons cover backup, capture and live monitoring, loading by time or by
        /// file, drawing, and the by-time/by-file switch buttons.
        /// </summary>
        public const string RES_BACKUP_ACTION_BT_KEY = "Rssi_Backup_Action_Bt_Txt";
        public const string RES_CAPTURE_ACTION_BT_KEY = "Rssi_Capture_Action_Bt_Txt";
        public const string RES_LIVE_MONITOR_BT_KEY = "Rssi_Live_Action_Bt_Txt";   
        public const string RES_LOAD_TIME_BT_KEY = "Rssi_Load_Time_Bt_Txt";       
        public const string RES_LOAD_FILE_BT_KEY = "Rssi_Load_File_Bt_Txt";
        public const string RES_DRAW_BT_KEY = "Rssi_Draw_Bt_Txt";
        public const string RES_BY_TIME_BT_KEY = "Rssi_By_Time_Bt_Txt";
        public const string RES_BY_FILE_BT_KEY = "Rssi_By_File_Bt_Txt";  
        /// <summary>
        /// The time start and end labels frame the range used when loading by time. The client, AP
        /// and segment-load labels follow.
        /// </summary>
        public const string RES_START_LABEL_KEY = "Rssi_Time_Start_Label_Txt"; 
        public const string RES_END_LABEL_KEY = "Rssi_Time_End_Label_Txt";
        public const string RES_CLINET_LABEL_KEY = "Rssi_Client_Label_Txt";
        public const string RES_AP_LABEL_KEY = "Rssi_AP_Label_Txt";
        public const string RES_SEGMENT_LOAD_LABEL_KEY = "Rssi_Segment_Load_Label_Txt";
        #region Backup Configuration
        /// <summary>
        /// The backup configuration validation messages run to Backup_Capacity. There is one for
        /// each setting checked: UDP server port, capture directory, capture file scale, backup
        /// directory, backup interval and backup capacity.
        /// </summary>
        public const string RES_BACKUP_SUSPEND_MESS_KEY = "Backup_Process_Suspend_Message";        
        public const string RES_SERVER_PORT_INVALID_MESS_KEY = "Udp_Server_Port_Invalid_Message";
        public const string RES_CAPTURE_DIR_INVALID_MESS_KEY = "Capture_Directory_Invalid_Message";
        public const string RES_CAPTURE_FILE_SCALE_INVALID_MESS_KEY = "Capture_File_Scale_Invalid_Message";
        public const string RES_BACKUP_DIR_INVALID_MESS_KEY = "Backup_Diectory_Invalid_Message";
        public const string RES_BACKUP_INTERVAL_INVALID_MESS_KEY = "Backup_Interval_Invalid_Message";
        public const string RES_BACKUP_CAPACITY_INVALID_MESS_KEY = "Backup_Capacity_Invalid_Message";
        /// <summary>
        /// The syslog and backup tab captions are followed by one label per setting validated
        /// above. The rotate-file key names a check box caption.
        /// </summary>
        public const string RES_SYSLOG_TAB_KEY = "Rssi_Syslog_Tab_Txt";
        public const string RES_BACKUP_TAB_KEY = "Rssi_Backup_Tab_Txt";
        public const string RES_INTERFACE_KEY = "Rssi_Interface_Label_Txt";
        public const string RES_SERVER_PORT_KEY = "Rssi_Server_Port_Label_Txt";
        public const string RES_CAPTURE_DIR_KEY = "Rssi_Capture_Directory_Label_Txt";
        public const string RES_ROTATE_FILE_CHECK_KEY = "Rssi_Rotate_File_Check_Txt";
        public const string RES_BACKUP_DIR_KEY = "Rssi_Backup_Directory_Label_Txt";
        /// <summary>
        /// The constant name says INTERFACE, but the value names the backup interval label, so this
        /// is the caption that sits beside the interval setting.
        /// </summary>
        public const string RES_BACKUP_INTERFACE_KEY = "Rssi_Backup_Interval_Label_Txt";
        public const string RES_WARNING_CAPACITY_KEY = "Rssi_Backup_Warning_Label_Txt";
        #endregion
        #region Logs
        /// <summary>
        /// The Logs_ columns cover index, date, time, source MAC, source IP address and message.
        /// These values carry the Logs_ prefix, not the Log_ prefix of the log columns in the
        /// device table region.
        /// </summary>
        public const string RES_LOGS_INDEX_COLUMN_KEY = "Logs_Index_View_Column";
        public const string RES_LOGS_DATE_COLUMN_KEY = "Logs_Date_View_Column";
        public const string RES_LOGS_TIME_COLUMN_KEY = "Logs_Time_View_Column";
        public const string RES_LOGS_SRC_MAC_COLUMN_KEY = "Logs_Src_Mac_View_Column";
        public const string RES_LOGS_SRC_IP_ADDR_COLUMN_KEY = "Logs_Src_IP_Address_View_Column";
        public const string RES_LOGS_MESSAGE_COLUMN_KEY = "Logs_Message_View_Column"; 
        #endregion
        #region Filter
        public const string RES_FILTER_ACTION_KEY = "Rssi_Filter_Action_Label_Txt";  
        #endregion
        #region Chart
        /// <summary>
        /// The chart keys include show/hide legend and reset-zoom buttons and a mode label. The two
        /// mode values, view and mark, have no _Txt suffix. The date-time and power axis labels and
        /// the low/high bound labels follow.
        /// </summary>
        public const string RES_CHART_ACTION_KEY = "Rssi_Chart_Action_Label_Txt";
        public const string RES_HIDE_LEGEND_BT_KEY = "Rssi_Hide_Legend_Bt_Txt";
        public const string RES_SHOW_LEGEND_BT_KEY = "Rssi_Show_Legend_Bt_Txt";
        public const string RES_RESET_ZOOMING_BT_KEY = "Rssi_Reset_Zooming_Bt_Txt";
        public const string RES_MODE_LABEL_KEY = "Rssi_Chart_Mode_Label_Txt";
        public const string RES_VIEW_MODE_RADIO_BT_KEY = "Rssi_Chart_View_Mode";
        public const string RES_MARK_MODE_RADIO_BT_KEY = "Rssi_Chart_Mark_Mode";
        public const string RES_AXIS_DATE_TIME_LABEL_KEY = "Rssi_Chart_Axis_Date_Time_Label_Txt";
        public const string RES_AXIS_POWER_LABEL_KEY = "Rssi_Chart_Axis_Power_Label_Txt";
        public const string RES_MARK_TYPE_LABEL_KEY = "Rssi_Chart_Mark_Type_Label_Txt";
        public const string RES_MARK_ACTION_LABEL_KEY = "Rssi_Chart_Mark_Action_Label_Txt";
        public const string RES_LOW_BOUND_LABEL_KEY = "Rssi_Chart_Low_Bound_Label_Txt";
        public const string RES_HIGH_BOUND_LABEL_KEY = "Rssi_Chart_High_Bound_Label_Txt";
        #endregion
        #region Live Display
        /// <summary>
        /// Live display has a form title and a pause/resume pair for charting, so the caption can
        /// change as charting stops and restarts.
        /// </summary>
        public const string RES_LIVE_DISPLAY_FORM_TITLE_KEY = "Rssi_Live_Display_Form_Title";
        public const string RES_RESUME_CHARTING_BT_KEY = "Resume_Charting_Bt_Txt";
        public const string RES_PAUSE_CHARTING_BT_KEY = "Pause_Charting_Bt_Txt";
        #endregion
        /// <summary>
        /// This value is the literal word "None" rather than a key-form name. It is grouped with
        /// the RSSI constants.
        /// </summary>
        public const string RES_CLIENT_DEFAULT_VALUE = "None";
        /// <summary>
        /// This holds literal display text rather than a key-form name. Any place that shows it
        /// gets this exact wording.
        /// </summary>
        public const string RES_APPLICATION_NAME = "Turbo Roaming Analyzer";
        #endregion
        #region Portal
        /// <summary>
        /// The portal has a form title and four group names: installation, maintenance, planning
        /// and trouble shooting.
        /// </summary>
        public const string RES_PORTAL_FORM_TITLE_KEY = "Portal_Form_Title";
        public const string RES_TAB_INSTALLATION_KEY = "Group_Name_Installation";
        public const string RES_TAB_MAINTENANCE_KEY = "Group_Name_Maintenance";
        public const string RES_TAB_PLANNING_KEY = "Group_Name_Planning";
        public const string RES_TAB_SHOOTING_KEY = "Group_Name_Trouble_Shooting";
        #endregion
        #region Configuration Options
        /// <summary>
        /// The configuration options form has a list label and the names of its two grid columns,
        /// key and value, along with a save button caption.
        /// </summary>
        public const string RES_CONF_OPTIONS_FORM_TITLE_KEY = "Config_Option_Form_Title";
        public const string RES_COMMON_CONF_LAEBEL_KEY = "Config_List_Label_Txt";
        public const string RES_COMMON_CONF_KEY_COLUMN_NAME_KEY = "Common_Setting_Key_Column_Name";
        public const string RES_COMMON_CONF_VALUE_COLUMN_NAME_KEY = "Common_Setting_Value_Column_Name";
        public const string RES_SAVE_SETTING_BT_KEY = "Save_Setting_Bt_Txt";
        #endregion
        #region System Login
        /// <summary>
        /// The system login form needs a title plus account name and password labels.
        /// </summary>
        public const string RES_SYS_LOGIN_FORM_TITLE_KEY = "System_Login_Title";
        public const string RES_SYS_LOGIN_ACCOUNT_NAME_LABEL_KEY = "System_Login_Account_Name_Label_Txt";
        public const string RES_SYS_LOGIN_ACCOUNT_PWD_LABEL_KEY = "System_Login_Account_Password_Label_Txt"; 
        #endregion
        #region Account Options
        /// <summary>
        /// The account options keys include new-password and confirm-password labels. Their values
        /// reuse the System_Login_ prefix, though they sit in this region.
        /// </summary>
        public const string RES_ACCOUNT_OPTIONS_FORM_TITLE_KEY = "Account_Options_Title";
        public const string RES_ACCOUNT_GROUP_TITLE_KEY = "Account_Group_Title";  
        public const string RES_ACCOUNT_NEW_PWD_LABEL_KEY = "System_Login_New_Password_Label_Txt";
        public const string RES_ACCOUNT_CONFIRM_PWS_LABEL_KEY = "System_Login_Confirm_Password_Label_Txt"; 
        #endregion
        #region Transfer
        /// <summary>
        /// The transfer keys hold a processing message and OK/failed status messages. The two
        /// action constants, database and file, carry no _KEY suffix, but their values follow the
        /// same key form.
        /// </summary>
        public const string RES_TRANSFER_PROCESSING_MESS_KEY = "Transfer_Processing_Message";
        public const string RES_TRANSFER_STATUS_OK_MESS_KEY = "Transfer_Status_OK_Message";        
        public const string RES_TRANSFER_STATUS_FAIL_MESS_KEY = "Transfer_Status_Failed_Message";
        public const string RES_TRANSFER_ACTION_DATABASE = "Transfer_Action_Database";
        public const string RES_TRANSFER_ACTION_FILE = "Transfer_Action_File"; 
        #endregion

        #region Alignment Options
        /// <summary>
        /// The alignment options form has only a title key. The wizard pages that follow carry
        /// their own keys.
        /// </summary>
        public const string RES_ALIGNMENT_FORM_TITLE_KEY = "Alignment_Form_Title";
        #endregion
        #region Pre Config Wizard Resource Keys
        /// <summary>
        /// The pre-config wizard page has a title, description and banner, then labels for
        /// operation mode, interface, IP address and read community. It also has AP-side and
        /// client-side banner panels and a pre-condition check caption.
        /// </summary>
        public const string RES_PRE_CONFIG_PAGE_TITLE_KEY = "Pre_Config_Page_Title";
        public const string RES_PRE_CONFIG_PAGE_DESC_KEY = "Pre_Config_Page_Description";
        public const string RES_PRE_CONFIG_PAGE_BANNER_BANNER_KEY = "Pre_Config_Page_Banner";  
        public const string RES_OP_MODE_LABEL_KEY = "Operation_Mode_Label_Txt";
        public const string RES_PRE_CONDITION_CHECK_LIST_BT_KEY = "Pre_Condition_Check_Label_Txt";
        public const string RES_AP_SIDE_BANNER_PANEL_KEY = "AP_Side_Banner";
        public const string RES_CLIENT_SIDE_BANNER_PANEL_KEY = "Client_Side_Banner";
        public const string RES_INTERFACE_LABEL_KEY = "Interface_Label_Txt";
        public const string RES_IP_ADDR_LABEL_KEY = "IP_Address_Label_Txt";
        public const string RES_SNMP_READ_COMMUNITY_LABEL_KEY = "Read_Community_Label_Txt";
        #endregion
        #region Alignment Record Wizard Resource Keys
        /// <summary>
        /// The alignment record page has the usual title, description and banner. It adds labels
        /// for identity, location, description and note, then latitude and longitude for both the
        /// AP and the client, distance, tilt and azimuth, and a calculate button.
        /// </summary>
        public const string RES_ALIGNMENT_RECORD_PAGE_TITLE_KEY = "Alignment_Record_Page_Title";
        public const string RES_ALIGNMENT_RECORD_PAGE_DESC_KEY = "Alignment_Record_Page_Description";
        public const string RES_ALIGNMENT_RECORD_PAGE_BANNER_KEY = "Alignment_Record_Page_Banner";
        public const string RES_IDENTITY_LABEL_KEY = "Identity_Label_Txt";
        public const string RES_LOCATION_LABEL_KEY = "Location_Label_Txt";
        public const string RES_DESCRIPTION_LABEL_KEY = "Description_Label_Txt";
        public const string RES_NOTE_LABEL_KEY = "Note_Label_Txt";
        public const string RES_LATITUDE_AP_LABEL_KEY = "Latitude_AP_Label_Txt";
        public const string RES_LONGITUDE_AP_LABEL_KEY = "Longitude_AP_Label_Txt";
        public const string RES_LATITUDE_CLIENT_LABEL_KEY = "Latitude_Client_Label_Txt";
        public const string RES_LONGITUDE_CLIENT_LABEL_KEY = "Longitude_Client_Label_Txt";
        public const string RES_DISTANCE_LABEL_KEY = "Distance_Label_Txt";
        public const string RES_TILT_LABEL_KEY = "Tilt_Label_Txt";
        public const string RES_AZIMUTH_LABEL_KEY = "Azimuth_Label_Txt";
        public const string RES_CALCULATE_BT_KEY = "Calculate_Bt_Txt"; 
        #endregion
        #region Alignment Wizard Resource Keys
        /// <summary>
        /// The alignment page separates a history signal banner from a current signal banner. It
        /// then labels the highest, lowest and current signal values.
        /// </summary>
        public const string RES_ALIGNMENT_PAGE_TITLE_KEY = "Alignment_Page_Title";
        public const string RES_ALIGNMENT_PAGE_DESC_KEY = "Alignment_Page_Description";       
        public const string RES_HISTORY_SIGNAL_BANNER_KEY = "History_Signal_Banner";
        public const string RES_CURRENT_SIGNAL_BANNER_KEY = "Current_Signal_Banner";
        public const string RES_HIGHEST_SIGNAL_LABEL_KEY = "Highest_Signal_Label_Txt";
        public const string RES_LOWEST_SIGNAL_LABEL_KEY = "Lowest_Signal_Label_Txt";
        public const string RES_CURRENT_SIGNAL_LABEL_KEY = "Current_Signal_Label_Txt";
        #endregion
        #region History Report
        /// <summary>
        /// The history report export form has a title and an export button caption.
        /// </summary>
        public const string RES_HISTORY_EXPORT_FORM_TITLE = "History_Report_Export_Form_Title";
        public const string RES_HISTORY_REPORT_EXPORT_BT_KEY = "History_Report_Export_Bt_Txt";
        #endregion
        #region Pre Condition Check Wizard
        public const string RES_PRE_CONDITION_CHECK_FORM_TITLE = "Pre_Condition_Check_Form_Title";
        #endregion
        #region Search Range
        /// <summary>
        /// The search range form has a title and two group titles, one for unicast and one for
        /// multicast.
        /// </summary>
        public const string RES_SEARCH_RANGE_FORM_TITLE_KEY = "Search_Range_Form_Title";
        public const string RES_UNICAST_GROUP_TITLE_KEY = "Range_Unicast_Group_Title";
        public const string RES_MULTICAST_GROUP_TITLE_KEY = "Range_Multicast_Group_Title";
        #endregion
        #region Debug Message
        /// <summary>
        /// The debug values are literal English text, not key-form names, and each ends with a
        /// separator. For example, GET_PROTOCOL_FAIL_MESS + "timeout" yields "Can not get the
        /// remote protocol: timeout".
        /// </summary>
        public const string GET_PROTOCOL_FAIL_MESS = "Can not get the remote protocol: ";
        /// <summary>
        /// This value ends with a hyphen followed by a space instead of a colon, so appended text
        /// follows that dash.
        /// </summary>
        public const string CREATE_TAR_IMPORT_CONF_FAIL_MESS = "Create target imporit ini file fail- ";
        public const string UPDATE_PWD_FAIL_MESS = "Update password error: ";
        public const string CREATE_FOLDER_FAIL_MESS = "Create folder error: ";
        public const string DO_ARP_ADD_FAIL_MESS = "Do Arp add fail: ";
        public const string DO_ARP_DELETE_FAIL_MESS = "Do arp delete fail: ";
        public const string DO_CONF_IMPORT_FAIL_MESS = "Do config import fail: ";
        /// <summary>
        /// This value ends in a colon with no trailing space, unlike the failure text above.
        /// Appending "ok" gives "Do config import success:ok" unless the caller adds a space.
        /// </summary>
        public const string DO_CONF_IMPORT_SUCCESS_MESS = "Do config import success:";
        #endregion
    }
}
