using UnityEngine;

/// <summary>
/// One row of the in-game daily task list (TreasurePanel): TreasurePanel fills the labels, bar,
/// button and taskID; a click on the claim button asks the server for that task's reward, which
/// comes back through "Event_4029".
/// </summary>
public class TaskItemHander : MonoBehaviour
{
	public UILabel TaskName;
	public UILabel RewardMoney;
	public UILabel TaskProcess;
	public UILabel RewardBtnLabel;
	public UIProgressBar ProgressBar;
	public UIButton RewardBtn;
	public UITexture TaskIcon;
	public string taskID;

	void Start()
	{
		UIEventListener.Get(RewardBtn.gameObject).onClick = OnRewardClick;
	}

	void OnRewardClick(GameObject obj)
	{
		if (string.IsNullOrEmpty(taskID))
		{
			return;
		}
		GameSvrLogic.Instance().PlayerGetReward(taskID);
	}
}
