/*
 * Re-dispatches the injected platform key and Hashtable, unchanged, on the injected
 * MsgFromOutFrameworkSignal, turning a command invocation into a signal that listeners can
 * observe.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using MiniJSON;


namespace pocket.orange.com
{
    public class SignalFromOutFrameCommand : Command
    {
        [Inject]
        public string Key { get; set; }  //平台回传的值
        [Inject]
        public Hashtable Data { get; set; } //平台回传的数据


        [Inject]
        public MsgFromOutFrameworkSignal MsgFromOutFrameworkSignal { get; set; }

        public override void Execute()
        {
            MsgFromOutFrameworkSignal.Dispatch(Key, Data);
        }
    }
}
