/*
 * Declares three settings signals: two carry one int, and ShowSettingSignal carries nothing.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
	public class SettingApplySignal : Signal<int> {}

	public class SharePhotoResultSignal : Signal<int> {}

	//设置界面委托
	public class ShowSettingSignal : Signal {}
}
