using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs work off the main thread and hands its result back to the main thread, where Unity
/// objects may be touched. The first call (made on the main thread) creates the kept "Loom"
/// object whose Update delivers the results.
/// </summary>
public class Loom : MonoBehaviour
{
    private static Loom _current;
    private static readonly Queue<Action> _mainThreadActions = new Queue<Action>();

    private static void EnsureCreated()
    {
        if (_current != null)
            return;
        GameObject go = new GameObject("Loom");
        DontDestroyOnLoad(go);
        _current = go.AddComponent<Loom>();
    }

    public static void ProcessByThireadCallMainThriead(Func<object> work, Action<object> onMainThread)
    {
        EnsureCreated();
        ThreadPool.QueueUserWorkItem(_ =>
        {
            object result = null;
            try
            {
                result = work();
            }
            catch (Exception e)
            {
                Log.E(ELogTag.System, "Loom work failed: {0}", e.Message);
            }
            lock (_mainThreadActions)
            {
                _mainThreadActions.Enqueue(() => onMainThread(result));
            }
        });
    }

    void Update()
    {
        while (true)
        {
            Action action;
            lock (_mainThreadActions)
            {
                if (_mainThreadActions.Count == 0)
                    return;
                action = _mainThreadActions.Dequeue();
            }
            action();
        }
    }

    void OnDestroy()
    {
        if (_current == this)
            _current = null;
    }
}
