/*
 * Toggles whether the button can be clicked by enabling or disabling its collider, and shows the
 * optional mask while it is disabled. The last state set is kept for GetEnable. SetSpriteName
 * swaps the sprite name if a sprite is assigned.
 */
using UnityEngine;

public class CustomUIButton : MonoBehaviour
{
    public UISprite btnSprite;
    public BoxCollider colider;
    public GameObject enableMask;
    private bool mbEnable = true;

    public void SetButtonEnable(bool bEnable)
    {
        if (colider != null)
        {
            colider.enabled = bEnable;
        }

        if (btnSprite != null)
        {
        }
        if (enableMask != null)
        {
            // The mask is active exactly when the button is disabled, which is the inverse of the
            // collider state.
            enableMask.SetActive(!bEnable);
        }
        
        mbEnable = bEnable;
    }

    public bool GetEnable()
    {
        return mbEnable;
    }

    public void SetSpriteName(string spriteName)
    {
        if (btnSprite != null)
        {
            btnSprite.spriteName = spriteName;
        }
    }
}
