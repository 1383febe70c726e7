/*
 * Steel step that takes yield strength 100, followed by the 150 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength100
    {
        IYieldStrength150 SetYieldStrength100(double yieldStrength);

    }
}
