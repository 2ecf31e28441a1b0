using strange.extensions.mediation.impl;

/// <summary>
/// The tutorial's reward view as the context mediates it (bound in Pocket3DContext); the reward
/// itself is fetched and shown by BlackJackTutorialsAnswer.
/// </summary>
public class BlackJackTutorialsReward : View
{
}

public class BlackJackTutorialsRewardMediator : Mediator
{
    [Inject]
    public BlackJackTutorialsReward View { get; set; }
}
