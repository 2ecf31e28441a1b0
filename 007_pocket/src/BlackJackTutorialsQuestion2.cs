using pocket.orange.com;

/// <summary>
/// The second question, asked as the first; its right answer opens the answer page under number 2,
/// whose button starts the guided game.
/// </summary>
public class BlackJackTutorialsQuestion2 : BlackJackTutorialsQuestion1
{
    protected override TutorialNewStep QuestionStep { get { return TutorialNewStep.TutorialNewStep_14_BlackJack_Question2; } }
    protected override int AnswerNumber { get { return 2; } }
    protected override TutorialNewStep AnswerStep { get { return TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2; } }
}
