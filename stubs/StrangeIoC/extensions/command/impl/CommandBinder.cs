// Stands in for StrangeIoC, written from the client's calls: for each firing of a bound trigger a
// new instance of each bound command is made, injected (the trigger's arguments by their declared
// and runtime types first) and executed; a Once binding is dropped first.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.framework.api;
using strange.framework.impl;

namespace strange.extensions.command.impl
{
	public class CommandBinder : Binder, ICommandBinder
	{
		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public new virtual ICommandBinding Bind<T>()
		{
			return (ICommandBinding)Bind(typeof(T));
		}

		protected override IBinding GetRawBinding(object key)
		{
			return new CommandBinding(key);
		}

		public void ReactTo(object trigger, object[] args)
		{
			ReactTo(trigger, args, null);
		}

		/// <param name="argTypes">the declared type of each argument, or null</param>
		protected void ReactTo(object trigger, object[] args, IList<Type> argTypes)
		{
			CommandBinding binding = GetBinding(trigger) as CommandBinding;
			if (binding == null) return;
			if (binding.isOneOff) Unbind(trigger);
			Dictionary<Type, object> given = new Dictionary<Type, object>();
			for (int i = 0; args != null && i < args.Length; i++)
			{
				if (argTypes != null) given[argTypes[i]] = args[i];
				if (args[i] != null && !given.ContainsKey(args[i].GetType())) given[args[i].GetType()] = args[i];
			}
			Injector injector = (Injector)injectionBinder.injector;
			foreach (object commandType in binding.value.values)
			{
				ICommand command = (ICommand)Activator.CreateInstance((Type)commandType);
				injector.Inject(command, given);
				command.Execute();
			}
		}
	}
}
