/*
 * Contract for reflection results about a class: its constructor and parameter types,
 * post-construct methods, setters as type and property pairs, setter names and a pre-generated
 * flag. Each item appears twice, once in PascalCase and once in camelCase, with identical types.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.reflector.api
{
	/// <summary>
	/// Represents a class that has been analyzed by the Reflector.
	/// </summary>
	public interface IReflectedClass
	{
		ConstructorInfo Constructor { get; set; }

		Type[] ConstructorParameters { get; set; }

		MethodInfo[] PostConstructors { get; set; }

		KeyValuePair<Type,PropertyInfo>[] Setters{ get; set; }

		object[] SetterNames { get; set; }

		bool PreGenerated { get; set; }

		/// <summary>
		/// These camelCase members are separate interface members from the PascalCase ones above,
		/// so whether a pair shares storage is up to each implementation.
		/// </summary>
		ConstructorInfo constructor { get; set; }

		Type[] constructorParameters { get; set; }

		MethodInfo[] postConstructors { get; set; }

		KeyValuePair<Type,PropertyInfo>[] setters { get; set; }

		object[] setterNames { get; set; }

		bool preGenerated { get; set; }
	}
}
