/*
 * Value type grouping an unsigned ID with two signed integers, copied on assignment.
 */
namespace pocket.orange.com
{
    public struct AnnexVO
    {
        public uint ID;
        public int Nmuber;
        public int Duration;
    }
}
