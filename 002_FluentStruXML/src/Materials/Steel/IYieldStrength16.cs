/*
 * First yield strength step, after the Accident gammaM5; the 40 value comes next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength16
    {
        IYieldStrength40 SetYieldStrength16(double yieldStrength);

    }
}
