/*
 * Declares one delegate, OnBuyGoldCallback, which takes a single bool.
 */
using UnityEngine;

namespace com.orange.ixvelin.bgame
{
	public delegate void OnBuyGoldCallback(bool bConfirm);
}
