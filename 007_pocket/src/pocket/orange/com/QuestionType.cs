/*
 * Question categories numbered 1 to 4, with no member at the default value 0.
 */
namespace pocket.orange.com
{
    public enum QuestionType
    {
        LOGIN = 1,
        TOPUP = 2,
        SHOP = 3,
        OTHER = 4,
    }
}
