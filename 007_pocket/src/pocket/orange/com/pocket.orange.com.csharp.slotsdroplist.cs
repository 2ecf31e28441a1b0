/*
 * Handles hover highlighting for the bet drop list. Awake gives each label a hover and a click
 * handler. Hovering turns the label's object name into an index into SpriteArray and shows or
 * hides that sprite. PoolNumArray holds five unsigned values and Index a selected position for
 * other code to read.
 */
namespace pocket.orange.com
{
    using UnityEngine;
    using Pocket;
    using System;

    public class SlotsDropListCtrl : MonoBehaviour
    {
        public GameObject ListRoot;
        public UILabel[] LblArray;
        public GameObject[] SpriteArray;

        [HideInInspector]
        public int Index = 0;
        [HideInInspector]
        public uint[] PoolNumArray = new uint[5];

        private void Awake()
        {
            RegisterEvent();
        }

        private void RegisterEvent()
        {
            for (int i = 0; i < LblArray.Length; i++)
            {
                UIEventListener.Get(LblArray[i].gameObject).onHover = OnHover;
                UIEventListener.Get(LblArray[i].gameObject).onClick = OnClick;
            }
        }

        private void OnHover(GameObject obj, bool hover)
        {
            // Label object names must be plain integers within SpriteArray's range: a label named
            // "2" toggles SpriteArray[2], and a non-numeric name makes int.Parse throw
            // FormatException.
            int orderNum = int.Parse(obj.name);
            SpriteArray[orderNum].SetActive(hover);
        }

        private void OnClick(GameObject obj)
        {

        }

    }
}
