/*
 * Renders one card from its cardData and controls how it flips and stacks. RefreshCard writes the
 * suit number and the rank text into the labels and shows either the red or the black rank label
 * according to the suit. SetDepth orders the front, labels, back and mask widgets, and SwingPoke
 * drives the PokerSwing component on pokerRoot to open or close the card. RefreshCard reads
 * cardData, so cardData must be set before it is called.
 */
using UnityEngine;

public class BlackJackPokersView : MonoBehaviour 
{
    public GameObject pokerRoot;

    #region UIWidgets
    public UILabel typeMiniLab;
    public UILabel typeBigLab;
    public UILabel numRedLab;
    public UILabel numBlackLab;
    public UISprite frontSp;

    public UISprite backSp;
    public UISprite maskSp;
    public GameObject mask;
    #endregion

    #region Member Variables
    public BlackJackCardBase cardData;
    #endregion

    #region Member Functions

    public void Initialize()
    {

    }

    /// <summary>
    /// Sets the depth.
    /// </summary>
    /// <param name="depth">Depth.</param>
    /// <param name="revert">If set to <c>true</c> revert.</param>
    public void SetDepth(int depth, bool revert = false)
    {
        if (!revert)
        {
            frontSp.depth = depth + 1;
            typeMiniLab.depth = depth + 2;
            typeBigLab.depth = depth + 2;
            numRedLab.depth = depth + 2;
            numBlackLab.depth = depth + 2;
            backSp.depth = depth + 3;
            maskSp.depth = depth + 3;
        }
        else
        {
            frontSp.depth = depth + 1;
            typeMiniLab.depth = depth + 2;
            typeBigLab.depth = depth + 2;
            numRedLab.depth = depth + 2;
            numBlackLab.depth = depth + 2;
            backSp.depth = depth;
            maskSp.depth = depth + 3;
        }
    }
    /// <summary>
    /// Refreshs the card.
    /// </summary>
    public void RefreshCard()
    {
	    // Both suit labels show the suit as its integer value, not a symbol.
	    int nShape = (int)cardData.CardShape;
	    typeMiniLab.text = nShape.ToString();
	    // Cards above 10 get rank text plus suit in the big label, for example CardNum 12 with
	    // suit value 2 gives "q2"; cards of 10 or less show the suit number alone.
	    if (cardData.CardNum > 10)
	    {
		    typeBigLab.text = NumToString(cardData.CardNum) + nShape.ToString();
	    }
	    else
	    {
		    typeBigLab.text = nShape.ToString();
	    }
	
	    // Spade and Club use the black rank label and every other suit uses the red one, and only
	    // one of the two is active at a time.
	    if (cardData.CardShape == eCardShape.Spade || cardData.CardShape == eCardShape.Club)
	    {
		    numRedLab.gameObject.SetActive(false);
		    numBlackLab.gameObject.SetActive(true);
		    numBlackLab.text = NumToString(cardData.CardNum);
	    }
	    else
	    {
		    numBlackLab.gameObject.SetActive(false);
		    numRedLab.gameObject.SetActive(true);
		    numRedLab.text = NumToString(cardData.CardNum);
	    }

    }

    /// <summary>
    /// Gets the poker location.
    /// </summary>
    /// <returns>The poker location.</returns>
    public Vector3 GetPokerLocation()
    {
        return pokerRoot.transform.position;
    }
	/// <summary>
	/// Swing the specified state and swing.
	/// </summary>
	/// <param name="state">State.</param>
	/// <param name="swing">If set to <c>true</c> swing.</param>
	public void SwingPoke(POKER_STATE state, bool swing = true, float time = 0.3f)
	{
		if (pokerRoot == null)
			return;

        Log.D(ELogTag.Test, "SwingPoke state:{0} swing:{1}", state, swing);

		PokerSwing s = pokerRoot.GetComponent<PokerSwing>();
		if (s == null)
			return;
		
		s.SetDuration (time);
		
        if (state == POKER_STATE.POKER_FRONT)
		{
			s.Open(swing);
		}
		else
		{
			s.Close(swing);
		}
	}

    /// <summary>
    /// Nums to string.
    /// </summary>
    /// <returns>The to string.</returns>
    /// <param name="num">Number.</param>
    string NumToString(int num)
    {
	    // Values below 10 print as digits, 10 to 13 map to the single letters below, and anything
	    // else, including values above 13, falls through to "0".
	    if (num < 10)
	    {
		    return num.ToString();
	    }
	    else if (num == 10)
	    {
		    return "w";
	    }
	    else if (num == 11)
	    {
		    return "j";
	    }
	    else if (num == 12)
	    {
		    return "q";
	    }
	    else if (num == 13)
	    {
		    return "k";
	    }
	
	    return "0";	
    }
    #endregion

}
