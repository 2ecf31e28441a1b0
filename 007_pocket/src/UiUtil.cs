using UnityEngine;
using DG.Tweening;

/// <summary>
/// Small UI helpers shared by the panels: parenting, sliding content in and out, cloning, title
/// badges and plain label buttons.
/// </summary>
public static class UiUtil
{
    /// <summary>
    /// Where new content comes from: Left/FadeLeft from the left, Right/FadeRight/RightToLeft from
    /// the right. The Fade kinds also fade the content's alpha.
    /// </summary>
    public enum FadeInType
    {
        Left,
        Right,
        FadeLeft,
        FadeRight,
        RightToLeft,
    }

    public enum LabelButtonBG
    {
        BUTTON_YELLOW,
        BUTTON_PURPLE_Mini,
    }

    private const float FadeTime = 0.3f;

    /// <summary>
    /// Parents go under parent at its origin, unscaled.
    /// </summary>
    public static void AddToParent(this GameObject go, Transform parent)
    {
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.layer = parent.gameObject.layer;
    }

    private static float Direction(FadeInType type)
    {
        return (type == FadeInType.Left || type == FadeInType.FadeLeft) ? -1f : 1f;
    }

    private static bool Fades(FadeInType type)
    {
        return type == FadeInType.FadeLeft || type == FadeInType.FadeRight;
    }

    /// <summary>
    /// Slides go from movement away (on the side the type names) to pos.
    /// </summary>
    public static void FadeIn(GameObject go, Vector3 pos, FadeInType type, float movement)
    {
        go.transform.localPosition = pos + new Vector3(Direction(type) * movement, 0f, 0f);
        go.transform.DOLocalMove(pos, FadeTime);
        if (Fades(type))
            FadeAlpha(go, 0f, 1f);
    }

    /// <summary>
    /// Slides go from pos to the opposite side, then destroys it.
    /// </summary>
    public static void FadeOut(GameObject go, Vector3 pos, FadeInType type, float movement)
    {
        go.transform.localPosition = pos;
        go.transform.DOLocalMove(pos - new Vector3(Direction(type) * movement, 0f, 0f), FadeTime)
            .OnComplete(() => Object.Destroy(go));
        if (Fades(type))
            FadeAlpha(go, 1f, 0f);
    }

    private static void FadeAlpha(GameObject go, float from, float to)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
            tween = go.AddComponent<TweenAlpha>();
        tween.from = from;
        tween.to = to;
        tween.duration = FadeTime;
        tween.PlayForward();
    }

    /// <summary>
    /// A copy of go beside it, at the same place.
    /// </summary>
    public static GameObject GetCloneSelf(GameObject go)
    {
        GameObject clone = Object.Instantiate(go) as GameObject;
        clone.name = go.name;
        clone.transform.parent = go.transform.parent;
        clone.transform.localPosition = go.transform.localPosition;
        clone.transform.localRotation = go.transform.localRotation;
        clone.transform.localScale = go.transform.localScale;
        return clone;
    }

    /// <summary>
    /// Shows the title badge titleId (sprite "title_&lt;id&gt;"), grey when gray, hidden unless show.
    /// </summary>
    public static void SetPlayerTitle(UISprite sprite, int titleId, bool gray, bool show)
    {
        if (sprite == null)
            return;
        sprite.spriteName = "title_" + titleId;
        sprite.ShowInGray = gray;
        sprite.gameObject.SetActive(show);
    }

    /// <summary>
    /// Adds a button with a background sprite and a label to parent at pos.
    /// </summary>
    public static UIButton AddLabelButton(GameObject parent, string text, LabelButtonBG bg, Vector3 pos, int fontSize)
    {
        GameObject go = new GameObject("LabelButton");
        go.AddToParent(parent.transform);
        go.transform.localPosition = pos;

        UISprite sprite = go.AddComponent<UISprite>();
        sprite.spriteName = bg == LabelButtonBG.BUTTON_YELLOW ? "button_yellow" : "button_purple_mini";
        go.AddComponent<BoxCollider>();
        UIButton button = go.AddComponent<UIButton>();

        GameObject labelGo = new GameObject("Label");
        labelGo.AddToParent(go.transform);
        UILabel label = labelGo.AddComponent<UILabel>();
        label.text = text;
        label.fontSize = fontSize;
        label.depth = sprite.depth + 1;
        return button;
    }
}
