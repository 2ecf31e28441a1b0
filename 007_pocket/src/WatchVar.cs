/*
 * Debug watch variables. Building any WatchVarBase registers it with DebugConsole under its name,
 * replacing any earlier entry with that name, until UnRegister removes the name. WatchVar<T>
 * stores its value as object and casts it when read. WindowSize and DetailObj are serializable
 * holders for window dimensions and for a target object with a component name.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public abstract class WatchVarBase
{
    public object m_value;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="name">监视变量名称</param>
    /// <param name="val">监视变量的值</param>
    public WatchVarBase(string name, object val)
        : this(name)
    {
        m_value = val;
    }

    public WatchVarBase(string name)
    {
        Name = name;
        // Registration runs before the two-argument constructor assigns m_value, so the entry
        // first holds null.
        Register();
    }

    /// <summary>
    /// 监视的变量名
    /// </summary>
    public string Name
    {
        get;
        private set;
    }

    public void Register()
    {
        DebugConsole.RegisterWatchVar(this);
    }

    public void UnRegister()
    {
        // Removes by name, so it drops whichever variable currently holds that name, even one that
        // replaced this one.
        DebugConsole.UnRegisterWatchVar(Name);
    }

    //Object类型的值
    public object ObjValue
    {
        get { return m_value; }
    }

    public override string ToString()
    {
        return (m_value != null) ? m_value.ToString() : "<null>";
    }
}

public class WatchVar<T> : WatchVarBase
{
    public WatchVar(string name)
        : base(name)
    {
    }

    public WatchVar(string name,T val)
        : base(name, val)
    {
    }

    //强类型的值
    public T Value
    {
        // Unboxing a null m_value to a value-type T throws a NullReferenceException.
        get { return (T)m_value; }
        set { m_value = value; }
    }
}

#region 窗口大小
[Serializable]
public class WindowSize
{
    /// <summary>
    /// Screen size is read when an instance is constructed.
    /// </summary>
    public float m_WindowWidth = Screen.width;
    public float m_WindowHeight = Screen.height;
}
#endregion

#region 详细信息中显示的物体对象
[Serializable]
public class DetailObj
{
    public GameObject m_TargetObject;
    public string m_ComponetName;
}
#endregion
