/*
 * Result codes with explicit values 0 to 3: two NoError kinds, two error kinds.
 */
namespace Ixvivel.RdpManager.Interface.DbObjects
{
    public enum ValidationReturnCode
    {
        NoError = 0,
        NoErrorHasRows = 1,
        SqlError = 2,
        CommonError = 3
    }
}
