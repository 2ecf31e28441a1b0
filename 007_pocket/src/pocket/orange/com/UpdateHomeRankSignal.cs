using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
	/// <summary>
	/// 更新大厅排行榜的信号
	/// </summary>
	public class UpdateHomeRankSignal : Signal<ListType, int>
	{
	}
}
