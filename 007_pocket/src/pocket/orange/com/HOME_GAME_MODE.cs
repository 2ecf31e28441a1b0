/*
 * Home game modes numbered 0 to 5, where 0 is the no-mode default value.
 */
namespace pocket.orange.com
{
    public enum HOME_GAME_MODE
    {
        HOMEMODE_NONE = 0,
        HOMEMODE_LUCK25 = 1,
        HOMEMODE_LUCK28_RELAX = 2,
        HOMEMODE_BLACKJACK = 3,
        HOMEMODE_HUNDREN = 4,
        HOMEMODE_STUFFY_BRAND = 5,
    }
}
