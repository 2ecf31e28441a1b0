/*
 * A StrangeIoC View subclass whose Init method has an empty body.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.orange.com;

public class BJackCrazyView : View {
	public void Init(){
		
	}
}
