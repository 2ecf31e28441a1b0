/*
 * Shrinks a particle system's start size, or its start lifetime when changeTime is set, by the
 * ratio of the screen's long side to its short side divided by 1.775. This runs on enable and
 * again on every UICamera screen resize. The original values are cached once, so each rescale
 * starts from them instead of compounding.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
class ParticleSystemResize : MonoBehaviour
{
    //完美的分辨率
    private const float perfectRatio = 1.775f;
    public bool changeTime = false;
    private ParticleSystem ps;
    private float srcSize;
    private float srcTime;
    [NonSerialized, HideInInspector] public float sizeScale = 1f;

    public void Awake()
    {
        UICamera.onScreenResize += OnScreenResize;
    }

    void OnScreenResize()
    {
        OnEnable();
    }

    public void OnDestroy()
    {
        UICamera.onScreenResize -= OnScreenResize;
    }

    public void OnEnable()
    {
        if (ps == null)
        {
            ps = gameObject.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                srcSize = ps.startSize;
                srcTime = ps.startLifetime;
            }
        }

        if (ps != null)
        {
            int w = Screen.width;
            int h = Screen.height;
            // Swapping makes portrait and landscape give the same ratio; a 768x1024 screen yields
            // 1024/768 = 1.333, so values are scaled by 0.751.
            if (w < h)
            {
                w = Screen.height;
                h = Screen.width;
            }

            if (h == 0)
                h = 1;
            float ratio = (float) w/h;
            // Screens wider than 1.775 keep their current values, and the component stays enabled.
            if (ratio > perfectRatio)
                return;
            if (changeTime)
                ps.startLifetime = srcTime*ratio/perfectRatio;
            else
                ps.startSize = srcSize*sizeScale*ratio/perfectRatio;
            ps.Clear();
        }

        this.enabled = false;
    }
}
