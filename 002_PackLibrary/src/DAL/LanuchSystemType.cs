
/*
 * Values run 0 to 4; Discovery, Transformer and Alignment implicitly take 2, 3 and 4.
 */
namespace PackLibrary.DAL
{
    public enum LanuchSystemType
    {
        MainSysSrv = 0,
        BatchConf = 1,
        Discovery,
        Transformer,
        Alignment
    }
}
