using Pocket;

namespace pocket.orange.com
{
    /// <summary>
    /// Profile store keyed by uin, holding CPlayerBaseState entries added through AddProfile or
    /// SetProfile.
    /// </summary>
    public interface IPlayerProfileModel
    {
        /// <summary>
        /// 根据UIN获取玩家资料
        /// </summary>
        /// <returns>The player profile.</returns>
        /// <param name="uin">Uin.</param>
        CPlayerBaseState GetPlayerProfileByUin(uint uin);

        /// <summary>
        /// 添加Profile
        /// </summary>
        /// <param name="profile">Profile.</param>
        void AddProfile(CPlayerBaseState profile);

        void SetProfile(CPlayerBaseState profile);
    }
}
