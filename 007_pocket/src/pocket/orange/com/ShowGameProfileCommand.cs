/*
 * Command that loads and instantiates the GameProfileUI prefab and adds a GameProfileUI component
 * to it. It passes on the injected uin and add-friend flag, calls Initialize, and parents the
 * panel under GlobalObject.
 */
namespace pocket.orange.com
{
    using UnityEngine;
    using global::com.orange.ixvelin.bgame;
    using strange.extensions.command.impl;
    using Pocket;

    public class ShowGameProfileCommand : Command
    {
        [Inject]
        public bool IsShowAddGameFriendBtn { get; set; }

        [Inject]
        public uint Uin { get; set; }

        public override void Execute()
        {
            GameObject _top = GameObject.Find("GlobalObject");
            GameObject _obj = AssetManager.GetInstance().LoadAsset("GameProfileUI", eAssetType.UIPrefab).Instantiate() as GameObject;
            // This name under GlobalObject is the path ClosePanel looks up.
            _obj.name = "GameProfileUI";
            GameProfileUI profile = _obj.AddComponent<GameProfileUI>();
            profile.Uin = this.Uin;
            profile.IsShowAddGameFriendBtn = this.IsShowAddGameFriendBtn;
            profile.Initialize(0);
            _obj.transform.parent = _top.transform;
            profile._sendAll.gameObject.SetActive(false);
        }
    }
}
