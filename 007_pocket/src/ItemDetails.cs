/// <summary>
/// Read-only pair of item id and count; the count is 1 when the constructor omits it.
/// </summary>
public class ItemDetails
{
    private int _ItemID;
    private int _Nums;
    public ItemDetails(int itemid, int nums = 1)
    {
        _ItemID = itemid;
        _Nums = nums;
    }
    public int Nums
    {
        get { return _Nums; }
    }
    public int ItemID
    {
        get { return _ItemID; }
    }
}
