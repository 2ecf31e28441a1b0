using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-game menu (exit, change table, rules ...): InitImageMenuItem sets its entries, ShowMenu
/// opens it as a pop-up with one clickable label per entry ("MenuUI/Item0" ...) and a mask
/// behind them; a click on an entry closes the menu and runs the entry, a click on the mask only
/// closes it.
/// </summary>
public class MenuController
{
    private static MenuController _instance;

    private List<KeyValuePair<string, Action>> _items = new List<KeyValuePair<string, Action>>();
    private GameObject _menu;

    public static MenuController GetInstance()
    {
        if (_instance == null)
            _instance = new MenuController();
        return _instance;
    }

    /// <summary>
    /// Entries show in the dictionary's order, labelled by their keys.
    /// </summary>
    public void InitImageMenuItem(Dictionary<string, Action> items)
    {
        _items.Clear();
        if (items == null)
            return;
        foreach (KeyValuePair<string, Action> item in items)
            _items.Add(item);
    }

    public void ShowMenu()
    {
        HideMenu();
        _menu = new GameObject("MenuUI");
        _menu.AddComponent<UIPanel>();

        GameObject mask = new GameObject("Mask");
        mask.AddToParent(_menu.transform);
        mask.AddComponent<UISprite>();
        mask.AddComponent<BoxCollider>();
        UIEventListener.Get(mask).onClick = go => HideMenu();

        for (int i = 0; i < _items.Count; i++)
        {
            Action action = _items[i].Value;
            GameObject item = new GameObject("Item" + i);
            item.AddToParent(_menu.transform);
            item.transform.localPosition = new Vector3(0f, -80f * i, 0f);
            UILabel label = item.AddComponent<UILabel>();
            label.text = _items[i].Key;
            label.depth = 1;
            item.AddComponent<BoxCollider>();
            UIEventListener.Get(item).onClick = go =>
            {
                HideMenu();
                if (action != null)
                    action();
            };
        }
        PopUpManager.GetInstance().AddPopUp(_menu, true);
    }

    private void HideMenu()
    {
        if (_menu == null)
            return;
        PopUpManager.GetInstance().RemovePopUp(_menu);
        UnityEngine.Object.Destroy(_menu);
        _menu = null;
    }

    /// <summary>
    /// Closes the menu and forgets its entries, when the game object holding the game goes away.
    /// </summary>
    public void Unit()
    {
        HideMenu();
        _items.Clear();
    }
}
