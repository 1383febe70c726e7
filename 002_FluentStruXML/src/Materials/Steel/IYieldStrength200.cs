/*
 * Steel step that takes yield strength 200, followed by the 250 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength200
    {
        IYieldStrength250 SetYieldStrength200(double yieldStrength);

    }
}
