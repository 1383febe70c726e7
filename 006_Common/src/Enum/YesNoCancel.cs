/*
 * Yes, No and Cancel are numbered 1 to 3, so zero names none.
 */
namespace Common.Enum;

public enum YesNoCancel
{
    Yes = 1,
    No = 2,
    Cancel = 3
}
