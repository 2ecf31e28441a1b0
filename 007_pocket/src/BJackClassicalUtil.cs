/*
 * Static blackjack helpers that work on raw card codes: card rank, hand totals with soft aces,
 * hand comparison and natural detection, plus elapsed time since a UTC timestamp. GetTotalPoint
 * feeds both CompareTwoCardList and GetBlackJack.
 */
using System;
using System.Collections.Generic;

using PbBJRoomMsgPara;
using PbCRBJRoomMsgPara;
using PbCLBJRoomMsgPara;
using PbHallMsgPara;

public class BJackClassicalUtil
{
	/// <summary>
	/// Seconds from startTime to server time; the result is negative if startTime is later.
	/// </summary>
	public static float GetPassTime(ulong startTime)
	{
		DateTime startDate = TimeHelper.ConvertUtcToDateTime(startTime);
		DateTime nowDate = TimeHelper.ServerTime();
		return (float)(nowDate - startDate).TotalSeconds;
	}

	/// <summary>
	/// Gives rank 0..12 for a non-negative transformed index; GetTotalPoint counts 0 as 13.
	/// </summary>
	public static int GetCardNum(int card)
	{
		return BlackJackCardBase.tranformCardIndex(card) % 13;
	}

	public static bool IsSameCardNum(int card1, int card2)
	{
		int cardNum1 = GetCardNum(card1);
		int cardNum2 = GetCardNum(card2);

		return cardNum1 == cardNum2;
	}

	public static int GetTotalPoint(List<int> cardArray)
	{
		int nPoints = 0;
		int nNum = 0;
		for (int i = 0; i < cardArray.Count; i++)
		{
			int idx = GetCardNum(cardArray[i]);
			// Rank 0 becomes 13 so that it scores 10 below.
			if (idx == 0)
			{
				idx += 13;
			}

			if (idx == 1)
			{
				++nNum;
				nPoints += 11;
			}
			else if (idx >= 10)
			{
				nPoints += 10;
			}
			else
			{
				nPoints += idx;
			}
		}
		
		for (int i = 0; i < nNum; i++)
		{
			if (nPoints <= 21)
				break;
			nPoints -= 10;
		}
		return nPoints;
	}

    /// <summary>
    /// Returns 1 if cardList1 wins, -1 if it loses and 0 for a push; two busts push. The defaults
    /// treat list1 as split, so only list2 can earn the two-card bonus: list1 with 21 in two cards
    /// against list2 with 21 in three gives 21 vs 21, so 0.
    /// </summary>
    public static int CompareTwoCardList(List<int> cardList1, List<int> cardList2, bool card1Splited = true, bool card2Splited = false)
    {
        int point1 = GetTotalPoint(cardList1);
        int point2 = GetTotalPoint(cardList2);
        if ((point1 > 21) || (point2 > 21))
        {
            if ((point1 > 21) && (point2 > 21))
                return 0;
            else
            {
                return point1 > 21 ? -1 : 1;
            }
        }
        else
        {
            if (point1 == point2)
            {
                // On a tie at 21, a two-card hand that is not split gets one extra
                // point so that a natural beats a drawn 21. If both qualify, or neither does, the
                // tie falls through and returns 0.
                if (point1 == 21)
                {
                    if (!card1Splited && (cardList1.Count == 2))
                        point1++;
                    if (!card2Splited && (cardList2.Count == 2))
                        point2++;
                }
                else
                    return 0;
            }
        }

        return point1 > point2 ? 1 : (point1 < point2 ? -1 : 0);
    }

	/// <summary>
	/// A natural is 21 with exactly two cards on a hand that is not split.
	/// </summary>
	public static bool GetBlackJack(BJackClassicalPlayerInfo info)
	{
		int point = GetTotalPoint(info.card_char_array);
		if ((point == 21) && (info.card_char_array.Count == 2) && (!info.is_splited))
			return true;
		return false;
	}
		
}
