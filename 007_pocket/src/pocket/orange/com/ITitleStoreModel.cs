/*
 * Lookup contract returning an int title for a player uin.
 */
namespace pocket.orange.com
{
    public interface ITitleStoreModel
    {
        int GetTitle(uint uin);
    }

}
