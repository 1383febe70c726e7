/*
 * Last yield strength step; the ultimate tensile strengths follow, starting at 3.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength400
    {
        IUltimateTensileStrength3 SetYieldStrength400(double yieldStrength);

    }
}
