/*
 * Keeps popups stacked in draw order. Each added popup's panels get depths in their own block of
 * 1000 above 10000, based on how many popups are already listed, and removing one moves every
 * later popup down one block. A single lazily created instance holds the UI root and the ordered
 * popup list. AddPopUp and RemovePopUp must be paired for the blocks to stay contiguous.
 */
using UnityEngine;
using System.Collections;

public class PopUpManager
{
    /// <summary>
    /// Created on the first GetInstance through double-checked locking. The constructor looks up
    /// the UI root at that point, so the root must already exist.
    /// </summary>
    static PopUpManager _instance = null;
    static object _lockHelper = new object();
    GameObject _parentRoot;
    ArrayList _popUpList;

    private PopUpManager()
    {
        _parentRoot = GameObject.Find("UI Root(2D)");
        _popUpList = new ArrayList();
    }

    public static PopUpManager GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new PopUpManager();
            }
        }
        return _instance;
    }
    /// <summary>
    /// Bubble sort by ascending depth, so a popup keeps its own relative panel order when its
    /// panels are renumbered.
    /// </summary>
    private void SortPanelsOnDepth(ref UIPanel[] panelList)
    {
        for (int i = 0; i < panelList.Length - 1; i++)
        {
            for (int j = 0; j < panelList.Length - 1 - i; j++)
            {
                if (panelList[j].depth > panelList[j + 1].depth)
                {
                    UIPanel temp = panelList[j];
                    panelList[j] = panelList[j + 1];
                    panelList[j + 1] = temp;
                }
            }
        }
    }
    public void AddPopUp(GameObject popUp,bool autoParent = true)
    {
        UIPanel[] panelList = popUp.GetComponentsInChildren<UIPanel>();
        SortPanelsOnDepth(ref panelList);
        for (int i = 0; i < panelList.Length; i++)
        {
            // Example: with two popups already listed, three panels get depths 12000, 12100 and
            // 12200, and their render queues start at those depths. A popup with more than 10
            // panels would reach the next popup's block.
            panelList[i].depth = i * 100 + _popUpList.Count * 1000 + 10000;
            panelList[i].renderQueue = UIPanel.RenderQueue.StartAt;
            panelList[i].startingRenderQueue = panelList[i].depth;
        }
        if (autoParent)
        {
            popUp.transform.parent = _parentRoot.transform;

        }
        _popUpList.Add(popUp);
    }
    public void RemovePopUp(GameObject popUp)
    {
        // An unknown popup is ignored. Every popup listed after the removed one drops one block of
        // 1000 in both depth and starting render queue.
        int index = _popUpList.IndexOf(popUp);
        if (index != -1)
        {
            _popUpList.Remove(popUp);
            for (int i = index; i < _popUpList.Count; i++)
            {
                GameObject popUpItem = _popUpList[i] as GameObject;
                if (popUpItem == null)//互踢中用户退出的情况
                {
                    RemovePopUp(popUpItem);
                    i--;
                    continue;
                }
                UIPanel[] panelList = popUpItem.GetComponentsInChildren<UIPanel>();
                for (int j = 0; j < panelList.Length; j++)
                {
                    panelList[j].depth -= 1000;
                    panelList[j].startingRenderQueue = panelList[j].depth;
                }
            }
        }
    }
    /// <summary>
    /// Matches are collected first, so removal does not shift the list during the scan. Matched
    /// popups are returned and are not destroyed.
    /// </summary>
    public System.Collections.Generic.List<GameObject> RemovePopupByName(string name)
    {
        System.Collections.Generic.List< GameObject> goList = new System.Collections.Generic.List<GameObject>();
        int _popUpListLen = _popUpList.Count;
        for (int i = 0; i < _popUpListLen; i++)
        {
            GameObject popUpItem = _popUpList[i] as GameObject;
            if (popUpItem != null && popUpItem.name.Equals(name))
            {
                goList.Add(popUpItem);
            }
        }
        int goListLen = goList.Count;
        for (int i = 0; i < goListLen; i++)
        {
            RemovePopUp(goList[i]);
        }
        return goList;
    }
}
