/*
 * Steel step that takes yield strength 250, followed by the 400 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength250
    {
        IYieldStrength400 SetYieldStrength250(double yieldStrength);

    }
}
