/*
 * Once enabled, retries every 0.1 seconds until the widget has a draw call. Then, if that draw
 * call's render queue is at most MinRenderQueue and a panel is set, the panel starts its render
 * queues at MinRenderQueue.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UIWidget))]
class SetMinRenderQueueToPanel : MonoBehaviour
{
    public UIWidget Widget;
    public UIPanel panel;
    public int MinRenderQueue = 3400;

    public void OnEnable()
    {
        Invoke("DelaySetRenderQueue", 0.1f);
    }

    void DelaySetRenderQueue()
    {
        if (Widget == null)
            return;
        if (Widget.drawCall == null)
        {
            Invoke("DelaySetRenderQueue", 0.1f);
            return;
        }
        var renderQueue = Widget.drawCall.renderQueue;
        if (renderQueue <= MinRenderQueue && panel)
        {
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = MinRenderQueue;
        }
    }
}
