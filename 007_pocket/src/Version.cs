/// <summary>
/// The build's version numbers. Version names have at least 7 characters, the form that
/// GameConfig.CompareVersionStr compares part by part.
/// </summary>
public static class Version
{
    public const string VersionName = "1.0.0.0";
    public const string IFSResVersion = "1.0.0.0";
    public const string Date = "2016-08-01";
    public const string SVN = "0";
    public const int VersionCode = 1;
}
