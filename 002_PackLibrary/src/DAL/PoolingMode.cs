
/*
 * Boolean-like flag where False is 0 and True is 1, so the default is False.
 */
namespace PackLibrary.DAL
{
    public enum PoolingMode
    {
        False,
        True
    };
}
