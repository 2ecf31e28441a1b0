/*
 * A friend-request envelope icon that tweens to a target spot over two seconds. If the local
 * player is the recipient, it becomes clickable during the flight and opens the friend-apply panel
 * with the shared envelope list. Otherwise it destroys itself when the flight ends. For the
 * recipient, a friend check after the flight decides whether the envelope leaves the shared list
 * and is destroyed. DestoryEnvelop removes an envelope on a fixed three-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using pocket.orange.com;
using Pocket;
using strange.extensions.signal.api;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

public class EnvelopView : MonoBehaviour
{

    public UIButton Button;
    public uint srcUid;
    public uint desUid;

    private AddFriendApplyView _friendApplyView;
    private List<EnvelopView> _envelopList;
    private Tweener _tweener;
    /// <summary>
    /// Must be the entry point before any click, because OnButtonClick reads _friendApplyView,
    /// which is set only here.
    /// </summary>
    public void FlyComplete(AddFriendApplyView friendApplyView, List<EnvelopView> envelopList, Vector3 endPos)
    {
        _friendApplyView = friendApplyView;
        _envelopList = envelopList;
        Fly(endPos);
    }

    private void Fly(Vector3 endPos)
    {
        _tweener = transform.DOMove(endPos, 2f).SetEase(Ease.OutQuad);
        StartCoroutine(OnFlyComplete());
    }

    IEnumerator OnFlyComplete()
    {
        if (desUid == GameInfo.Instance().Uin)
        {
            Button.gameObject.GetComponent<BoxCollider>().enabled = true;
            UIEventListener.Get(Button.gameObject).onClick = OnButtonClick;
        }

        // The wait equals the DOMove duration in Fly, so the checks below run once the envelope
        // has arrived.
        yield return new WaitForSeconds(2f);
        if (desUid != GameInfo.Instance().Uin)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
        else
        {
            // If the sender is not yet a friend, the callback does nothing, and the envelope stays
            // clickable and in the list.
            GameSvrLogic.Instance().GetIsFriends((int)srcUid, (isFriend, cannotDelete) =>
            {
                if (isFriend)
                {
                    _envelopList.Remove(this);
                    gameObject.SetActive(false);
                    Destroy(gameObject);
                }
            });

        }
    }

    private void OnButtonClick(GameObject go)
    {
        _friendApplyView.OpenPanel(_envelopList);
    }

    public void DestoryEnvelop(List<EnvelopView> envelopList)
    {
        StartCoroutine(DelayDestoryEnvelop(envelopList));
    }

    /// <summary>
    /// Removal from the list comes after Destroy. Unity destroys the object only at the end of the
    /// frame, so the reference is still valid for Remove.
    /// </summary>
    IEnumerator DelayDestoryEnvelop(List<EnvelopView> envelopList)
    {
        yield return new WaitForSeconds(3f);
        Destroy(gameObject);
        envelopList.Remove(this);
    }
}
