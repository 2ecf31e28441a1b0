/*
 * Static-instance component holding default head textures; type 2 gets the female texture, any
 * other type the male one.
 */
using UnityEngine;

public class DefaultResourcesHelper : MonoBehaviour
{
    public static DefaultResourcesHelper Instance = null;

    public Texture2D DefaultMaleHeadImage;
    public Texture2D DefaultFemaleHeadImage;

    void Awake()
    {
        Instance = this;
    }

    public Texture2D GetDefaultHeadImage(int type)
    {
        if (type == 2)
        {
            return DefaultFemaleHeadImage;
        }
        return DefaultMaleHeadImage;
    }
}
