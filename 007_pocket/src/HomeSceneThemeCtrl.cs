/*
 * Holds inspector-assigned home scene theme objects and looks up a GameObject by string key in a
 * private dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class HomeSceneThemeCtrl : MonoBehaviour {

	public GameObject ThemeLeftTop;
	public GameObject ThemeLeftRankMenu;
	public GameObject ThemeLeftRankMenuSide;
	public GameObject ThemeClassicMode;
	public GameObject ThemeOtherMode;
	public GameObject ThemeBottomMeun;

	private Dictionary<string, GameObject> _themeGameObjectDic;


	private void Awake(){

	}

	/// <summary>
	/// Returns null when the dictionary is unset or lacks the key, so callers must null-check.
	/// </summary>
	public GameObject GetParentByName(string parent){
		if (_themeGameObjectDic != null && _themeGameObjectDic.ContainsKey(parent)) {
			return _themeGameObjectDic [parent];
		}
		return null;
	}
}
