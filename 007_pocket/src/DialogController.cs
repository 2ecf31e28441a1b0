/*
 * Shows dialog windows built from DialogMessage data: title, content text, up to three buttons and
 * a close button. Show with needInstanceUI true queues messages and builds only the head. Each
 * button closes through OnClose, which waits a frame, dequeues the head, then either tears the
 * window down or replaces it with the next one. Show with false and ShowExitGame bypass the queue
 * and share the isExitUIShow flag, which refuses them while the flag is set or the queue is not
 * empty. All paths reuse the _asset, _dialogUI and UIAnimation fields, which always describe the
 * window built most recently.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using pocket.orange.com;
using System;

/// <summary>
/// 服务器响应显示客户端的消息Message类
/// </summary>
public class DialogMessage
{
    /// <summary>
    /// 对话框的名称
    /// </summary>
    public string PrefabName;

    /// <summary>
    /// 标题
    /// </summary>
    public string Title;

    /// <summary>
    /// 提示内容
    /// </summary>
    public string Content;

    /// <summary>
    /// 内容对其方式
    /// </summary>
    public NGUIText.Alignment Alignment = NGUIText.Alignment.Center;
    /// <summary>
    /// 内容中的参数
    /// </summary>
    public object[] Args = new object[0];
    /// <summary>
    /// 关闭界面回调
    /// </summary>
    public enum CloseBtnCB
    {
        //不响应
        None,
        //响应按钮1
        CallBack1,
        //响应按钮2
        Callback2,
    }

    /// <summary>
    /// A button is wired only when its callback is set, and Button 3 also needs CallBack2. An empty
    /// text falls back to a language-table default for buttons 1 and 2; Button 3 keeps the prefab's
    /// label.
    /// </summary>
    public EventDelegate.Callback CallBack1;
    public string ButtonText1;
    public EventDelegate.Callback CallBack2;
    public string ButtonText2;
    public EventDelegate.Callback CallBack3;
    public string ButtonText3;

    /// <summary>
    /// Chooses which callback the CloseBtn also fires after closing. None closes without calling
    /// either one.
    /// </summary>
    public CloseBtnCB MCloseBtnCB;

}

/// <summary>
/// 对话框控制器
/// </summary>
public class DialogController
    
{
    /// <summary>
    /// The asset and window built last. The close path hands these to OnDestory, and the next build
    /// overwrites them.
    /// </summary>
    private Asset _asset;
    private GameObject _dialogUI;
    private Animation UIAnimation;
    private UILabel _content;
    /// <summary>
    /// Assigned only inside the delayed content timer. OnClickContent reads _content.
    /// </summary>
    private UIScrollView _scrollView;

	/// <summary>
	/// Set while an unqueued or exit dialog is open. It is cleared on load failure, in
	/// OnCloseWaitFrame and in CloseAll.
	/// </summary>
	private bool isExitUIShow = false;
    //消息队列
    private Queue<DialogMessage> _msgQueue = new Queue<DialogMessage>();

	public static int MaxStringLen =17;

    public DialogController() { }

    /// <summary>
    /// 修改界面数据的方法
    /// </summary>
    /// <param name="dialogMessage"></param>
    private void Refresh(DialogMessage dialogMessage ,bool needInstanceUI)
    {

        // Calls that do not queue share isExitUIShow with the exit dialog, so only one such window
        // can be open at a time. OnCloseWaitFrame and CloseAll clear the flag.
        if(needInstanceUI == false)
        {
            if (isExitUIShow || _msgQueue.Count > 0)
            {
                return;
            }
            else
            {
                isExitUIShow = true;
            }
        }
        
        
        Log.D(ELogTag.BlackJack, "DialogController:   进入  prefabName:"+dialogMessage.PrefabName);
        // A named prefab is used as it is. The default DialogUI prefab is marked IsStay before it
        // is cloned.
        if (dialogMessage.PrefabName!=null)
        {
            _asset = AssetManager.GetInstance().LoadAsset(dialogMessage.PrefabName, eAssetType.UIPrefab);
            if (_asset == null || _asset.Value == null)
            {
                // On a queued load failure, this message is dropped and the next is tried.
                // Otherwise only the flag is cleared.
                OnRefreshFailed(needInstanceUI);
                return;
            }
            _dialogUI = AssetManager.GetInstance().CloneAsset(_asset) as GameObject;
        }
        else
        {
            _asset = AssetManager.GetInstance().LoadAsset("DialogUI", eAssetType.UIPrefab);
            if (_asset == null || _asset.Value == null)
            {
                OnRefreshFailed(needInstanceUI);
                return;
            }
            _asset.IsStay = true;
            _dialogUI = AssetManager.GetInstance().CloneAsset(_asset) as GameObject;
        }
        
        // The root's Animation supplies the open clip's length used below and the close clip
        // played in OnDestory.
        UIAnimation = _dialogUI.transform.Find("root").GetComponent<Animation>();
        //设置标题
        Log.D(ELogTag.BlackJack, "DialogController:   进入 set Tittle");
        UILabel title = _dialogUI.transform.Find("root/Title").GetComponent<UILabel>();
        if (!string.IsNullOrEmpty(dialogMessage.Title))
        {
            title.text = dialogMessage.Title;
        }
        else
        {
            title.text = string.Empty;
        }

        //设置内容
        Log.D(ELogTag.BlackJack, "DialogController:   进入 setContent");
        // The content is filled by a single-fire timer once the open clip's length has passed,
        // converted from seconds to milliseconds by the factor 1000.
        GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), UIAnimation.GetClip("tongyongfangda").length * 1000, 1, delegate(int count, float second) {
            _scrollView = _dialogUI.transform.Find("root/Scroll View").GetComponent<UIScrollView>();
            _content = _dialogUI.transform.Find("root/Scroll View/Content").GetComponent<UILabel>();
            //设置Content的Text
            string content = ConfigManager.GetInstance().GetLanguage(dialogMessage.Content, dialogMessage.Args);

            string handleContent = string.Empty;
            // Turns the literal two-character sequence backslash-n into real line breaks, so
            // "a\\nb" shows as two lines.
            if (content.IndexOf("\\n") != -1)
            {
                handleContent = content.Replace("\\n", "\n");
                _content.text = handleContent;
            }
            else
            {
                _content.text = content;
            }
            _content.alignment = dialogMessage.Alignment;
            UIEventListener.Get(_content.gameObject).onClick = OnClickContent;
            // Text taller than the visible panel is pinned to the top so it scrolls from its
            // start. Shorter text is centered.
            if (_content.height > _scrollView.panel.GetViewSize().y)
            {
                _scrollView.contentPivot = UIWidget.Pivot.Top;
            }
            else
            {
                _scrollView.contentPivot = UIWidget.Pivot.Center;
            }
            _scrollView.ResetPosition();
            // Switching the object off and on after ResetPosition runs its disable and enable
            // handlers again, so they see the new text and pivot.
            _scrollView.gameObject.SetActive(false);
            _scrollView.gameObject.SetActive(true);
        });

        //设置响应按钮
        Log.D(ELogTag.BlackJack, "DialogController:   进入 setButton");
        UIButton button1 = _dialogUI.transform.Find("root/Button_1").GetComponent<UIButton>();
        button1.isEnabled = true;
        // Set clears handlers left from the prefab, then puts OnClose first. Because OnClose
        // defers its work by a frame, the sound, CallBack1 and the disabling below all run before
        // the queue advances.
        EventDelegate.Set(button1.onClick, OnClose);
        EventDelegate.Add(button1.onClick, PlayConfirmSound);
        // With a callback, the button's parent is also hidden after the click. In both branches
        // the button is disabled so a repeat click cannot start a second close.
        if (dialogMessage.CallBack1 != null)
        {
            EventDelegate.Add(button1.onClick, dialogMessage.CallBack1);
            EventDelegate.Add(button1.onClick, delegate ()
            {
                button1.isEnabled = false;
                button1.transform.parent.gameObject.SetActive(false);
            });
        }
        else
        {
            EventDelegate.Add(button1.onClick, delegate ()
            {
                button1.isEnabled = false;
            });
        }
        //设置按钮文本
        UILabel _buttonText1 = button1.transform.Find("Label").GetComponent<UILabel>();
        if (!string.IsNullOrEmpty(dialogMessage.ButtonText1))
        {
            _buttonText1.text = dialogMessage.ButtonText1;
        }
        else
        {
            _buttonText1.text = LauguageMgr.GetInstance().ShowText("00120_Confirm");
        }
        // The popup is registered before buttons 2 and 3 are wired, and they are still set up
        // within this same call.
        PopUpManager.GetInstance().AddPopUp(_dialogUI, true);
        _dialogUI.transform.localScale = Vector3.one;

        //设置响应按钮2
        Log.D(ELogTag.BlackJack, "DialogController:   进入  setButton2");
        Transform button2Transform = _dialogUI.transform.Find("root/Button_2");
        if (dialogMessage.CallBack2 != null)
        {
            UIButton button2 = button2Transform.GetComponent<UIButton>();
            button2.isEnabled = true;
            EventDelegate.Set(button2.onClick, OnClose);
            EventDelegate.Add(button2.onClick, dialogMessage.CallBack2);
            EventDelegate.Add(button2.onClick, PlayCancelSound);
            EventDelegate.Add(button2.onClick, delegate ()
            {
                button1.isEnabled = false;
                button2.isEnabled = false;
            });
            // Each button's click disables every other button. That way only one close, and one
            // callback, runs per window.
            EventDelegate.Add(button1.onClick, delegate ()
            {
                button2.isEnabled = false;
            });

            UILabel _buttonText2 = button2.transform.Find("Label").GetComponent<UILabel>();
            if (!string.IsNullOrEmpty(dialogMessage.ButtonText2))
            {
                _buttonText2.text = dialogMessage.ButtonText2;
            }
            else
            {
                _buttonText2.text = LauguageMgr.GetInstance().ShowText("00080_ButtonText");
            }

            if (dialogMessage.CallBack3 != null)
            {
                UIButton button3 = _dialogUI.transform.Find("root/Button_3").GetComponent<UIButton>();
                button3.isEnabled = true;
                EventDelegate.Set(button3.onClick, OnClose);
                EventDelegate.Add(button3.onClick, dialogMessage.CallBack3);
                EventDelegate.Add(button3.onClick, PlayCancelSound);
                EventDelegate.Add(button3.onClick, delegate ()
                {
                    button1.isEnabled = false;
                    button2.isEnabled = false;
                    button3.isEnabled = false;
                });
                EventDelegate.Add(button2.onClick, delegate ()
                {
                    button3.isEnabled = false;
                });
                EventDelegate.Add(button1.onClick, delegate ()
                {
                    button3.isEnabled = false;
                });
                if (!string.IsNullOrEmpty(dialogMessage.ButtonText3))
                {
                    UILabel _buttonText3 = button3.transform.Find("Label").GetComponent<UILabel>();
                    _buttonText3.text = dialogMessage.ButtonText3;
                }
            }
        }
        else
        {
            // With no second button, Button_2 is hidden and Button_1 moves to x = 0 within its
            // parent.
            if (button2Transform != null)
            {
                button2Transform.gameObject.SetActive(false);

                Vector3 v = button1.transform.localPosition;
                v.x = 0;
                button1.transform.localPosition = v;
            }
        }
        Log.D(ELogTag.BlackJack, "DialogController:   进入 setButton CloseBtn");
        //没有CloseBtn的则为转盘界面
        Transform closeBtnTransform = _dialogUI.transform.Find("root/CloseBtn") ;
        if (closeBtnTransform != null)
        {
            UIButton closeBtn = _dialogUI.transform.Find("root/CloseBtn").GetComponent<UIButton>();
            // Calls OnClose, then at most one callback chosen by MCloseBtnCB, and only if that
            // callback is set. Unlike the buttons, it disables nothing.
            EventDelegate.Set(closeBtn.onClick, delegate ()
            {
                OnClose();

                if (dialogMessage.MCloseBtnCB == DialogMessage.CloseBtnCB.CallBack1 &&
                dialogMessage.CallBack1 != null)
                {
                    dialogMessage.CallBack1();
                }
                else if (dialogMessage.MCloseBtnCB == DialogMessage.CloseBtnCB.Callback2 &&
                dialogMessage.CallBack2 != null)
                {
                    dialogMessage.CallBack2();
                }

            });
        }
        Log.D(ELogTag.BlackJack, "DialogController:   跳出");

    }
    /// <summary>
    /// Builds the exit dialog outside the queue with the same steps as Refresh, with four
    /// differences. Button_2 acts as the primary button and Button_1 as the secondary. Their Label
    /// children are hidden in favour of their Sprite children. root/Content is shown. The scroll
    /// view is left inactive.
    /// </summary>
    private void RefreshExitGame(DialogMessage dialogMessage)
    {
        // Refused while another unqueued dialog is open or any queued dialog exists.
        if (isExitUIShow || _msgQueue.Count > 0)
        {
            return;
        }
        else
        {
            isExitUIShow = true;
        }

        if (dialogMessage.PrefabName != null)
        {
            _asset = AssetManager.GetInstance().LoadAsset(dialogMessage.PrefabName, eAssetType.UIPrefab);
            if (_asset == null || _asset.Value == null)
            {
                // A load failure clears the flag again so a later call can retry.
                isExitUIShow = false;
                return;
            }
            _dialogUI = AssetManager.GetInstance().CloneAsset(_asset) as GameObject;
        }
        else
        {
            _asset = AssetManager.GetInstance().LoadAsset("DialogUI", eAssetType.UIPrefab);
            if (_asset == null || _asset.Value == null)
            {
                isExitUIShow = false;
                return;
            }
            _asset.IsStay = true;
            _dialogUI = AssetManager.GetInstance().CloneAsset(_asset) as GameObject;
        }


        UIAnimation = _dialogUI.transform.Find("root").GetComponent<Animation>();
        //设置标题
        Log.D(ELogTag.BlackJack, "DialogController:   进入 set Tittle");
        UILabel title = _dialogUI.transform.Find("root/Title").GetComponent<UILabel>();
        if (!string.IsNullOrEmpty(dialogMessage.Title))
        {
            title.text = dialogMessage.Title;
        }
        else
        {
            title.text = string.Empty;
        }

        //设置内容
        Log.D(ELogTag.BlackJack, "DialogController:   进入 setContent");
        GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), UIAnimation.GetClip("tongyongfangda").length * 1000, 1, delegate (int count, float second) {
            _scrollView = _dialogUI.transform.Find("root/Scroll View").GetComponent<UIScrollView>();
            _scrollView.gameObject.SetActive(false);
            _content = _dialogUI.transform.Find("root/Scroll View/Content").GetComponent<UILabel>();
            //设置Content的Text
            string content = ConfigManager.GetInstance().GetLanguage(dialogMessage.Content, dialogMessage.Args);

            string handleContent = string.Empty;
           
            if (content.IndexOf("\\n") != -1)
            {
                handleContent = content.Replace("\\n", "\n");
                _content.text = handleContent;
            }
            else
            {
                _content.text = content;
            }
            _content.alignment = dialogMessage.Alignment;
            UIEventListener.Get(_content.gameObject).onClick = OnClickContent;
            if (_content.height > _scrollView.panel.GetViewSize().y)
            {
                _scrollView.contentPivot = UIWidget.Pivot.Top;
            }
            else
            {
                _scrollView.contentPivot = UIWidget.Pivot.Center;
            }
            _scrollView.ResetPosition();
            // Unlike Refresh, the scroll view is left inactive once its text is set.
            _scrollView.gameObject.SetActive(false);
        });

        //设置响应按钮
        Log.D(ELogTag.BlackJack, "DialogController:   进入 setButton");
        // Button roles are swapped here: the primary button is Button_2.
        UIButton button1 = _dialogUI.transform.Find("root/Button_2").GetComponent<UIButton>();

        button1.transform.FindChild("Label").gameObject.SetActive(false);
        button1.transform.FindChild("Sprite").gameObject.SetActive(true);
        GameObject content2 = _dialogUI.transform.Find("root/Content").gameObject;
        content2.SetActive(true);
        button1.isEnabled = true;
        EventDelegate.Set(button1.onClick, OnClose);
        EventDelegate.Add(button1.onClick, PlayConfirmSound);
        // Without CallBack1 there is no else branch, so the primary button is not disabled after
        // its click.
        if (dialogMessage.CallBack1 != null)
        {
            EventDelegate.Add(button1.onClick, dialogMessage.CallBack1);
            EventDelegate.Add(button1.onClick, delegate ()
            {
                button1.isEnabled = false;
                button1.transform.parent.gameObject.SetActive(false);
            });
        }
        //设置按钮文本
        UILabel _buttonText1 = button1.transform.Find("Label").GetComponent<UILabel>();
        if (!string.IsNullOrEmpty(dialogMessage.ButtonText1))
        {
            _buttonText1.text = dialogMessage.ButtonText1;
        }
        else
        {
            _buttonText1.text = LauguageMgr.GetInstance().ShowText("00120_Confirm");
        }
        PopUpManager.GetInstance().AddPopUp(_dialogUI, true);
        _dialogUI.transform.localScale = Vector3.one;

        //设置响应按钮2
        Log.D(ELogTag.BlackJack, "DialogController:   进入  setButton2");
        // The secondary button is Button_1, and it is wired only when CallBack2 is set.
        Transform button2Transform = _dialogUI.transform.Find("root/Button_1");
        if (dialogMessage.CallBack2 != null)
        {
            UIButton button2 = button2Transform.GetComponent<UIButton>();

            button2.transform.FindChild("Label").gameObject.SetActive(false);
            button2.transform.FindChild("Sprite").gameObject.SetActive(true);

            button2.isEnabled = true;
            EventDelegate.Set(button2.onClick, OnClose);
            EventDelegate.Add(button2.onClick, dialogMessage.CallBack2);
            EventDelegate.Add(button2.onClick, PlayCancelSound);
            EventDelegate.Add(button2.onClick, delegate ()
            {
                button1.isEnabled = false;
                button2.isEnabled = false;
            });
            EventDelegate.Add(button1.onClick, delegate ()
            {
                button2.isEnabled = false;
            });

            UILabel _buttonText2 = button2.transform.Find("Label").GetComponent<UILabel>();
            if (!string.IsNullOrEmpty(dialogMessage.ButtonText2))
            {
                _buttonText2.text = dialogMessage.ButtonText2;
            }
            else
            {
                _buttonText2.text = LauguageMgr.GetInstance().ShowText("00080_ButtonText");
            }

            if (dialogMessage.CallBack3 != null)
            {
                UIButton button3 = _dialogUI.transform.Find("root/Button_3").GetComponent<UIButton>();
                button3.isEnabled = true;
                EventDelegate.Set(button3.onClick, OnClose);
                EventDelegate.Add(button3.onClick, dialogMessage.CallBack3);
                EventDelegate.Add(button3.onClick, PlayCancelSound);
                EventDelegate.Add(button3.onClick, delegate ()
                {
                    button1.isEnabled = false;
                    button2.isEnabled = false;
                    button3.isEnabled = false;
                });
                EventDelegate.Add(button2.onClick, delegate ()
                {
                    button3.isEnabled = false;
                });
                EventDelegate.Add(button1.onClick, delegate ()
                {
                    button3.isEnabled = false;
                });
                if (!string.IsNullOrEmpty(dialogMessage.ButtonText3))
                {
                    UILabel _buttonText3 = button3.transform.Find("Label").GetComponent<UILabel>();
                    _buttonText3.text = dialogMessage.ButtonText3;
                }
            }
        }
        else
        {
            // With no second button, Button_1 is hidden and Button_2 moves to x = 0.
            if (button2Transform != null)
            {
                button2Transform.gameObject.SetActive(false);

                Vector3 v = button1.transform.localPosition;
                v.x = 0;
                button1.transform.localPosition = v;
            }
        }
        Log.D(ELogTag.BlackJack, "DialogController:   进入 setButton CloseBtn");
        //没有CloseBtn的则为转盘界面
        Transform closeBtnTransform = _dialogUI.transform.Find("root/CloseBtn");
        if (closeBtnTransform != null)
        {
            UIButton closeBtn = _dialogUI.transform.Find("root/CloseBtn").GetComponent<UIButton>();
            EventDelegate.Set(closeBtn.onClick, delegate ()
            {
                OnClose();

                if (dialogMessage.MCloseBtnCB == DialogMessage.CloseBtnCB.CallBack1 &&
                dialogMessage.CallBack1 != null)
                {
                    dialogMessage.CallBack1();
                }
                else if (dialogMessage.MCloseBtnCB == DialogMessage.CloseBtnCB.Callback2 &&
                dialogMessage.CallBack2 != null)
                {
                    dialogMessage.CallBack2();
                }

            });
        }
        Log.D(ELogTag.BlackJack, "DialogController:   跳出");
    }

    /// <summary>
    /// In queued mode, the failed head is dropped and the new head is tried. This repeats through
    /// Refresh until a prefab loads or the queue empties.
    /// </summary>
    private void OnRefreshFailed(bool needInstanceUI)
    {
        if (needInstanceUI)
        {
            _msgQueue.Dequeue();
            if (_msgQueue.Count > 0)
            {
                Refresh(_msgQueue.Peek(), true);
            }
        }
        else
        {
            isExitUIShow = false;
        }
    }

    private IEnumerator DealyShow()
    {
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// 供PopUpManager调用用于展示DialogUI界面
    /// </summary>
    /// <param name="dialogMessage"></param>
    public void Show(DialogMessage dialogMessage,bool  needInstanceUI)
    {
        Log.W(ELogTag.Report,"Show Title:"+dialogMessage.Title+" Content:"+dialogMessage.Content);
        Log.D(ELogTag.BlackJack, "_msgQueue.count:{0}", _msgQueue.Count.ToString());
        // Only a message arriving at an empty queue is built now. The rest are built one at a time
        // by OnCloseWaitFrame, so three calls in a row show the first, and each close shows the
        // next.
        if(needInstanceUI)
        {
            _msgQueue.Enqueue(dialogMessage);
            if (_msgQueue.Count == 1)
            {
                Refresh(dialogMessage,needInstanceUI);
            }
        }
        else
        {
            // Unqueued messages go straight to Refresh, which ignores them while the flag is set
            // or the queue holds anything.
            Refresh(dialogMessage, needInstanceUI);
        }
    }
    public void ShowExitGame(DialogMessage dialogMessage)
    {
           // The exit dialog is never queued and is refused under the same conditions as an
           // unqueued Show.
           RefreshExitGame(dialogMessage);
    }

    /// <summary>
    /// 清空所有接收到的DialogUI消息,比如断线重连！
    /// </summary>
    public void CloseAll()
    {
        // If the queue is already empty, no window is destroyed, even one shown without queuing.
        // Otherwise the flag of an exit dialog shown before the queue is cleared too, as
        // OnCloseWaitFrame does.
        if (_msgQueue.Count > 0)
        {
            _msgQueue.Clear();
            OnDestory(_asset, _dialogUI);
            isExitUIShow = false;
        }
    }


    private void OnClickContent(GameObject obj)
    {
        if (_content != null)
        {
            // Reads a link from the label's text at the last hit point. A click away from any link
            // gives an empty string and is ignored.
            string url = _content.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }
        }
    }

    /// <summary>
    /// 注意这里的队列处理 
    /// 如果在关闭窗口时刷选 窗口中显示的东西 会有一定的顺序问题 为导致你0帧内可以看到旧值
    /// </summary>
    private void OnClose()
    {
        // The current message stays at the queue head until the deferred step runs. So a queued
        // Show made from a button callback lands behind it and is built afterwards, not at once.
        CoroutineManager.Instance.StartTaskNotQueue(OnCloseWaitFrame());
    }

    private void PlayCancelSound()
    {
        GameSound.Instance.Play("CommonSelect");
    }

    private void PlayConfirmSound()
    {
        GameSound.Instance.Play("CommonConfirm");
    }

    private void playSound()
    {
        GameSound.Instance.Play("CommonSelect");
    }

    private IEnumerator OnCloseWaitFrame()
    {
        // Waits one frame before touching the queue.
        yield return null;
        DialogMessage dgMessage = null;
        // For an unqueued dialog the queue is empty, so nothing is dequeued.
        if (_msgQueue.Count > 0)
        {
            dgMessage = _msgQueue.Dequeue();
        }

        // Nothing is left to show, so only the current window is torn down.
        if (_msgQueue.Count == 0)
        {
            if (_dialogUI != null)
            {
                OnDestory(_asset, _dialogUI);
            }
        }
        else
        {
            // The current window is torn down and the next head built at once. OnDestory has
            // already captured the old asset and window, so Refresh overwriting the fields does
            // not change what is disposed.
            DialogMessage nextDialogMessage = _msgQueue.Peek();
            OnDestory(_asset, _dialogUI);
            Refresh(nextDialogMessage,true);
        }
        // The flag is cleared on every close, whether the dialog was queued or not.
        isExitUIShow = false;
    }

    private void OnDestory(Asset asset, GameObject dialogUI)
    {
        // Reads UIAnimation at call time, so it must run before Refresh replaces it with the next
        // window's animation, as OnCloseWaitFrame does.
        UIAnimation.PlayQueued("tongyongsuoxiao");

        // After the close clip's length in milliseconds, a single-fire timer removes the captured
        // window from the popups and disposes it.
        GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), UIAnimation.GetClip("tongyongsuoxiao").length * 1000, 1, delegate
        {
            PopUpManager.GetInstance().RemovePopUp(dialogUI);
            AssetManager.GetInstance().DisposeAssetInstance(asset, dialogUI, true);
        });



    }




}
