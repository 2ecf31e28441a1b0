/*
 * Contract for rank data kept per int rank type: node dictionaries, totals, own rank, score and
 * parameter, plus a next refresh time stored as long.
 */
using System.Collections.Generic;
using Pocket;

namespace pocket.orange.com
{
    public interface IRankModel
    {

        int MyHomeRankIndex { get; set; }
        void ClearAllRankNodes();
        void SetMyRank(int rankType, int myRank);
        int GetMyRank(int rankType);

        /// <summary>
        /// The _2 pair keys nodes by RankTab instead of an int rank type.
        /// </summary>
        void AddRankNodes_2(RankTab rankTab, Dictionary<int,TRankNode> nodes);
        Dictionary<int, TRankNode> GetRankNodes_2(RankTab rankTab);

        /// <summary>
        /// Takes both a node count and a total count, so the total stored for GetRankNodeTotalCount
        /// can exceed the nodes passed in this call.
        /// </summary>
        void AddRankNodes(int rankType, int nodeCount, int nodeTotalCount, TRankNode[] nodes);
		Dictionary<int, TRankNode> GetRankNodes(int rankType);
        int GetRankNodeTotalCount(int rankType);
        void SetMyScore(int rankType, long value);
        long GetMyScore(int rankType);
        void SetMyParam(int rankType, int value);
        int GetMyParam(int rankType);
        void SetNextRefreshTime(long next);
        long GetNextRefreshTime();
    }
}
