/*
 * Keeps a list of player base states looked up by uin, with add, remove and replace-in-place. Each
 * operation scans linearly and acts only on the first matching entry.
 */
using System;
using System.Collections.Generic;
using Pocket;

namespace pocket.orange.com
{
    class PlayerProfileModel : IPlayerProfileModel
    {
        #region IPlayerProfileModel implementation

        private List<CPlayerBaseState> PlayerProfileList = new List<CPlayerBaseState>();

        public CPlayerBaseState GetPlayerProfileByUin(UInt32 uin)
        {
            for (var i = 0; i < PlayerProfileList.Count; i++) 
            {
                if(PlayerProfileList[i].ullUin == uin)
                    return PlayerProfileList[i];
            }
            return null;
        }

        public void AddProfile(CPlayerBaseState profile)
        {
            // Nothing checks for duplicates, so a second profile with the same uin is hidden
            // behind the first in every lookup, removal and update.
            PlayerProfileList.Add (profile);
        }

        public void RemoveProfile(UInt32 uin)
        {
            for (var i = 0; i < PlayerProfileList.Count; i++) 
            {
                if(PlayerProfileList[i].ullUin == uin)
                {
                    PlayerProfileList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces the first entry with the same uin; when none exists, the profile is dropped,
        /// not added.
        /// </summary>
        public void SetProfile(CPlayerBaseState profile)
        {
            for (var i = 0; i < PlayerProfileList.Count; i++) {
                CPlayerBaseState t = PlayerProfileList[i];
                if(t.ullUin == profile.ullUin)
                {
                    PlayerProfileList[i] = profile;
                    return;
                }
            }
        }


        #endregion

    }
}
