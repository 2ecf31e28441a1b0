using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// The lobby popup's background: normal, or with a bar of action buttons at the bottom.
    /// </summary>
    public enum BgType
    {
        TypeNormal,
        TypeButton,
    }

    /// <summary>
    /// A lobby popup with a title, a row of tabs (each with a red badge), one reusable list of
    /// rows fed by the subclass, a tip shown when the list is empty, and an action button bar.
    /// Built from the "PopupTableUI" prefab under this view as "root" when the view wakes.
    /// </summary>
    public class PopupTableUI : View, IResuableGridHandler
    {
        public int CurrentTabIndex = -1;
        protected ReusableGridView gridView;
        protected UIGrid actionButtonGrid;
        protected UIScrollView scrollView;
        protected UISprite[] redIcons = new UISprite[0];
        protected GameObject contentTipsObj;
        protected UILabel contentTipsLabel;

        private GameObject _root;
        private UISprite[] _tabButtons = new UISprite[0];

        protected override void Awake()
        {
            Init();
            base.Awake();
        }

        public virtual void Init()
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("PopupTableUI", eAssetType.UIPrefab);
            _root = asset.Instantiate() as GameObject;
            _root.name = "root";
            _root.AddToParent(transform);

            _root.transform.Find("Title").GetComponent<UISprite>().spriteName = GetTitleSpriteName();
            _root.transform.Find("BgSprite2").GetComponent<UISprite>().spriteName =
                GetBgType() == BgType.TypeButton ? "bottom panel_bg_button" : "bottom panel_bg";
            UIEventListener.Get(_root.transform.Find("BackBtn").gameObject).onClick = go => BackButtonClick();

            // One tab button per name, side by side from the left; each has its red badge.
            string[] names = GetTabButtonImageNames();
            Transform tabs = _root.transform.Find("TabContainer");
            Vector2 buttonSize = GetTabButtonSize();
            Vector2 tabSize = GetTabSize();
            _tabButtons = new UISprite[names.Length];
            redIcons = new UISprite[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                int index = i;
                GameObject tab = new GameObject("Tab" + i);
                tab.AddToParent(tabs);
                tab.transform.localPosition = new Vector3(i * tabSize.x, 0f, 0f);
                UISprite sprite = tab.AddComponent<UISprite>();
                sprite.width = (int)buttonSize.x;
                sprite.height = (int)buttonSize.y;
                tab.AddComponent<BoxCollider>();
                UIEventListener.Get(tab).onClick = go => SetTabIndex(index);
                GameObject label = new GameObject("Label");
                label.AddToParent(tab.transform);
                label.AddComponent<UILabel>().text = names[i];
                GameObject red = new GameObject("RedIcon");
                red.AddToParent(tab.transform);
                red.transform.localPosition = new Vector3(buttonSize.x / 2f, buttonSize.y / 2f, 0f);
                redIcons[i] = red.AddComponent<UISprite>();
                red.SetActive(false);
                _tabButtons[i] = sprite;
            }

            scrollView = _root.transform.Find("Scroll View").GetComponent<UIScrollView>();
            scrollView.movement = UIScrollView.Movement.Vertical;
            gridView = ReusableGridView.CreateReusableGridView(scrollView, this);
            actionButtonGrid = _root.transform.Find("ActionButtonGrid").GetComponent<UIGrid>();
            contentTipsObj = _root.transform.Find("ContentTips").gameObject;
            contentTipsLabel = contentTipsObj.GetComponent<UILabel>();
            contentTipsObj.SetActive(false);
            _root.SetActive(false);
        }

        /// <summary>
        /// Shows the popup on the tab last chosen (the first one the first time), so that tab's
        /// list is loaded; hiding ends with hideAnimEnd.
        /// </summary>
        public virtual void SetVisible(bool visible)
        {
            _root.SetActive(visible);
            if (!visible)
            {
                hideAnimEnd();
                return;
            }
            if (_tabButtons.Length > 0)
            {
                SetTabIndex(CurrentTabIndex < 0 ? 0 : CurrentTabIndex);
            }
            else
            {
                gridView.UpdateGridView(true);
            }
        }

        protected virtual BgType GetBgType()
        {
            return BgType.TypeNormal;
        }

        protected virtual string GetTitleSpriteName()
        {
            return string.Empty;
        }

        protected virtual Vector2 GetTabButtonSize()
        {
            return new Vector2(200f, 86f);
        }

        protected virtual Vector2 GetTabSize()
        {
            return GetTabButtonSize();
        }

        protected virtual string[] GetTabButtonImageNames()
        {
            return new string[0];
        }

        /// <summary>
        /// Selects a tab: its button lit and the others not (unless resetButtonState is false),
        /// and the list rebuilt from the first row.
        /// </summary>
        protected virtual void SetTabIndex(int index, bool resetButtonState = true)
        {
            CurrentTabIndex = index;
            if (resetButtonState)
            {
                for (int i = 0; i < _tabButtons.Length; i++)
                {
                    _tabButtons[i].spriteName = i == index ? "tab_selected" : "tab_normal";
                }
            }
            gridView.ResetUI();
            UpdateScrollView();
        }

        /// <summary>The list scrolled a page (up or down); subclasses load more rows.</summary>
        protected virtual void PageButtonClicked(bool pageUp)
        {
        }

        /// <summary>Called after a tab switch; subclasses adjust their scroll view.</summary>
        protected virtual void UpdateScrollView()
        {
        }

        public virtual int GetCellCount()
        {
            return 0;
        }

        public virtual int GetCellSize()
        {
            return 100;
        }

        public virtual GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
        {
            return reusable;
        }

        protected virtual void BackButtonClick()
        {
            GameSound.Instance.Play("ClosePanel1");
            SetVisible(false);
        }

        /// <summary>The popup is hidden; subclasses may destroy it.</summary>
        protected virtual void hideAnimEnd()
        {
        }

        /// <summary>The popup T (a sibling view named name), made if it does not exist yet.</summary>
        protected T GetBasePopupUI<T>(string name) where T : View
        {
            Transform found = transform.parent.Find(name);
            GameObject go = found != null ? found.gameObject : Pocket3DContext.CreateModuleUI<T>(transform.parent.gameObject);
            return go.GetComponent<T>();
        }

        protected UIButton AddActionButton(string text, UiUtil.LabelButtonBG bg)
        {
            UIButton button = UiUtil.AddLabelButton(actionButtonGrid.gameObject, text, bg, Vector3.zero, 28);
            actionButtonGrid.Reposition();
            return button;
        }

        /// <summary>Shows text as the list's tip; null or empty hides the tip.</summary>
        protected void showTip(string text)
        {
            contentTipsObj.SetActive(!string.IsNullOrEmpty(text));
            contentTipsLabel.text = text;
        }

        protected void setRedIconActive(int index, bool active)
        {
            if (index >= 0 && index < redIcons.Length)
            {
                redIcons[index].gameObject.SetActive(active);
            }
        }
    }
}
