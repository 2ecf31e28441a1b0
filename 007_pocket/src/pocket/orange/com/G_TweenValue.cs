using System;
using UnityEngine;

namespace pocket.orange.com
{
	/// <summary>
	/// Tweens a plain number from 'from' to 'to' and reports each value through BackValue (the
	/// slots prize counter).
	/// </summary>
	public class G_TweenValue : UITweener
	{
		public float from;
		public float to;

		public Action<float> BackValue;

		protected override void OnUpdate(float factor, bool isFinished)
		{
			if (BackValue != null)
			{
				BackValue(from + (to - from) * factor);
			}
		}
	}
}
