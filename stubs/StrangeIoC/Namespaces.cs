// Stands in for StrangeIoC, written from the client's calls: namespaces that client files import
// but take nothing from.
namespace strange.extensions.dispatcher.eventdispatcher.impl
{
}

namespace strange.extensions.implicitBind.impl
{
}
