/*
 * Value type carrying previous and current rank index, a node count and an array of rank nodes.
 */
using Pocket;

namespace pocket.orange.com
{
    public struct RankingUpData 
    {
		public int preRankIndex;
		public int rankIndex;
		public int rankNodeCount;
		public TRankNode[] rankList;
    }
}
