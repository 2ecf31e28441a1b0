// Stands in for StrangeIoC, written from the client's calls: [Inject] and [Inject(name)] on a
// public property ask the injector to fill it; the name may be of any type (string, int, enum). The
// client uses it without a using, so it is global.
using System;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
	public Inject()
	{
	}

	public Inject(object n)
	{
		name = n;
	}

	public object name { get; set; }
}
