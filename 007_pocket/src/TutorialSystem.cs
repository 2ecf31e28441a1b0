using System.Collections.Generic;

/// <summary>
/// The guided first game: while IsTutorial holds the other seats are robots, whose names and
/// head pictures come from robotDataMap by game index (index 1 is the fallback). The robot with
/// the player's uin + 1 takes slot 0, any other uin slot 1.
/// </summary>
public class TutorialSystem
{
    public class RobotData
    {
        public string Nick;
        public string HeadImage;

        public RobotData(string nick, string headImage)
        {
            Nick = nick;
            HeadImage = headImage;
        }
    }

    private static TutorialSystem _instance;

    public bool IsTutorial;
    public bool IsGuideGame;
    public int CurGameIdx = 1;

    public Dictionary<int, RobotData[]> robotDataMap = new Dictionary<int, RobotData[]>
    {
        { 1, new RobotData[] { new RobotData("Lucky Jack", "RobotHead1"), new RobotData("Queen Anna", "RobotHead2") } },
    };

    public static TutorialSystem GetInstance()
    {
        if (_instance == null)
            _instance = new TutorialSystem();
        return _instance;
    }

    /// <summary>
    /// The robot sitting as uin, or null outside the tutorial and for the player's own uin.
    /// </summary>
    public RobotData GetRobotDatas(uint uin)
    {
        if (!IsTutorial || uin == GameInfo.Instance().Uin)
            return null;
        RobotData[] robots;
        if (!robotDataMap.TryGetValue(CurGameIdx, out robots))
            robots = robotDataMap[1];
        return uin == GameInfo.Instance().Uin + 1 ? robots[0] : robots[1];
    }
}
