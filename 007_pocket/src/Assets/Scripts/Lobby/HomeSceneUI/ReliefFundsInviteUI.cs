/*
 * Empty class in the lobby home-scene UI namespace; it declares no members.
 */
using UnityEngine;

namespace Assets.Scripts.Lobby.HomeSceneUI
{
    public class ReliefFundsInviteUI
    {
    }
}
