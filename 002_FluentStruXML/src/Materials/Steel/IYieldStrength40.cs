/*
 * Steel step that takes yield strength 40, followed by the 63 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength40
    {
        IYieldStrength63 SetYieldStrength40(double yieldStrength);

    }
}
