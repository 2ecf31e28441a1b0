/*
 * Keeps the effect level on a singleton view and announces changes that cross the LOW boundary.
 * Awake stores the instance in the static Instance field. Setting EffectLevel calls ChangeEffect
 * against the old value before storing the new one. That dispatches true on EffectChangeSig when
 * leaving LOW and false when entering it, and nothing for other changes.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace pocket.orange.com

{
    public class EffectManager : View
    {
        public static EffectManager Instance;


        public static Signal<bool> EffectChangeSig = new Signal<bool>();

        

        private EffectLevelEnum effectLevel = EffectLevelEnum.HIGH;


        public EffectLevelEnum EffectLevel
        {
            get
            {
                return this.effectLevel;
            }
            set
            {
                ChangeEffect(value);
                this.effectLevel = value;
            }
        }

        protected override void Awake()
        {
            EffectManager.Instance = this;
        }   

        private void ChangeEffect(EffectLevelEnum value)
        {
            if (value != this.effectLevel)
            {
                if (this.effectLevel == EffectLevelEnum.LOW)
                {
                    EffectChangeSig.Dispatch(true);
                }
                else if (value == EffectLevelEnum.LOW)
                {
                    EffectChangeSig.Dispatch(false);
                }
                
            }
         
        }

        public bool ShowEffect()
        {
            // Reads the static Instance rather than this object, so some EffectManager must have
            // run Awake first.
            return !(EffectManager.Instance.EffectLevel == EffectLevelEnum.LOW);
        }
    }
}
