/*
 * Steel step that takes yield strength 63, followed by the 80 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IYieldStrength63
    {
        IYieldStrength80 SetYieldStrength63(double yieldStrength);

    }
}
