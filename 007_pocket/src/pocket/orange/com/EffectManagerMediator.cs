/*
 * Picks the initial effect level when the effect manager view registers, and forwards effect
 * changes to the injected EffectSignal. OnRegister subscribes to EffectManager's static signal,
 * then reads the saved performance value. If that value is 0 it defers EffectLevel to the end of
 * the frame; otherwise it first derives GameInfo's graphic level from the value and the device.
 * EffectLevel prefers a saved EffectLevel setting and otherwise seeds it from that graphic level.
 * OnRemove drops the subscription.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.context.api;

namespace pocket.orange.com
{
    public class EffectManagerMediator : Mediator
    {
        [Inject]
        public EffectManager View { get; set; }

        [Inject]
        public EffectSignal EffectSignal { get; set; }

        public override void OnRegister()
        {
            // Subscribing before EffectLevel runs lets a switch to LOW made during registration
            // reach OnChangeEffectState.
            EffectManager.EffectChangeSig.AddListener(OnChangeEffectState);

            int performancevalue = PlayerPrefs.GetInt("PerformanceValue", 0);

            PlayerPerformanceReport.GetInstance().PerformanceValue = performancevalue;
            Log.D(ELogTag.System, "=====================>PerformanceValue:" + performancevalue);


            // A stored 0, or no stored key, skips initGraphicLevel, so EffectLevel reads whatever
            // GraphicLevel GameInfo already holds.
            if (performancevalue == 0)
            {
                CoroutineManager.Instance.StartCoroutine(performanceTest());
            }else
            {
                initGraphicLevel(performancevalue);
                EffectLevel();
            }
        }
        public override void OnRemove()
        {
            EffectManager.EffectChangeSig.RemoveListener(OnChangeEffectState);
        }

        void OnChangeEffectState(bool enabel)
        {
            EffectSignal.Dispatch(enabel);
        }

        IEnumerator performanceTest()
        {
            yield return new WaitForEndOfFrame();
            EffectLevel();
            yield return null;
        }

        void initGraphicLevel(int performanceValue)
        {
            GameInfo.EGraphicLevelEnum Level = GameInfo.EGraphicLevelEnum.HIGH;
            // Values up to 1200 give LOW, so 1200 is LOW and 1201 starts as HIGH. The device
            // checks below then override this score-based choice.
            if (performanceValue <= 1200)
            {
                Level = GameInfo.EGraphicLevelEnum.LOW;
            }


            string deviceModel = SystemInfo.deviceModel;
            string  deviceName = SystemInfo.graphicsDeviceName;

            if ((deviceName.IndexOf("Immersion.16") != -1
                || deviceName.IndexOf(@"Imagination PowerVR SGX531") != -1
                || deviceName.IndexOf(@"PowerVR SGX 540") != -1))
            {
                Level = GameInfo.EGraphicLevelEnum.LOW;
            }
            else if (deviceModel.IndexOf("Xiaomi") != -1)
            {
                if(deviceModel.IndexOf("Xiaomi MI 3") != -1 
                    || deviceModel.IndexOf("Xiaomi MI 4") != -1
                     || deviceModel.IndexOf("Xiaomi MI 5") != -1)
                {
                    Level = GameInfo.EGraphicLevelEnum.MIDDLE;
                }
                else
                {
                    Level = GameInfo.EGraphicLevelEnum.LOW;
                }
              
            }

            GameInfo.Instance().GraphicLevel = Level;
        }

        void EffectLevel()
        {
            int effectLevelState = GameSetting.LoadIntData("EffectLevel");

            // int.MinValue is treated as "not saved". The graphic level's integer is then saved,
            // so later runs reuse it.
            if (effectLevelState == int.MinValue)
            {
                effectLevelState = (int)GameInfo.Instance().GraphicLevel;

                GameSetting.SaveIntData("EffectLevel", effectLevelState);
            }

            // The integer is cast straight to EffectLevelEnum, so the saved value and GraphicLevel
            // must use EffectLevelEnum's numbering.
            EffectManager.Instance.EffectLevel = (EffectLevelEnum)effectLevelState;
        }
    }
}
