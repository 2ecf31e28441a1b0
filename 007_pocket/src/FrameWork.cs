/*
 * Declares shared delegate types: generic callbacks of zero to four arguments, plus net-event,
 * state-machine and timer ones, and two enums. The aliases make Object and Random mean the System
 * types, not UnityEngine's.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using Object = System.Object;
using Spine.Unity;
using Random = System.Random;

/// <summary>
/// 回调函数,解决unity脚本绑定麻烦的问题
/// </summary>
public delegate void Callback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T>(T arg1);
public delegate void Callback ();

public delegate void Callback_NetEvent_Handle(sEvent_NetEventData netEventData);

public delegate void FsmFunc ();

/// <summary>
/// Omitting millisecond when invoking through this delegate passes 0.
/// </summary>
public delegate void OnTimerDelegate(int currCount, float millisecond = 0f);

public enum MessengerMode
{
    DONT_REQUIRE_LISTENER = 0,
    REQUIRE_LISTENER = 1,
};

public enum ClientType
{
    E_CLIENT_TYPE_IPHONE = 13,   // IPHONE客户端
    E_CLIENT_TYPE_PC = 32,   // PC浏览器
    E_CLIENT_TYPE_ANDROID = 64,   // ANDROID客户端
    E_CLIENT_TYPE_IPAD = 65,   // iPad客户端
};
