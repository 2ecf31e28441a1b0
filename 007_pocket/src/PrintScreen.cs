/*
 * Captures screenshots as image bytes encoded with EncodeToJPG and writes them under
 * persistentDataPath/CameraImag with timestamped names. MakeScreenCameraImgBytes reads from
 * whatever RenderTexture is active. For that reason, MakeCameraImgBytes first renders the given
 * camera into a temporary RenderTexture and makes it active, then restores the camera target and
 * the active texture and destroys the temporary one.
 */
using System;
using UnityEngine;
using System.IO;

public class PrintScreen {
    public PrintScreen () {

    }

    /// <summary>
    /// 根据指定的摄像机进行截图,返回本地存储的位置
    /// </summary>
    public static string MakeCameraImg(Camera mCam, int width, int height) {
        byte[] bytes = MakeCameraImgBytes(mCam,width,height);

        // Names have one-second resolution, so two captures in the same second write the same path
        // and the later one replaces the earlier.
        string fileName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
        string pngPos = Application.persistentDataPath + "/CameraImag/" + fileName + "_cam.png";

        string pngDir = Path.GetDirectoryName(pngPos);
        Log.W(ELogTag.UI, "@@@@@@@MakeCameraImg@@@@@@@@@@" + pngPos);

        if (!Directory.Exists(pngDir))
        {
            Directory.CreateDirectory(pngDir);
        }

        File.WriteAllBytes(pngPos, bytes);

        return pngPos;
    }

    public static byte[] MakeCameraImgBytes(Camera mCam, int width, int height)
    {
        RenderTexture tex = new RenderTexture(width, height, 0);

        mCam.pixelRect = new Rect(0, 0, Screen.width, Screen.height);
        // Order matters: the camera must render into tex, and tex must be active, before pixels
        // are read. Both are reset afterwards so later rendering returns to the screen.
        mCam.targetTexture = tex;
        mCam.Render();
        RenderTexture.active = tex;

        byte[] bytes = MakeScreenCameraImgBytes(width, height);

        mCam.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(tex);
        return bytes;
    }

    /// <summary>
    /// 对默认摄像机进行截图直接生成png
    /// </summary>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public static string MakeScreenCameraImg(int width, int height)
    {
        byte[] bytes = MakeScreenCameraImgBytes(width,height);

        string fileName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");

        string pngPos = Application.persistentDataPath + "/CameraImag/" + fileName + ".png";

        string pngDir = Path.GetDirectoryName(pngPos);

        Log.D(ELogTag.UI, "@@@@@@@MakeCameraImg@@@@@@@@@@" + pngPos);

        if (!Directory.Exists(pngDir))
        {
            Directory.CreateDirectory(pngDir);
        }

        File.WriteAllBytes(pngPos, bytes);

        return pngPos;
    }

    

    public static byte[] MakeScreenCameraImgBytes(int width, int height)
    {
        Texture2D croppedTexture = new Texture2D(width, height, TextureFormat.RGB24, false);

        // Copies pixels from the bottom-left corner of the active target. Apply uploads them
        // before encoding at quality 100.
        croppedTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);

        croppedTexture.Apply();

        byte[] bytes = croppedTexture.EncodeToJPG(100);

        // 销毁内存里面的 Texture
        GameObject.Destroy(croppedTexture);

        return bytes;
    }
}
