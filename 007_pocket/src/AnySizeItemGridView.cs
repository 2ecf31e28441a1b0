/*
 * Places a row of child objects of different widths along local X around the parent's origin, in
 * Start and whenever ResetPosition is called again. itemsWidthList must match itemList index by
 * index, and it must have at least one entry.
 */
using UnityEngine;


public class AnySizeItemGridView : MonoBehaviour {
    //子物体容器
    public GameObject[] itemList;
    //子物体宽度
    public int[] itemsWidthList;
    //间隔长度
    public int cellWidth = 10;
	private int _totalWidth = 0;
	private int _preHalfWidth = 0;
    private int _nowHalfWidth = 0;

    // Use this for initialization
    void Start () {
        ResetPosition();
	}
    
	//更新位置
	public void ResetPosition()
    {
		_totalWidth = 0;
        for (int i = 0; i < itemList.Length; i++)
        {
            GameObject itemGo = itemList[i];
			if(itemGo.activeSelf){
	            _totalWidth += itemsWidthList[i];
			}
        }

        // The first width always sets the starting half width, even if that item is inactive.
        // Example: widths 100 and 60, both active, with cellWidth 10, put the centers at -30 and
        // 60.
        int xPos = -_totalWidth / 2;
        _preHalfWidth = itemsWidthList[0] / 2;
        xPos = xPos - _preHalfWidth;

        for (int i = 0; i < itemList.Length; i++)
        {
			GameObject itemGo = itemList[i];
			if(itemGo.activeSelf){
	            _nowHalfWidth = itemsWidthList[i] / 2;
	            xPos = xPos + _preHalfWidth + _nowHalfWidth;
	            _preHalfWidth = itemsWidthList[i] / 2;
	            itemList[i].transform.localPosition = new Vector3(xPos, 0, 0);
	            xPos += this.cellWidth;
			}
        }
    }
}
