/*
 * Plays a chat expression effect that flies from a source point to a destination point in three
 * timeline stages. Play loads and instantiates three prefab clips under a mirrored root and shows
 * clip 0. A coroutine waits for that clip's duration, then shows clip 1 and sets FirstStage.
 * Update, called by the owner each frame, moves the root toward the destination, switches to clip
 * 2 on arrival and marks the effect ended once that clip's duration has passed. Destroy removes
 * the root and every instantiated clip beneath it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using pocket.orange.com;
using com.orange.ixvelin.bgame;
using Object = UnityEngine.Object;

public class ExpressionEffect
{
    /// <summary>
    /// Lifecycle states: None is idle or ended, Inited follows Play, FirstStage is flight with clip
    /// 1, and SecondStage shows clip 2 at the destination.
    /// </summary>
    public enum EffectStatus
    {
        None,
        Inited,
        FirstStage,
        SecondStage,
    }

    public UInt32 EffectId;

    private TChatCfg _chatCfg;
    private Vector2 _srcPosition;
    private Vector2 _destPosition;
    private Transform _rootTransform;
    private GameObject _rootObj;
    private GameObject _flipObj;
    /// <summary>
    /// Slot i holds the instance of the prefab whose name carries the suffix i+1 (01, 02, 03),
    /// parented under _flipObj.
    /// </summary>
    private Transform[] _topTransform = new Transform[3];
    private Object _asset;
    private EffectStatus _status;
    private float _secondStartTime;
    /// <summary>
    /// Stays true until Play succeeds, so an effect that failed to start already reports itself as
    /// ended.
    /// </summary>
    private bool _isEnd = true;
    /// <summary>
    /// Flight speed in units per second of the root's local space, applied in Update's FirstStage
    /// step.
    /// </summary>
    private float _moveSpeed = 1800f;
    private const float MoveTime = 0.5f;

    // 语音
    private string _firstSound;
    private string _secondSound;

    private float _firstClipTime;
    private float _secondClipTime;

	/// <summary>
	/// Only stores its arguments; nothing is created until Play is called.
	/// </summary>
	public ExpressionEffect(UInt32 id, TChatCfg chatCfg, Vector2 srcPos, Vector2 destPos, Transform parent, bool hasTwoDir = false)
    {
        this.EffectId = id;
        this._chatCfg = chatCfg;
        this._srcPosition = srcPos;
        this._destPosition = destPos;
        this._rootTransform = parent;
    }

	/// <summary>
	/// Returns false if the config or the manager widget is missing, or if any of the three prefabs
	/// fails to load, without starting the effect.
	/// </summary>
	public bool Play()
	{
        if (this._chatCfg == null)
        {
            Log.E(ELogTag.Luck25, "TChatCfg is null.");
            return false;
        }

        // 获取声音参数
        string audioString = this._chatCfg.VoiceFamale;
        if (!string.IsNullOrEmpty(audioString))
        {
            // The voice string must split into exactly two parts, "first,second". A part equal to
            // "none" in any case becomes empty and plays no sound. With any other count, both
            // sounds stay unset.
            string[] audioParam = audioString.Split(new char[] { ',' });
            if (audioParam.Length == 2)
            {
                this._firstSound = audioParam[0];
                if (this._firstSound.ToLower().Equals("none"))
                {
                    this._firstSound = string.Empty;
                }
                this._secondSound = audioParam[1];
                if (this._secondSound.ToLower().Equals("none"))
                {
                    this._secondSound = string.Empty;
                }
            }
        }

        string _identify = this._chatCfg.Content;
        if (ExpressionManager.Instance == null || ExpressionManager.Instance.RootWidget == null)
        {
            Log.E(ELogTag.Luck25, "ExpressionManager.Instance is null. or RootWidget?");
            return false;
        }

        this._rootObj = new GameObject("MagicExpressionRoot");
        this._rootObj.transform.parent = _rootTransform;
        this._rootObj.transform.position = _srcPosition;
        this._rootObj.transform.localScale = Vector3.one;
        this._rootObj.transform.localRotation = Quaternion.identity;

        this._flipObj = new GameObject("FlipObj");
        this._flipObj.transform.parent = _rootObj.transform;
        this._flipObj.transform.localPosition = Vector3.zero;
        this._flipObj.transform.localScale = Vector3.one;

        // When the source is at or left of the destination, FlipObj turns -180 degrees about Y,
        // which mirrors the clips so they face the direction of travel.
        this._flipObj.transform.localRotation = _srcPosition.x > _destPosition.x ? Quaternion.Euler(Vector3.one) : Quaternion.Euler(new Vector3(0,-180,0));

        for (Int32 _index = 0; _index < 3; _index++)
        {
            // For example, Content "abc07" and _index 0 give "abc07_01_rootTimeline".
            string _resName = string.Format("{0}_{1:D2}_rootTimeline", _identify, _index + 1);
            this._asset = Resources.Load(_resName, typeof(GameObject)) as GameObject;
            if (_asset == null)
            {
                Log.E(ELogTag.Luck25, string.Format("Resources not found:{0}", _resName));
                return false;
            }
            GameObject go = Object.Instantiate(_asset) as GameObject;
            if (go == null)
            {
                return false;
            }
            this._topTransform[_index] = go.transform;
            this._topTransform[_index].parent = _flipObj.transform;
            this._topTransform[_index].localPosition = Vector3.zero;
            this._topTransform[_index].localScale = Vector3.one;
            this._topTransform[_index].localRotation = Quaternion.identity;

            RenderQueueToWidgetShare rqtws = go.AddComponent<RenderQueueToWidgetShare>();
            rqtws.Widget = ExpressionManager.Instance.RootWidget;
            // Sorting offset is the number in the last two characters of Content plus 15; "abc07"
            // gives 22. Convert.ToInt32 throws if those characters are not digits.
            rqtws.RendererQ_Offset = System.Convert.ToInt32(_identify.Substring(_identify.Length - 2)) + 15;
        }
        // Clip 0's duration sets the wait before flight begins, and clip 2's duration sets how
        // long the second stage lasts.
        GAF.Core.GAFBakedMovieClip timeline = _topTransform[0].GetComponent<GAF.Core.GAFBakedMovieClip>();
        _firstClipTime = timeline.duration();
        timeline = _topTransform[2].GetComponent<GAF.Core.GAFBakedMovieClip>();
        _secondClipTime = timeline.duration();

        _status = EffectStatus.Inited;
        SwitchFirstStage();
        this._isEnd = false;

        CoroutineManager.Instance.StartCoroutine(DelayMoveCoroutine(_firstClipTime));

        return true;
	}

    /// <summary>
    /// Unity's overloaded null check catches instances destroyed during the wait, so a removed
    /// effect does not toggle objects or play a sound.
    /// </summary>
    private IEnumerator DelayMoveCoroutine(float time)
    {
        yield return new WaitForSeconds(time);
        if (null == _topTransform
            || null == _topTransform[0]
            || null == _topTransform[0].gameObject)
        {
            yield break;
        }
        //Play first sound
        if(!string.IsNullOrEmpty(this._firstSound))
        {
            GameSound.Instance.Play(this._firstSound, 0.3f, false, SoundType.Type_Sound, true);
        }
        _status = EffectStatus.FirstStage;
        _topTransform[0].gameObject.SetActive(false);
        _topTransform[1].gameObject.SetActive(true);
        _topTransform[2].gameObject.SetActive(false);
    }

    private void SwitchFirstStage()
    {
        _topTransform[0].gameObject.SetActive(true);
        _topTransform[1].gameObject.SetActive(false);
        _topTransform[2].gameObject.SetActive(false);
    }

    private void SwitchSecondStage()
    {
        _topTransform[0].gameObject.SetActive(false);
        _topTransform[1].gameObject.SetActive(false);
        _topTransform[2].gameObject.SetActive(true);
        _status = EffectStatus.SecondStage;
        _secondStartTime = Time.time;
        //Play second sound;
        if (!string.IsNullOrEmpty(this._secondSound))
        {
            GameSound.Instance.Play(this._secondSound, 1f, false, SoundType.Type_Sound, true);
        }
    }

    public void Update()
    {
        if (_status != EffectStatus.None && this._topTransform == null)
        {
            SetEnd();
            return;
        }

        switch (_status)
        {
            case EffectStatus.FirstStage:
                #region
                Vector2 srcPos = _rootObj.transform.localPosition;
                // The destination is a world position, so it is converted into the parent's local
                // space to match localPosition.
                Vector2 dstPos = _rootObj.transform.parent != null ? (Vector2)_rootObj.transform.parent.InverseTransformPoint(_destPosition) : _destPosition;
                Vector2 line1 = dstPos - srcPos;
                Vector2 predict = srcPos + line1.normalized * _moveSpeed * Time.deltaTime;
                Vector2 line2 =  dstPos - predict;
                // Snaps to the destination when the next step would land within 5 units of it or
                // pass it, shown by line2 pointing opposite line1. For example, at 20 units away
                // with deltaTime 0.016, the step is 28.8, which overshoots and triggers the snap.
                if(line2.magnitude < 5 || Vector2.Dot(line1, line2) < 0)
                {
                    _rootObj.transform.position = _destPosition;
                    SwitchSecondStage();
                }
                else
                {
                    _rootObj.transform.localPosition = predict;
                }
                break;
                #endregion
            case EffectStatus.SecondStage:
                // Ends strictly after clip 2's duration, measured from the Time.time recorded in
                // SwitchSecondStage.
                if (Time.time - _secondStartTime > _secondClipTime)
                {
                    _status = EffectStatus.None;
                    this._isEnd = true;
                }
                break;
        }
    }

    /// <summary>
    /// Destroying _rootObj also destroys the FlipObj and the three clip instances parented beneath
    /// it.
    /// </summary>
    public void Destroy()
    {
        if (CoroutineManager.Instance)
        {
           CoroutineManager.Instance.StopCoroutine(DelayMoveCoroutine(MoveTime));
        }
        Object.Destroy(_rootObj);
    }

    /// <summary>
    /// Forces the ended state immediately, bypassing the stage timing; Update makes the same call
    /// if _topTransform is null.
    /// </summary>
    public void SetEnd()
    {
        this._status = EffectStatus.None;
        this._isEnd = true;
    }

    public bool IsEnd()
    {
        return this._isEnd;
    }
}
