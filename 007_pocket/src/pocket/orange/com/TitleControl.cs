/*
 * Manages title badges for five player seats. A lazily created singleton holds one Title per seat
 * and loads the "TitleIcon" asset once, marked to stay loaded. RefreshTitle creates a seat's badge
 * on first use. For ID 0 it hides the badge; otherwise it parents the badge to the given head
 * picture, draws it one depth above, sizes it and places it above the head. Destroy clears every
 * seat's object, so the next RefreshTitle creates it again.
 */
using com.orange.ixvelin.bgame;
using UnityEngine;

namespace pocket.orange.com
{
	public class TitleControl
	{
		//管理5个玩家的头衔
		const int LEN = 5;

		private static TitleControl _instance;
		private Title[] Players = new Title[] {new Title(), new Title(), new Title(), new Title(), new Title()};
        private static Asset titleIcon;

		public static TitleControl GetInstance()
		{
			// Double-checked lock: the outer test skips locking once the instance exists, and the
			// inner test stops two threads from both creating it.
			if (_instance == null)
				lock (_lockHelper)
				{
					if (_instance == null)
					{
                        _instance = new TitleControl();
                        titleIcon = AssetManager.GetInstance().LoadAsset("TitleIcon", eAssetType.UIPrefab);
                        titleIcon.IsStay = true;
					}
				}
			return _instance;
		}

		public void RefreshTitle(int index, int ID, GameObject headPic, GameObject basePos)
		{
			// index must be 0 to 4; each seat's badge is instantiated only once until Destroy.
			if (Players[index]._mainGameObject == null && titleIcon != null)
			{
                Players[index].InitTitle(titleIcon);
			}
			//没有头衔
			if (ID == 0)
			{
				Players[index]._mainGameObject.SetActive(false);
				return;
			}

			//换头衔
			if (headPic != null)
			{
				Players[index]._mainGameObject.transform.parent = headPic.transform;

				//设置头衔深度
				Players[index]._mainGameObject.GetComponent<UISprite>().depth = headPic.GetComponent<UIWidget>().depth+1;
                TItemInfoCfg parm = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(ID);
                UISprite sprite = Players[index]._mainGameObject.GetComponent<UISprite>();
                if (parm != null)
                {
                	UiUtil.SetPlayerTitle(sprite,ID,false,true);
                    sprite.MakePixelPerfect();
                }

                // The fixed 120 by 38 size replaces the pixel-perfect size set just above.
                sprite.width = 120;
                sprite.height = 38;
                int offsetY = 8;
                // Centres the badge horizontally and lifts it by half the head height plus half
                // its own height plus 8; for example, a head 100 high gives (100+38)/2+8 = 77.
                Players[index]._mainGameObject.transform.localPosition = new Vector3(0f,(headPic.GetComponent<UIWidget>().height + sprite.height )/2 + offsetY,0);

			    Players[index]._mainGameObject.SetActive(true);
			}
		}

		public void HideTitle(int index)
		{

            Players[index]._mainGameObject.SetActive(false);
		}

		private static object _lockHelper = new object();

		public void Destroy()
		{
			for (int i = 0; i < LEN; ++i)
			{
				Players[i].Destroy();
			}
		}
	}

	internal class Title
	{
		public GameObject _mainGameObject;

		public void InitTitle(Asset titleObj)
		{
			_mainGameObject = titleObj.Instantiate() as GameObject;
            
			if (_mainGameObject != null)
			{
				_mainGameObject.transform.localScale = Vector3.one;
				_mainGameObject.transform.localRotation = Quaternion.identity;
				_mainGameObject.transform.localPosition = Vector3.one;
				_mainGameObject.layer = LayerMask.NameToLayer("UI");
			}
		}

		public void Destroy()
		{
			if (_mainGameObject != null)
			{
				GameObject.Destroy(_mainGameObject);
				// Cleared so that the next RefreshTitle builds a fresh badge for this seat.
				_mainGameObject = null;
			}
		}
	}
}
