/// <summary>
/// One card as all three rooms show it. The server's raw card value is one byte in layers
/// (BJackClassicalPlayerInfo.card_char_array): 0 is no card (a face-down card); the low four bits
/// are the rank, 2-10 and J, Q, K, A = 11-14 (1 is read as an ace too); the bits above are the suit,
/// 0-3 = ♦, ♣, ♥, ♠. The card index used by the views is suit * 13 + rank number, with the rank
/// number A = 1 ... K = 13, so index % 13 gives 1 for an ace and 0 for a king (BJackClassicalUtil),
/// and index 0 stays "no card".
/// </summary>
public class BlackJackCardBase
{
    private const int RankBits = 4;
    private const int RankMask = 0x0F;

    /// <summary>
    /// 0 for no card, else 1-52.
    /// </summary>
    public int CardIndex { get; private set; }

    /// <summary>
    /// Rank number 1-13: A = 1, J, Q, K = 11, 12, 13; 0 for no card.
    /// </summary>
    public int CardNum { get; private set; }

    public eCardShape CardShape { get; private set; }

    public BlackJackCardBase(int raw)
    {
        SetCardValue(tranformCardIndex(raw));
    }

    /// <summary>
    /// Raw server value to card index; 0 (or a value without a rank) gives 0.
    /// </summary>
    public static int tranformCardIndex(int raw)
    {
        int rank = raw & RankMask;
        if (raw <= 0 || rank == 0 || rank > 14)
        {
            return 0;
        }
        int suit = (raw >> RankBits) & 3;
        int num = rank == 14 ? 1 : rank;
        return suit * 13 + num;
    }

    /// <summary>
    /// Takes a card index (see tranformCardIndex), not a raw value.
    /// </summary>
    public void SetCardValue(int index)
    {
        CardIndex = index;
        if (index <= 0)
        {
            CardNum = 0;
            CardShape = eCardShape.None;
            return;
        }
        int num = index % 13;
        CardNum = num == 0 ? 13 : num;
        switch ((index - 1) / 13)
        {
            case 0: CardShape = eCardShape.Diamond; break;
            case 1: CardShape = eCardShape.Club; break;
            case 2: CardShape = eCardShape.Heart; break;
            default: CardShape = eCardShape.Spade; break;
        }
    }
}
