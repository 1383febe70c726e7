/*
 * Steel step that takes yield strength 80, followed by the 100 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength80
    {
        IYieldStrength100 SetYieldStrength80(double yieldStrength);

    }
}
