/*
 * Binder contract that triggers mediation events on views and binds MonoBehaviour view types.
 */
using strange.framework.api;
using UnityEngine;

namespace strange.extensions.mediation.api
{
	public interface IMediationBinder : IBinder
	{
		void Trigger(MediationEvent evt, IView view);
		
		IMediationBinding BindView<T>() where T : MonoBehaviour;
	}
}
