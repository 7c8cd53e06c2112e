namespace PackLibrary.Resource
{
    /// <summary>
    /// Its only value is 1, so default(SharedUserInterface) names no form.
    /// </summary>
    public enum SharedUserInterface
    {
        SearchRangeForm = 1
    }

    /// <summary>
    /// Values run from 1 to 34 with no gaps, and none is 0, so default(MessageDialogType) matches
    /// no entry.
    /// </summary>
    public enum MessageDialogType
    {
        /// <summary>
        /// The parameters are <para>empty</para>!
        ///  <para>Please check block with red alert.log</para>
        /// </summary>
        Warning = 1,

        /// <summary>
        /// The communication platform initial operation failed. 
        /// </summary>
        InitalFatal = 2,

        /// <summary>
        /// The system access the NIC card or device failed.
        /// </summary>
        AccessFatal = 3,

        /// <summary>
        /// Can not allocate memory.
        /// </summary>
        MemeoryFatal = 4,

        /// <summary>
        /// Searching operation succeed but not found available device.
        ///  <para>Please try again and make sure the connectivity</para>.
        /// </summary>
        NoAvailableDevice = 5,

        /// <summary>
        /// If the source device had only one, then we should prevent user selecting more than one device.
        /// </summary>
        DeniedMultiSrc = 6,

        /// <summary>
        /// The target device not found in the record, please add the device manually
        ///  or search all the devices and try again.
        /// </summary>
        DeviceNotAccessible = 7,

        /// <summary>
        /// Input import file path pattern error.
        /// </summary>
        SelectSrcFirst = 8,

        /// <summary>
        /// User didnt be informed (inputed) there were failed if it had error list.
        /// </summary>
        SrcListEmpty = 9,

        TarListEmpty = 10,

        /// <summary>
        /// Not found the source device in the record list.
        /// </summary>
        SrcDeviceNotAccessible = 11,

        /// <summary>
        /// IP address text is empty.
        /// </summary>
        IPTextEmpty = 12,

        ApplyFailed = 13,

        /// <summary>
        /// Only anticipated to import/export single AP at a time.
        /// </summary>
        SingleDeviceAllowed = 14,

        /// <summary>
        /// User didnt be informed (inputed) there were anything to error list.
        ///  Please check user interface.
        /// </summary>
        NoneTargetSelected = 15,

        /// <summary>
        /// The last try failed.
        /// </summary>
        OperationFalied = 16,

        /// <summary>
        /// Not to delete the search devices record, remove all devices rather.
        /// </summary>
        DeleteSearchRecord = 17,

        /// <summary>
        /// The device need to login (unlock).
        /// </summary>
        NeedUnlcok = 18,

        /// <summary>
        /// The password was not formmating.
        /// </summary>
        PasswordInvalid = 19,

        /// <summary>
        /// Login request failed, possible the password was not corrently entered.
        /// </summary>
        DeviceLoginFailed = 20,

        /// <summary>
        /// Software validator found the IP address format mismatch.
        /// </summary>
        IPInvalid = 21,

        /// <summary>
        /// Filter validator found the user set IP range exist address which was not belongs with C-Class.
        /// </summary>
        IPRangeNotInClassC = 22,

        /// <summary>
        /// Search software alert user set incorrect search range.
        /// </summary>
        IPRangeIncorrect = 23,

        /// <summary>
        /// The device off-line status detect while user trying to interact the devcie.
        /// </summary>
        DeviceOffline = 24,

        ModelNameInConsistency = 25,

        SearchAfterAction = 26,

        SystemMustLogin = 27,

        GetPermissionFailed = 28,

        ReadCommunityEmpty = 29,

        GPSInfoInvalid = 30,

        ConfirmExit = 31,

        FiledMustFill = 32,

        InputIsNotNumeric = 33,

        ExportReportFailed = 34
    };

}
