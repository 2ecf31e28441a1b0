/*
 * Strange signal that carries a FollowOperType together with a long value.
 */
using Pocket;

namespace pocket.orange.com
{
    public class FriendOperSignal : strange.extensions.signal.impl.Signal<FollowOperType, long>
    {

    }
}
