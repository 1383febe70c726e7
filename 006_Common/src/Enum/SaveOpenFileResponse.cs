/*
 * Retry, Save, SaveAs and Close are numbered 0 to 3, so Retry is the default.
 */
namespace Common.Enum;

public enum SaveOpenFileResponse
{
    Retry,
    Save,
    SaveAs,
    Close
}
