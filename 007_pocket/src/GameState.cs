using pocket.orange.com;

/// <summary>
/// Where the player is in the lobby: the chosen home game and whether its room list is open.
/// </summary>
public class GameState
{
    private static GameState _instance;

    public HOME_GAME_MODE CurGameMode = HOME_GAME_MODE.HOMEMODE_NONE;
    public bool IsSelectRoomView;

    public static GameState GetInstance()
    {
        if (_instance == null)
            _instance = new GameState();
        return _instance;
    }
}
