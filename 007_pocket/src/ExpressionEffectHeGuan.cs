/*
 * Plays a two-stage chat expression effect. An instantiated prefab's "first" part carries a
 * "MoveObj" from a source point to a target point. Its "second" part then plays an animation at
 * the target. Play loads and prepares the prefab and starts stage one. After a short delay a
 * coroutine enables the movement. The owner must call Update every frame, which moves the object,
 * switches stages and raises the end flag. It then calls Destroy to release the instance. Status,
 * transforms and speed are shared fields that these methods hand between them.
 */
using com.orange.ixvelin.bgame;
using pocket.orange.com;
using System.Collections;
using UnityEngine;

public class ExpressionEffectHeGuan
{
    /// <summary>
    /// Update acts only on FirstStage and SecondStage; while Inited, the effect is visible but the
    /// mover stays at the source.
    /// </summary>
    public enum EffectStatus
    {
        None,
        Inited,
        FirstStage,
        SecondStage
    }
    public uint EffectId;
    private TChatCfg _chatCfg;
    private Vector2 _srcPosition;
    private Vector2 _destPosition;
    private Transform _rootTransform;

    private bool _hasTwoDir = false;

    private Asset _asset;

    private Transform _topTransform;
    private Transform _firstTransform;
    private Transform _moveTransform;
    private Transform _secondTransform;
    private Animation _secondAnim;

    private EffectStatus _status = EffectStatus.None;
    private float _secondStartTime = 0;

    private const float MoveTime = 0.5f;

    private string _firstSound = "";
    private string _secondSound = "";

    /// <summary>
    /// Starts true, so an effect whose Play never succeeded already reads as ended.
    /// </summary>
    private bool _isEnd = true;
    private float _moveSpeed = 1800;

    public ExpressionEffectHeGuan(uint id, TChatCfg chatCfg, Vector2 srcPos, Vector2 destPos, Transform parent, bool hasTwoDir = false)
    {
        EffectId = id;
        _chatCfg = chatCfg;
        _srcPosition = srcPos;
        _destPosition = destPos;
        _rootTransform = parent;
        // A "_twodir" marker in the asset path means Play picks a left or right variant of the
        // prefab.
        if (chatCfg.Content.Contains("_twodir"))
        {
            _hasTwoDir = true;
        }
        else
        {
            _hasTwoDir = false;
        }

        //根据表情Id改变动画速度
        if (chatCfg.Key == 399)
        {
            _moveSpeed = 1000;
        }
    }

    public bool Play()
    {
        if (_chatCfg == null)
        {
            Log.E(ELogTag.Luck25, "TChatCfg is null.");
            return false;
        }
        #region 声音
        // Expected as "first,second", where "none" in either slot (any case) means silent; for
        // example "a,none" gives sound "a" and no second sound. Any other number of parts leaves
        // both sounds empty.
        var soundTxt = _chatCfg.VoiceFamale;
        if (!string.IsNullOrEmpty(soundTxt))
        {
            var strs = soundTxt.Split(',');
            if (strs.Length == 2)
            {
                _firstSound = strs[0];
                if (_firstSound.ToLower().Equals("none"))
                {
                    _firstSound = string.Empty;
                }
                _secondSound = strs[1];
                if (_secondSound.ToLower().Equals("none"))
                {
                    _secondSound = string.Empty;
                }
            }
        }
        #endregion
        #region 资源加载
        var strAssetPath = _chatCfg.Content;
        if (_hasTwoDir)
        {
            // A target to the left (negative x difference) selects "_L"; equal or greater x
            // selects "_R".
            if ((_destPosition - _srcPosition).x < 0)
            {
                strAssetPath = strAssetPath.Replace("_twodir", "_L");
            }
            else
            {
                strAssetPath = strAssetPath.Replace("_twodir", "_R");
            }
        }

        // The manager's RootWidget is checked before loading because every RenderQueueToWidget
        // below is bound to it.
        if (ExpressionManager.Instance == null || ExpressionManager.Instance.RootWidget == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionManager.Instance is null. or RootWidget?");
            return false;
        }
        _asset = AssetManager.GetInstance().LoadAsset(strAssetPath, eAssetType.Effect);
        if (_asset == null || _asset.Value == null)
        {
            return false;
        }
        GameObject resObj = _asset.Instantiate() as GameObject;

        if (resObj == null)
        {
            return false;
        }
        #endregion

        // Set once an instance exists, so Update can detect the instance being destroyed from
        // elsewhere.
        _status = EffectStatus.Inited;

        #region 控件获取及初始化设置
        _topTransform = resObj.transform;
        _topTransform.parent = _rootTransform;
        _topTransform.localPosition = Vector3.zero;
        _topTransform.localScale = Vector3.one;
        _topTransform.rotation = Quaternion.identity;

        // The prefab must contain "first", "first/MoveObj" and "second". The first child of
        // "second" must hold the Animation, whose clip length times stage two.
        _firstTransform = _topTransform.FindChild("first");
        _moveTransform = _topTransform.Find("first/MoveObj");
        _secondTransform = _topTransform.FindChild("second");
        if (_firstTransform == null || _secondTransform == null || _moveTransform == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionEffect.Play");
            return false;
        }
        var secondChild = _secondTransform.GetChild(0);
        if (secondChild == null)
        {
            return false;
        }
        _secondAnim = secondChild.GetComponent<Animation>();
        if (_secondAnim == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionEffect.Play, Animation not found");
            return false;
        }
        UIWidget rootWidget = ExpressionManager.Instance.RootWidget;
        RenderQueueToWidget[] rtww = _topTransform.GetComponentsInChildren<RenderQueueToWidget>();
        if (rtww != null)
        {
            // Each RenderQueueToWidget is tied to the root widget and its render queue offset is
            // raised by 150.
            for (int i = 0; i < rtww.Length; ++i)
            {
                rtww[i].Widget = rootWidget;
                rtww[i].RendererQ_Offset += 150;
            }
        }
        #endregion

        //Play Animations
        SwitchFirstStage();
        _isEnd = false;

        // The move starts 0.2 s after the first stage is shown, when the coroutine switches the
        // status to FirstStage.
        CoroutineManager.Instance.StartCoroutine(DelayMoveCoroutine(0.2f));
        return true;
    }

    private IEnumerator DelayMoveCoroutine(float time)
    {
        yield return new WaitForSeconds(time);
        if (!string.IsNullOrEmpty(_firstSound))
        {
            GameSound.Instance.Play(_firstSound, 0.3f);
        }
        _status = EffectStatus.FirstStage;
    }

    private void SwitchFirstStage()
    {
        _firstTransform.gameObject.SetActive(true);
        PlayEffect(_firstTransform);

        _secondTransform.gameObject.SetActive(false);

        // The mover is placed in world space, but the movement runs in local space of "first", so
        // both points are converted before the distance is measured.
        _moveTransform.position = _srcPosition;

        var hitObj = _firstTransform.FindChild("TargetObj");
        if (hitObj)
        {
            hitObj.position = _destPosition;
        }
        Vector2 srcPos2D = _moveTransform.localPosition;
        Vector2 destPos2D = _firstTransform.InverseTransformPoint(_destPosition);
        Vector2 dir = destPos2D - srcPos2D;
        // Speed is chosen so the trip takes MoveTime; for example, a 900-unit local distance gives
        // 1800 units per second, or 30 units per frame at 60 fps.
        _moveSpeed = dir.magnitude / MoveTime;
    }

    private void SwitchSecondStage()
    {
        _status = EffectStatus.SecondStage;
        _firstTransform.gameObject.SetActive(false);
        _secondTransform.gameObject.SetActive(true);

        _secondTransform.position = _destPosition;
        // PlayEffect also activates the transform and restarts all nested effects, so the second
        // stage always starts from its beginning.
        PlayEffect(_secondTransform);

        _secondAnim.Play();
        // Update ends the effect once the clip length has passed since this time.
        _secondStartTime = Time.time;
        if (!string.IsNullOrEmpty(_secondSound))
        {
            GameSound.Instance.Play(_secondSound);
        }
    }

    #region 播放特效

    /// <summary>
    /// Recursively restarts every renderer, Animation and ParticleSystem under the given transform.
    /// This works on reused instances as well as new ones.
    /// </summary>
    public void PlayEffect(Transform particleTransform)
    {
        if (particleTransform == null)
        {
            return;
        }

        particleTransform.gameObject.SetActive(true);

        //MeshRenderer
        Renderer renderer = particleTransform.gameObject.GetComponent<Renderer>();
        if (renderer is MeshRenderer)
        {
            renderer.enabled = true;
            if (particleTransform.gameObject.GetComponent<NcSpriteAnimation>() != null)
            {
                particleTransform.gameObject.GetComponent<NcSpriteAnimation>().ResetAnimation();
            }
        }

        if (renderer is SkinnedMeshRenderer)
        {
            renderer.enabled = true;
        }
        if (renderer is TrailRenderer)
        {
            renderer.enabled = true;
        }

        Animation anim = particleTransform.gameObject.GetComponent<Animation>();

        if (anim != null)
        {
            anim.Stop();

            AnimationClip clip = anim.clip;

            if (clip != null)
            {
                // The default clip is added by its own name if the Animation does not list it, so
                // Play(clip.name) can find it.
                if (anim[clip.name] == null)
                {
                    anim.AddClip(clip, clip.name);
                }
                // Outside play mode, only frame 0 is sampled so the pose can be previewed.
                if (Application.isPlaying)
                {
                    anim.Play(clip.name);
                }
                else
                {
                    clip.SampleAnimation(particleTransform.gameObject, 0);
                }
            }
        }

        ParticleSystem particleEmitter = particleTransform.gameObject.GetComponent<ParticleSystem>();

        if (particleEmitter != null)
        {
            // Only mesh-mode particle renderers, or stretch-mode renderers in local space, are
            // explicitly re-enabled.
            if (((ParticleSystemRenderer)particleEmitter.GetComponent<Renderer>()).renderMode == ParticleSystemRenderMode.Mesh || (particleEmitter.simulationSpace == ParticleSystemSimulationSpace.Local
                && ((ParticleSystemRenderer)particleEmitter.GetComponent<Renderer>()).renderMode == ParticleSystemRenderMode.Stretch))
            {
                particleEmitter.GetComponent<Renderer>().enabled = true;
            }
            // Stop and Clear with children, then time reset to 0, so the particles replay from an
            // empty state.
            particleEmitter.Stop(true);
            particleEmitter.Clear(true);
            particleEmitter.time = 0;
            particleEmitter.enableEmission = true;
            particleEmitter.Play(true);
        }

        int childCount = particleTransform.childCount;

        if (childCount == 0)
        {
            return;
        }
        for (int i = 0; i < childCount; ++i)
        {
            PlayEffect(particleTransform.GetChild(i));
        }
    }
    #endregion

    public void Update()
    {
        // A null top transform after init means the instance was destroyed elsewhere; the effect
        // just ends.
        if (_status != EffectStatus.None && _topTransform == null)
        {
            SetEnd();
            return;
        }

        switch (_status)
        {
            case EffectStatus.FirstStage:
                Vector2 srcPos2D = _moveTransform.localPosition;
                Vector2 destPos2D = _firstTransform.InverseTransformPoint(_destPosition);
                Vector2 dir = destPos2D - srcPos2D;
                // Each frame moves one step of speed × deltaTime toward the target, which is
                // re-projected every frame in case the parent moves.
                Vector2 nextPos = srcPos2D + dir.normalized * _moveSpeed * Time.deltaTime;
                Vector2 nextDir = destPos2D - nextPos;

                // Arrival counts when under 5 units remain, or when the step would overshoot (the
                // remaining direction flips, so the dot product is negative). Example: 3 units
                // left with a 30-unit step overshoots, so the mover snaps to the target.
                if (nextDir.magnitude < 5 || Vector2.Dot(dir, nextDir) < 0)
                {
                    _moveTransform.position = _destPosition;
                    SwitchSecondStage();
                }
                else
                {
                    _moveTransform.localPosition = nextPos;
                }
                break;
            case EffectStatus.SecondStage:
                if (Time.time - _secondStartTime > _secondAnim.clip.length)
                {
                    _status = EffectStatus.None;
                    _isEnd = true;
                }
                break;
        }
    }


    /// <summary>
    /// Returns the instance to AssetManager; the manager calls this after IsEnd turns true, or on
    /// its own teardown.
    /// </summary>
    public void Destroy()
    {
        if (CoroutineManager.Instance)
        {
            CoroutineManager.Instance.StopCoroutine(DelayMoveCoroutine(MoveTime));
        }
        if (_asset != null && _topTransform != null)
        {
            AssetManager.GetInstance().DisposeAssetInstance(_asset, _topTransform.gameObject);
        }
    }

    /// <summary>
    /// Lets Update end an effect whose instance is gone, or lets outside code end it early.
    /// </summary>
    public void SetEnd()
    {
        _status = EffectStatus.None;
        _isEnd = true;
    }

    public bool IsEnd()
    {
        return _isEnd;
    }
}
