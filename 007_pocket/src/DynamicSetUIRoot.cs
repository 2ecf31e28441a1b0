/*
 * Sets the UIRoot manual height on this object to the base width divided by the screen aspect, but
 * only when the screen is narrower than the base aspect. The longer screen side always counts as
 * the width.
 */
using UnityEngine;

/// <summary> 
/// 根据UIRoot缩放比例设置摄像机OrthogonalSize
/// </summary>
public class DynamicSetUIRoot : MonoBehaviour 
{
	//是否开启功能;
	public bool bEnalbel = false;
	//分辨率设置;
	public float fBaseWidth = 1280;
	public float fBaseHeight = 720;
	
	void Awake()
	{
		AdjustUIRoot();
	}
	
	/// <summary>
	/// 调整UIRoot;高度;
	/// </summary>
	public void AdjustUIRoot()
	{
		int DeviceHeight = Screen.height;
		int DeviceWidth = Screen.width; 
		if(DeviceWidth < DeviceHeight) 
		{
			DeviceWidth = Screen.height;
			DeviceHeight = Screen.width;
		}
		
		if(DeviceHeight == 0)
		{
			DeviceHeight = 1;
		}
		//获取设备宽高比;
		float fDeviceAspect = (float)DeviceWidth / DeviceHeight;//分辨率比例
		
		//基础宽高比;
		float fBaseAspect = fBaseWidth / fBaseHeight; 
		
		if(0 == fDeviceAspect)
		{
			return;
		}
		
		// Example: with a 1280x720 base on a 1024x768 screen the aspect is 1.333, so manualHeight
		// becomes floor(1280/1.333) = 960. Wider screens leave the height unchanged.
		if( fBaseAspect > fDeviceAspect )//基础比例>设备比例 说明屏幕太宽了调整宽的比例
		{
			//原始高度/(4/3)*(16/9);
			//原始宽度/((原始高度/(4/3)*(16/9)))/16*9
			int iManual = Mathf.FloorToInt(fBaseWidth/fDeviceAspect);
			UIRoot uiroot = GetComponent<UIRoot> ();
			uiroot.manualHeight = iManual;
		}
		
		
	}
}
