/*
 * Enumerations shared by the main window: icon image positions, whether to return or close, the
 * online or offline run state, and whether packets come from a file or live.
 */
namespace TurboRoamingAnalyzer.View
{
    public enum IconMappingIdx
    {
        GreenLight = 0,
        RedLight = 1,
        Start = 2,
        Stop = 3,
        Pause = 4,
        Icon = 5
    };

    /// <summary>
    /// 控制載入或離開此頁面
    /// </summary>
    public enum ReloadState
    {
        Return = 0,

        Close = 1
    };

    /// <summary>
    /// 目前視窗顯示狀態
    /// </summary>
    public enum RunState
    {
        Init = 0,
        OnlineStop = 1,
        OnlineStart = 2,
        OfflineStop = 3,
        OfflineStart = 4,
        /// <summary>
        /// Has no explicit value, so it follows OfflineStart as 5.
        /// </summary>
        Error
    }

    /// <summary>
    /// 封包來源
    /// </summary>
    public enum CaptureSate
    {
        FileOnly = 0,
        Live = 1,
    };
}
