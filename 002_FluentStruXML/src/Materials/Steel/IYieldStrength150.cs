/*
 * Steel step that takes yield strength 150, followed by the 200 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength150
    {
        IYieldStrength200 SetYieldStrength150(double yieldStrength);

    }
}
