using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using pocket.orange.com;

/// <summary>
/// Trend chart of the crazy room (prefab "BJackCrazyTrendView"): one column per round of
/// Model.CardWinsList (the last 10, oldest first), one cell per player area 1-3 showing that
/// round's signed multiple: positive when the area's hand beat the banker, negative when the
/// banker won, 0 for a push. Columns are clones of Grid's child "Item" with labels "Area1".."Area3".
/// </summary>
public class BJackCrazyTrendView : MonoBehaviour
{
    public GameObject Root;
    public GameObject MaskObj;
    public GameObject CloseBtn;
    public UIGrid Grid;

    private BJackCrazyModel _model;
    private GameObject _itemTemplate;
    private readonly List<GameObject> _items = new List<GameObject>();

    public void Init(BJackCrazyModel model)
    {
        _model = model;
        _itemTemplate = Grid.transform.Find("Item").gameObject;
        _itemTemplate.SetActive(false);
        UIEventListener.Get(CloseBtn).onClick = ClosePanel;
        UIEventListener.Get(MaskObj).onClick = ClosePanel;
    }

    public void OpenPanel()
    {
        Refresh();
        transform.localScale = Vector3.one;
        Root.transform.localScale = Vector3.zero;
        Root.transform.DOScale(Vector3.one, 0.3f);
    }

    void ClosePanel(GameObject go)
    {
        GameSound.Instance.Play("ClosePanel1", 1f, false, SoundType.Type_Sound, false, false);
        Root.transform.DOScale(Vector3.zero, 0.3f).OnComplete(() => transform.localScale = Vector3.zero);
    }

    void Refresh()
    {
        foreach (GameObject item in _items)
        {
            Destroy(item);
        }
        _items.Clear();
        if (_model.CardWinsList == null || _model.CardWinsList.wins_list == null)
        {
            return;
        }
        for (int round = 0; round < _model.CardWinsList.wins_list.Count; round++)
        {
            GameObject item = (GameObject)Instantiate(_itemTemplate);
            item.name = "Round" + (round + 1);
            item.transform.parent = Grid.transform;
            item.transform.localScale = Vector3.one;
            item.SetActive(true);
            List<int> wins = _model.CardWinsList.wins_list[round].wins_array;
            for (int area = 0; area < 3; area++)
            {
                int multiple = wins != null && area < wins.Count ? wins[area] : 0;
                item.transform.Find("Area" + (area + 1)).GetComponent<UILabel>().text = multiple > 0 ? "+" + multiple : multiple.ToString();
            }
            _items.Add(item);
        }
        Grid.Reposition();
    }
}
