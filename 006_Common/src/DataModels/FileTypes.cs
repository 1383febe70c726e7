/*
 * The file kinds passed to export calls. Unknown is zero, so it is the default.
 */
namespace Common.DataModels;

public enum FileTypes
{
    Unknown,
    All,
    StruXML,
    PREFAB,
    Language,
    ViewerMode,
    strFEM
}
