/*
 * Contract to scan given namespaces for annotated classes to bind.
 */
namespace strange.extensions.implicitBind.api
{
	public interface IImplicitBinder
	{
		void ScanForAnnotatedClasses(string[] usingNamespaces);
	}
}
