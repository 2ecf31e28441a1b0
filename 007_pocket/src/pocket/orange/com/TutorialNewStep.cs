/*
 * Tutorial step identifiers whose numeric values mostly sit one below the number in their names,
 * in four ranges set by explicit values. Steps 1 to 9 run 0 to 8, the first blackjack group 9 to
 * 14, the stuffy brand group 16 to 25, steps 35 to 40 run 34 to 39, and the last group starts at
 * 100.
 */
namespace pocket.orange.com
{

    public enum TutorialNewStep
    {
        TutorialNewStep_1 = 0,
        TutorialNewStep_2,
        TutorialNewStep_3,
        TutorialNewStep_4,
        TutorialNewStep_5,
        TutorialNewStep_6,
        TutorialNewStep_7,
        TutorialNewStep_8,
        TutorialNewStep_9,
        // BlackJack
        TutorialNewStep_10_BlackJack_Welcome,
        TutorialNewStep_11_BlackJack_Introduce_Begin,
        TutorialNewStep_12_BlackJack_Question1,
        TutorialNewStep_13_BlackJack_Answer1,
        TutorialNewStep_14_BlackJack_Question2,
        TutorialNewStep_15_BlackJack_Answer2,
        // StuffyBrand
        TutorialNewStep_17_StuffyBrand_Welcome = 16,
        TutorialNewStep_18_StuffyBrand_Introduce_Begin,
        TutorialNewStep_18_StuffyBrand_Introduce_1,
        TutorialNewStep_18_StuffyBrand_Introduce_2,
        TutorialNewStep_18_StuffyBrand_Introduce_3,
        TutorialNewStep_18_StuffyBrand_Introduce_4,
        TutorialNewStep_19_StuffyBrand_Question1,
        TutorialNewStep_20_StuffyBrand_Answer1,
        TutorialNewStep_21_StuffyBrand_Question2,
        TutorialNewStep_22_StuffyBrand_Answer2,
        /// <summary>
        /// Explicit 34 restarts numbering after 25, so TutorialNewStep_40 ends up as 39.
        /// </summary>
        TutorialNewStep_35 = 34,
        TutorialNewStep_36,
        TutorialNewStep_37,
        TutorialNewStep_38,
        TutorialNewStep_39,
        TutorialNewStep_40,
        // BlackJack
        TutorialNewStep_BlackJack_Introduce1 = 100,
        TutorialNewStep_BlackJack_Introduce2,
        TutorialNewStep_BlackJack_Introduce3,
        TutorialNewStep_AnswerWrong,
        TutorialNewStep_StopAudio,
    }

}
