/*
 * A signal with no payload, whose constructor only calls the base constructor.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
	public class InviteFB_signal : Signal
	{
		public InviteFB_signal() : base() {

		}
	}
}
