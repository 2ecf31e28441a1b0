using System.Collections.Generic;

/// <summary>
/// The debug console's watch list: variables registered by name (WatchVar) whose current values
/// the console shows. A second variable with the same name replaces the first.
/// </summary>
public static class DebugConsole
{
    private static readonly Dictionary<string, WatchVarBase> _watchVars = new Dictionary<string, WatchVarBase>();

    public static void RegisterWatchVar(WatchVarBase watchVar)
    {
        _watchVars[watchVar.Name] = watchVar;
    }

    public static void UnRegisterWatchVar(string name)
    {
        _watchVars.Remove(name);
    }
}
