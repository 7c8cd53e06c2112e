
/*
 * Two values, SwitchOn and SwitchOff, numbered 0 and 1 by default.
 */
namespace PackLibrary.Access
{
    public enum IPConflict
    {
        SwitchOn,
        SwitchOff

    };
}
