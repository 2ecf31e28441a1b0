/*
 * On Start it creates a StartupContext and keeps its GameObject alive across scene loads.
 */
using UnityEngine;
using pocket.orange.com;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace startup.te.se.com
{
    public class StartupRoot : ContextView
    {
        void Start()
        {
            context = new StartupContext(this);
            DontDestroyOnLoad(gameObject);
        }
    }
}
