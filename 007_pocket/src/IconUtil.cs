using UnityEngine;

/// <summary>
/// Puts item icons and head pictures on widgets. An item's sprite is named after its id, with
/// "_big" or "_mini" for the other sizes; the frame and name colour follow its quality.
/// </summary>
public static class IconUtil
{
    private static readonly Color[] QualityColors =
    {
        Color.white,
        new Color(0.3f, 0.9f, 0.3f),
        new Color(0.3f, 0.6f, 1f),
        new Color(0.8f, 0.4f, 1f),
        new Color(1f, 0.6f, 0.1f),
    };

    public static void SetItemIcon(UISprite icon, int id, eIconSize size = eIconSize.NORMAL, bool showQuality = false, UISprite qualityBg = null, UILabel nameLabel = null, int quality = 1)
    {
        if (icon != null)
        {
            string suffix = size == eIconSize.BIG ? "_big" : size == eIconSize.MINI ? "_mini" : string.Empty;
            icon.spriteName = id.ToString() + suffix;
        }
        if (!showQuality)
            return;
        int level = System.Math.Min(System.Math.Max(quality, 1), QualityColors.Length);
        if (qualityBg != null)
            qualityBg.spriteName = "quality_" + level;
        if (nameLabel != null)
            nameLabel.color = QualityColors[level - 1];
    }

    /// <summary>
    /// Shows the head picture named imageName (Resources/BigTexture/...); keep keeps the loaded
    /// picture through scene switches. A missing picture leaves the texture as it was.
    /// </summary>
    public static void SetTexture(UITexture texture, string imageName, bool keep = true)
    {
        if (texture == null || string.IsNullOrEmpty(imageName))
            return;
        Asset asset = AssetManager.GetInstance().LoadAsset(imageName, eAssetType.BigTexture);
        if (asset == null || asset.Value == null)
            return;
        asset.IsStay = keep;
        texture.mainTexture = asset.Value as Texture;
    }
}
