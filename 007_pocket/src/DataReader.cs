using UnityEngine;
using Pocket;
using pocket.orange.com;

/// <summary>
/// Reaches the models and signals of the game's context (Pocket3DContext on "GlobalObject") from
/// code that is not injected.
/// </summary>
public class DataReader
{
    private static DataReader _instance;
    private static readonly object _lockHelper = new object();

    /// <summary>
    /// Picture named by the server's version file for the next notice.
    /// </summary>
    public string noticeToShow;

    /// <summary>
    /// Set when the server's resources are newer than the client's.
    /// </summary>
    public bool showRestartNotice;

    public static DataReader GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new DataReader();
            }
        }
        return _instance;
    }

    private Pocket3DContext Context
    {
        get
        {
            GameObject global = GameObject.Find("GlobalObject");
            if (global == null)
                return null;
            Pocket3DProjectRoot root = global.GetComponent<Pocket3DProjectRoot>();
            return root == null ? null : root.context as Pocket3DContext;
        }
    }

    public T GetSignal<T>()
    {
        Pocket3DContext context = Context;
        if (context == null)
            return default(T);
        return context.injectionBinder.GetInstance<T>();
    }

    public BJackModel GetBJackModel()
    {
        return GetSignal<IBJackModel>() as BJackModel;
    }

    public PlayerModel GetPlayerModel()
    {
        return GetSignal<IPlayerModel>() as PlayerModel;
    }

    public CPocketPlayerInfo GetPocketPlayerInfo()
    {
        PlayerModel model = GetPlayerModel();
        return model == null ? null : model.PlayerPocketInfo;
    }

    /// <summary>
    /// A player below GameConfig.BankruptcyMoney is broke: the relief window opens and true is
    /// returned, so the caller stops entering a room.
    /// </summary>
    public bool ApplyBroken()
    {
        CPocketPlayerInfo info = GetPocketPlayerInfo();
        if (info == null || info.llCoin64 >= GameConfig.BankruptcyMoney)
            return false;
        GetSignal<GoldBrokenViewSignal>().Dispatch("CMD_SHOW_VIEW", 0, null);
        return true;
    }

    /// <summary>
    /// Asks once for a restart when newer resources were announced.
    /// </summary>
    public void ProcessImportantNotice()
    {
        if (!showRestartNotice)
            return;
        showRestartNotice = false;
        MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00104_RestartNotice"), () => { Application.Quit(); });
    }
}
