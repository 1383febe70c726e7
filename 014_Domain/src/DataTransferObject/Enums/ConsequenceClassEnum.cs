/*
 * Four consequence classes from low to extra high, numbered one to four.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ConsequenceClassEnum
    {
        LowConsequenceClass = 1,

        MediumConsequenceClass = 2,

        HighConsequenceClass = 3,

        ExtraHighConsequenceClass = 4,
    }
}
