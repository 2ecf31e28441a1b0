/// <summary>
/// Measures the player's experience (login time, time away, resources that failed to load) and
/// reports each measure as a Report line of the client log, which LogUploadHelper uploads.
/// </summary>
public class PlayerPerformanceReport
{
    private static PlayerPerformanceReport _instance;
    private static readonly object _lockHelper = new object();

    /// <summary>
    /// Milliseconds from TimeHelper.CurrentTimeMeasured.
    /// </summary>
    public int LoginStartTime { get; set; }
    public int LoginEndTime { get; set; }

    /// <summary>
    /// The device's stored performance score (0 = not measured).
    /// </summary>
    public int PerformanceValue { get; set; }

    public static PlayerPerformanceReport GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new PlayerPerformanceReport();
            }
        }
        return _instance;
    }

    /// <summary>
    /// Reports the login time; the counter wraps at Int32.MaxValue, which TimeHelper's clock
    /// also does.
    /// </summary>
    public void UploadLoginTime()
    {
        int cost = LoginEndTime >= LoginStartTime ? LoginEndTime - LoginStartTime : int.MaxValue - LoginStartTime + LoginEndTime + 1;
        Log.I(ELogTag.Report, "perf login_ms={0} perf_value={1}", cost, PerformanceValue);
    }

    public void UploadDownSwitchTime(float seconds)
    {
        Log.I(ELogTag.Report, "perf background_s={0:F1} perf_value={1}", seconds, PerformanceValue);
    }

    public void UploadLoadAssetBundleErr(string name)
    {
        Log.W(ELogTag.Report, "perf assetbundle_err={0}", name);
    }
}
