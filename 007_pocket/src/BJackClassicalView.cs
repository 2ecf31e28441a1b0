/*
 * Empty strange mediation View for the classic table; its Init does nothing.
 */
using UnityEngine;

using pocket.orange.com;
using strange.extensions.mediation.impl;
using com.orange.ixvelin.bgame;

public class BJackClassicalView : View
{
	public BJackClassicalView()
		: base()
	{
	}

	public void Init()
	{
		
	}
}
