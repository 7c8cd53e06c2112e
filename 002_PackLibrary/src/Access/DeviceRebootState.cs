
/*
 * Reboot states; Unknown is -1 and the rest start at 1, so zero matches no member.
 */
namespace PackLibrary.Access
{
    public enum DeviceRebootState
    {
        Unknown = -1,
        Offline = 1,
        Online = 2,
        WaitOffline = 3,
        WaitOnline = 4,
        WaitWebSrvReady = 5
    };

}
