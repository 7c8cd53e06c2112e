
/*
 * Chooses between all targets and a single target; AllTarget is 0, the default.
 */
namespace PackLibrary.Access
{
    public enum UpdateType
    {
        AllTarget,
        SingleTarget
    };
}
