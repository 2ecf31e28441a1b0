/*
 * Reacts to each server heartbeat in three ways: it tracks a remote config version, notices a
 * change of server day, and decides when quest info must be fetched again. OnRegister snapshots
 * the TQuestCfg begin times into pending lists and records the server time. When a heartbeat
 * carries a version above the saved IntVersion, that version's XML is downloaded from the CDN, and
 * its resversion and noticepic attributes drive DataReader's restart and notice handling.
 * ChecktaskTimes then moves due entries between the lists. It requests quest info once if a begin
 * time, a daily hour or a Saturday rollover has been reached.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using strange.extensions.mediation.impl;
using com.orange.ixvelin.bgame;
using System;

namespace pocket.orange.com
{
    public class HeartBeatProcessMediator : Mediator
    {
        [Inject]
        public HeartBeatProcessUI View { get; set; }

        /// <summary>
        /// Begin timestamps, as returned by GetUTCFromTimeStr, that were still in the future at
        /// registration.
        /// </summary>
        private List<int> taskHangupTimes = new List<int>();
        /// <summary>
        /// Index-aligned with taskHangupTimes: the quest's BeginHour for daily tasks, or -1 for
        /// other quests. Both lists must be added to and removed from at the same index.
        /// </summary>
        private List<int> taskHangupHours_outDate = new List<int>();
        /// <summary>
        /// Begin hours of daily quests still to be reached. An entry fires once the server time of
        /// day reaches hour*3600 seconds.
        /// </summary>
        private List<int> taskHangupHours = new List<int>();
        /// <summary>
        /// Server time of the previous check. Only its day-of-month is compared, to detect a new
        /// day.
        /// </summary>
        private DateTime lastHeartbeatTime = default(DateTime);

        public override void OnRegister()
        {
            this.View.Init();
            AddHallCallbackSignal();
            GetHangupTimes();
            lastHeartbeatTime = TimeHelper.ServerTime();
        }  
        public override void OnRemove()
        {
            NetworkAdaptorCallBack.heartbeatSignal.RemoveListener(OnHeartbeatSignal);
            taskHangupTimes.Clear();
        }
        private void AddHallCallbackSignal()
        {
            NetworkAdaptorCallBack.heartbeatSignal.AddListener(OnHeartbeatSignal);
        }

        void OnHeartbeatSignal(int result, ulong serverTime, int resVersion)
        {
            int m_intVersion = GameSetting.LoadIntData("IntVersion");
            // With no saved version, the server's value is adopted and saved without a download,
            // so the first heartbeat never fetches a file.
            if (m_intVersion == int.MinValue)
            {
                m_intVersion = resVersion;
            }
            if ( m_intVersion < resVersion)
            {
                m_intVersion = resVersion;
                // The version is saved below before the download completes, so a failed download
                // is not retried unless the version rises again.
                StartCoroutine(LoadFile(m_intVersion));
            }
            GameSetting.SaveIntData("IntVersion", m_intVersion);

            // This must run before ChecktaskTimes, which overwrites lastHeartbeatTime. The
            // broadcast does not require a listener.
            if (lastHeartbeatTime.Day != TimeHelper.ServerTime().Day)
            {
                Messenger.Broadcast("Event24", MessengerMode.DONT_REQUIRE_LISTENER);
            }


            ChecktaskTimes();
		}
        private IEnumerator LoadFile(int intV)
        {
            // For example, version 12 gives CDNAddr + "IntVersions/IntVersion_12.xml".
            string url = GameConfig.CDNAddr + "IntVersions/";
            url += "IntVersion_" + intV.ToString() + ".xml";

            Log.D(ELogTag.Login, "Get inVersion xml  LoadFile url is:{0}", url);

            WWW www = new WWW(url);
            yield return www;
			// An error or an empty body is dropped without parsing; www is disposed in either
			// case.
			if (string.IsNullOrEmpty (www.error) && !string.IsNullOrEmpty (www.text)) {
				AnalyzeVersionFile (www.text);
			} 
            www.Dispose();
        }

        private void AnalyzeVersionFile(string text)
        {
            Log.D(ELogTag.Login, "AnalyzeVersionFile: " + text);

            XmlDocument intVersionXmlDocument = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities.
            intVersionXmlDocument.XmlResolver = null;
            intVersionXmlDocument.LoadXml(text);
            XmlElement intVersionXmlElement = intVersionXmlDocument.DocumentElement;
            string resversion = intVersionXmlElement.GetAttribute("resversion");
            string noticepic = intVersionXmlElement.GetAttribute("noticepic");

            // Only a remote resversion newer than the local one raises showRestartNotice. The
            // notice picture is set and processed even when the versions match.
            if (GameConfig.CompareVersionStr(resversion, GameConfig.LocalResVersion) > 0)
            {
                DataReader.GetInstance().showRestartNotice = true;
            }

            DataReader.GetInstance().noticeToShow = noticepic;
            DataReader.GetInstance().ProcessImportantNotice();

            Log.D(ELogTag.Login, "GETAnalyzeVersionFile: " + resversion + ":" + noticepic);
        }


        //任务 计时
        void ChecktaskTimes()
        {
            bool checktask = false;
            // The loop runs backwards so that RemoveAt does not shift unvisited entries. The same
            // index is removed from taskHangupHours_outDate to keep the pair aligned.
            for (int i = taskHangupTimes.Count - 1; i >= 0; i--)
            {
                if (taskHangupTimes[i] <= TimeHelper.GetNowDateTimeStamp())
                {
                    taskHangupTimes.RemoveAt(i);
                    int hangupHour = taskHangupHours_outDate[i];
                    taskHangupHours_outDate.RemoveAt(i);
                    // A due daily quest does not trigger a fetch directly. Its BeginHour moves to
                    // taskHangupHours, and the loop below can fire it on this same call if that
                    // hour has already passed today.
                    if (hangupHour != -1)
                    {
                        taskHangupHours.Add(hangupHour);
                    }
                    else
                    {
                        checktask = true;
                    }
                }
            }

            for (int i = taskHangupHours.Count - 1; i >= 0; i--)
            {
                // For example, BeginHour 8 fires once the time of day reaches 28800 seconds. The
                // entry is then removed, so it fires only once.
                if (taskHangupHours[i] * 3600 <= (int)TimeHelper.ServerTime().TimeOfDay.TotalSeconds)
                {
                    taskHangupHours.RemoveAt(i);
                    checktask = true;
                }
            }

            // Reads lastHeartbeatTime before it is refreshed below, so the first check on a new
            // day that is a Saturday forces a fetch.
            if (lastHeartbeatTime.Day != TimeHelper.ServerTime().Day)
            {
                if (TimeHelper.ServerTime().DayOfWeek == DayOfWeek.Saturday)
                {
                    checktask = true;
                }
            }
            lastHeartbeatTime = TimeHelper.ServerTime();


            if (checktask)
            {
                // Sends at most one request per heartbeat, however many triggers were hit.
                GameSvrLogic.Instance().PlayerFetchQuestInfoRequest(GameInfo.Instance().Uin);
            }
            
        }
        private void GetHangupTimes()
        {
            PrepareTaskTimes();
        }
        private void PrepareTaskTimes()
        {
            // Called only from OnRegister, so the lists reflect the quest config as it stood then.
            ArrayList arrayList = ConfigManager.GetInstance().GetConfigList<TQuestCfg>();

            if (arrayList == null)
            {
                return;
            }

            List<TQuestCfg> questCfgList = arrayList.Cast<TQuestCfg>().ToList();

            for (int i = 0; i < questCfgList.Count; i++)
            {
                int time = TimeHelper.GetUTCFromTimeStr(questCfgList[i].BeginTime);
                // Future quests are queued by timestamp, and daily ones also keep their BeginHour
                // for the later hour check.
                if (time > TimeHelper.GetNowDateTimeStamp())
                {
                    taskHangupTimes.Add(time);
                    if (IDUtil.GetItemSmallTypeByID(questCfgList[i].ID) == (int)EShowInFaceType.DAYLYTASK)
                    {
                        taskHangupHours_outDate.Add(questCfgList[i].BeginHour);
                    }
                    else
                    {
                        taskHangupHours_outDate.Add(-1);
                    }
                }
                else
                {
                    // An already-started daily quest whose begin hour is still ahead today is
                    // queued by hour. Other started quests are not tracked.
                    if (IDUtil.GetItemSmallTypeByID(questCfgList[i].ID) == (int)EShowInFaceType.DAYLYTASK &&
                        (int)TimeHelper.ServerTime().TimeOfDay.TotalSeconds < 3600 * questCfgList[i].BeginHour)
                    {
                        taskHangupHours.Add(questCfgList[i].BeginHour);
                    }
                }
            } 
        }
    
    }
}
