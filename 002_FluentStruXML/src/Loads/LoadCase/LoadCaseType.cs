/*
 * Load case kinds. Static is explicitly 1 and the rest count upward to Pile at 14, so zero names
 * no member.
 */
namespace Fluent.StruXML.Loads.LoadCase
{
    public enum LoadCaseType
    {
        Static = 1,
        DeadLoad,
        Shrinkage,
        SeisMax,
        SeisSxp,
        SeisSxm,
        SeisSyp,
        SeisSym,
        SoilDeadLoad,
        Prestressing,
        Fire,
        Deviation,
        Notional,
        Pile
    }
}
