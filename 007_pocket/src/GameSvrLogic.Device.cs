using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Interface calls about this device: its push token and feedback pictures.
/// </summary>
public partial class GameSvrLogic
{
    /// <summary>User.updateGcmToken: the device's push token, so the server can address it.</summary>
    public void UpdateGcmToken(string token)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("token", token);
        Call("User.updateGcmToken", p, null);
    }

    /// <summary>
    /// Feedback.uploadPicture: a picture as JPEG (base64) with the size limit the server scales it
    /// to; callback(true, url) once the server keeps it.
    /// </summary>
    public void UploadPicture(bool isFeedback, Texture2D source, Action<bool, string> callback, int maxSize)
    {
        Dictionary<string, object> p = new Dictionary<string, object>();
        p.Add("feedback", isFeedback ? 1 : 0);
        p.Add("max_size", maxSize);
        p.Add("pic", Convert.ToBase64String(source.EncodeToJPG(75)));
        Call("Feedback.uploadPicture", p, delegate(Dictionary<string, object> data)
        {
            object url = null;
            if (data != null)
            {
                data.TryGetValue("url", out url);
            }
            if (callback != null)
            {
                callback(url != null, url as string);
            }
        });
    }
}
