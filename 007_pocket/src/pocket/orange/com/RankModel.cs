/*
 * Holds ranking data in two separate stores. The first is per rank type: node lists keyed by rank
 * index, total counts, and the player's own rank, score and param, filled through AddRankNodes and
 * the Set methods. The second is one node dictionary per RankTab, replaced as a whole by
 * AddRankNodes_2. The getters fall back to null, -1, 9999 or 0 when a type has no entry.
 * GetMyRankNodes builds a node for the local player from the stored rank and score plus GameInfo,
 * and the next refresh moment is kept as a Unix time.
 */
using UnityEngine;
using System;
using Pocket;
using System.Collections.Generic;
using System.Text;

namespace pocket.orange.com
{
    public class RankModel : IRankModel
    {
        /// <summary>
        /// Keyed by rank type, then by each node's iRankIndex; holds the node lists for any rank
        /// type passed to AddRankNodes.
        /// </summary>
        private Dictionary<int, Dictionary<int, Pocket.TRankNode>> firendData = new Dictionary<int, Dictionary<int, TRankNode>>();
        private Dictionary<int, int> totalCounts = new Dictionary<int, int>();
        private Dictionary<int, int> myRank = new Dictionary<int, int>();
        private Dictionary<int, long> myScore = new Dictionary<int, long>();
        private Dictionary<int, int> myParam = new Dictionary<int, int>();
        /// <summary>
        /// Per-tab stores read and written by GetRankNodes_2 and AddRankNodes_2; ClearAllRankNodes
        /// does not touch them.
        /// </summary>
        private Dictionary<int, Pocket.TRankNode> friendsRank = new Dictionary<int, TRankNode>();
        private Dictionary<int, Pocket.TRankNode> userRank = new Dictionary<int, TRankNode>();
        long _nextRefreshTime;
        public RankModel()
        {

        }
        public int MyHomeRankIndex { get; set; }

        public Dictionary<int, TRankNode> GetRankNodes_2(RankTab rankTab)
        {
            if (rankTab == RankTab.friend)
            {
                return friendsRank;
            }
            else
            {
                return userRank;
            }
        }

        /// <summary>
        /// Replaces the chosen tab's contents with the entries of nodes; a RankTab other than
        /// friend or world changes nothing. The tab dictionary is a different object from nodes, so
        /// later changes to nodes do not show through.
        /// </summary>
        public void AddRankNodes_2(RankTab rankTab, Dictionary<int, TRankNode> nodes)
        {
            if (rankTab == RankTab.friend)
            {
                if (friendsRank == null)
                {
                    friendsRank = new Dictionary<int, TRankNode>();
                }
                friendsRank.Clear();
                foreach (var node in nodes)
                {
                    if (!friendsRank.ContainsKey(node.Key))
                    {
                        friendsRank.Add(node.Key, node.Value);
                    }
                }
            }
            else if (rankTab == RankTab.world)
            {
                if (userRank == null)
                {
                    userRank = new Dictionary<int, TRankNode>();
                }
                userRank.Clear();
                foreach (var node in nodes)
                {
                    if (!userRank.ContainsKey(node.Key))
                    {
                        userRank.Add(node.Key, node.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Clears only the per-rank-type data; friendsRank, userRank and the next refresh time are
        /// kept.
        /// </summary>
        public void ClearAllRankNodes()
        {
            firendData.Clear();
            totalCounts.Clear();
            myRank.Clear();
            myScore.Clear();
            myParam.Clear();
        }

        /// <summary>
        /// Returns the stored dictionary itself, so a later AddRankNodes for the same type clears
        /// and refills an instance a caller may still hold.
        /// </summary>
        public Dictionary<int, Pocket.TRankNode> GetRankNodes(int rankType)
        {

            if (firendData.ContainsKey(rankType))
            {
                return firendData[rankType];
            }
            return null;
        }

        public int GetRankNodeTotalCount(int rankType)
        {
            if (totalCounts.ContainsKey(rankType))
            {
                return totalCounts[rankType];
            }
            return -1;
        }

        /// <summary>
        /// Negative rank types are ignored here and in SetMyScore and SetMyParam; for any other
        /// type the value is added or overwritten.
        /// </summary>
        public void SetMyRank(int rankType, int mRank)
        {
            if (rankType >= 0)
            {
                if (!myRank.ContainsKey(rankType))
                {
                    myRank.Add(rankType, mRank);
                }
                else
                {
                    myRank[rankType] = mRank;
                }
            }
        }
        /// <summary>
        /// Only the first nodeCount entries of nodes are read, so nodeCount must not exceed
        /// nodes.Length, and two of them sharing an iRankIndex make Dictionary.Add throw. A
        /// negative rankType skips the total count but its nodes are still stored; null nodes leave
        /// everything unchanged.
        /// </summary>
        public void AddRankNodes(int rankType, int nodeCount, int nodeTotalCount, Pocket.TRankNode[] nodes)
        {
            if (nodes != null)
            {
                if (rankType >= 0)
                {
                    if (!totalCounts.ContainsKey(rankType))
                    {
                        totalCounts.Add(rankType, nodeTotalCount);
                    }
                    else
                    {
                        totalCounts[rankType] = nodeTotalCount;
                    }
                }
                Dictionary<int, TRankNode> rankNodes = GetRankNodes(rankType);
                if (rankNodes == null)
                {
                    rankNodes = new Dictionary<int, TRankNode>();
                    firendData.Add(rankType, rankNodes);
                }
                else
                {
                    rankNodes.Clear();
                }
                for (int i = 0; i < nodeCount; i++)
                {
                    TRankNode cash = nodes[i];
                    int key = nodes[i].iRankIndex;
                    rankNodes.Add(key, cash);
                }
            }
        }

        /// <summary>
        /// 9999 stands for no rank: it is returned when the type is missing or the stored rank is
        /// zero or negative, e.g. a stored 0 comes back as 9999.
        /// </summary>
        public int GetMyRank(int rankType)
        {
            int rank = 9999;
            if (myRank.ContainsKey(rankType))
            {
                rank = myRank[rankType];
            }
            if (rank <= 0)
            {
                rank = 9999;
            }
            return rank;
        }

        public void SetMyScore(int rankType, long value)
        {
            if (rankType >= 0)
            {
                if (!myScore.ContainsKey(rankType))
                {
                    myScore.Add(rankType, value);
                }
                else
                {
                    myScore[rankType] = value;
                }
            }
        }
        public long GetMyScore(int rankType)
        {
            long value = 0;
            if (myScore.ContainsKey(rankType))
            {
                value = myScore[rankType];
            }
            return value;
        }
        public void SetMyParam(int rankType, int value)
        {
            if (rankType >= 0)
            {
                if (!myParam.ContainsKey(rankType))
                {
                    myParam.Add(rankType, value);
                }
                else
                {
                    myParam[rankType] = value;
                }
            }
        }
        public int GetMyParam(int rankType)
        {
            int value = 0;
            if (myParam.ContainsKey(rankType))
            {
                value = myParam[rankType];
            }
            return value;
        }
        /// <summary>
        /// Maps the 9999 no-rank value back to 0. nNickLen counts UTF-16 characters while szNick
        /// holds UTF-8 bytes, so a two-character CJK nickname gives 2 and 6.
        /// </summary>
        public Pocket.TRankNode GetMyRankNodes(int rankType)
        {
            Pocket.TRankNode node = new Pocket.TRankNode();
            node.iRankIndex = GetMyRank(rankType);
            if (node.iRankIndex == 9999)
            {
                node.iRankIndex = 0;
            }
            node.dwUin = GameInfo.Instance().Uin;

            node.llRankKeyVal = GetMyScore(rankType);
            node.nNickLen = (short)GameInfo.Instance().NickName.Length;
            node.szNick = Encoding.UTF8.GetBytes(GameInfo.Instance().NickName);
            return node;
        }

        /// <summary>
        /// next is a number of seconds after the current server time; e.g. 3600 stores the Unix
        /// time one hour ahead on the server clock.
        /// </summary>
        public void SetNextRefreshTime(long next)
        {
            DateTime t = TimeHelper.ServerTime().AddSeconds(next);
            _nextRefreshTime = TimeHelper.ToUnixTime(t);
        }
        public long GetNextRefreshTime()
        {
            return _nextRefreshTime;
        }
    }
}
