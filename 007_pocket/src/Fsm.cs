using System;
using System.Collections.Generic;

/// <summary>
/// A small state machine for the room controllers: each state has enter, update and exit actions.
/// Inserting a state again replaces its actions. Setting a state always leaves the current one and
/// enters the new one, also when it is the same state: the controllers re-enter a state to replay
/// its entry work for each new server notify (e.g. every player's turn in the operation phase).
/// </summary>
public class Fsm<TState>
{
    private class StateActions
    {
        public Action Enter;
        public Action Update;
        public Action Exit;
    }

    private readonly Dictionary<TState, StateActions> _states = new Dictionary<TState, StateActions>();
    private TState _current;
    private StateActions _currentActions;

    public void InsertState(TState state, Action enter, Action update, Action exit)
    {
        _states[state] = new StateActions { Enter = enter, Update = update, Exit = exit };
    }

    /// <summary>
    /// A state that was never inserted becomes current without actions.
    /// </summary>
    public void SetCurrentState(TState state)
    {
        if (_currentActions != null && _currentActions.Exit != null)
        {
            _currentActions.Exit();
        }
        _current = state;
        _states.TryGetValue(state, out _currentActions);
        if (_currentActions != null && _currentActions.Enter != null)
        {
            _currentActions.Enter();
        }
    }

    /// <summary>
    /// The default of TState (the first member of an enum) until a state is set.
    /// </summary>
    public TState GetCurrentState()
    {
        return _current;
    }

    public void Update()
    {
        if (_currentActions != null && _currentActions.Update != null)
        {
            _currentActions.Update();
        }
    }
}
