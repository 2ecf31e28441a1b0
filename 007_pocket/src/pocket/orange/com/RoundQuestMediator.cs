/*
 * StrangeIoC mediator that initializes its injected RoundQuestUI view on registration and does
 * nothing on removal.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using pocket.orange.com;

namespace pocket.orange.com
{
    class RoundQuestMediator : Mediator
    {
        [Inject]
        public RoundQuestUI View
        {
            set;
            get;
        }

        public override void OnRegister()
        {
            View.Init();
        }

        public override void OnRemove()
        {
        }
    }
}
