/// <summary>
/// Item ids carry their kind in their leading digits: for id 1104000123 the type is 11 (the
/// first two of ten digits) and the small type 4 (the next two).
/// </summary>
public static class IDUtil
{
    public static int GetItemTypeByID(int id)
    {
        return id / 100000000;
    }

    public static int GetItemSmallTypeByID(int id)
    {
        return id / 1000000 % 100;
    }
}
