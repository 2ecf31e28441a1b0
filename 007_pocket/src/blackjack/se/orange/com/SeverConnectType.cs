/*
 * Holds the integer code zero for the Lotus server connection type.
 */
namespace blackjack.se.orange.com {
    public class SeverConnectType {
        public const int SeverConnectType_Lotus = 0;
    }
}
