
/*
 * Product kinds numbered 1 to 4, so the default zero matches no member.
 */
namespace PackLibrary.Access
{
    public enum ProductSerious
    {
        BatchConfiguration = 1,
        Discovery = 2,
        Transformer = 3,
        AntennaAlignment = 4
    };
}
