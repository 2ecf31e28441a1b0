/*
 * Builds the small StrangeIoC context for the startup stage. Like Pocket3DContext, it replaces the
 * command binder with SignalCommandBinder, binds StartSignal to StartCommand once, and dispatches
 * StartSignal after base.Start. It maps no models or mediators.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using pocket.orange.com;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.implicitBind.api;
using strange.extensions.implicitBind.impl;

namespace startup.te.se.com
{
	internal class StartupContext : MVCSContext
	{
		public StartupContext(MonoBehaviour view) : base(view)
		{
		}
		
		public StartupContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}
		
		protected override void addCoreComponents()
		{
			base.addCoreComponents ();
			injectionBinder.Unbind<ICommandBinder> ();
			injectionBinder.Bind<ICommandBinder> ().To<SignalCommandBinder> ().ToSingleton ();
		}
		
		override public IContext Start()
		{
			base.Start (); //required for all commands, mediators, etc, to function
			StartSignal starter = injectionBinder.GetInstance<StartSignal>();
			starter.Dispatch ();
			return this;
		}
		
		//In the following function ,you binding a signal with its command.
		protected override void mapBindings()
		{
			base.mapBindings();
			// Once removes the binding after it first fires, so StartCommand runs a single time
			// per context.
			commandBinder.Bind<StartSignal> ().To<StartCommand> ().Once ();
		}
		
	}
}
