/*
 * Steel step that takes the Accident gammaM0, followed by the Ultimate gammaM1.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM0Accident
    {
        IGammaM1Ultimate SetGammaM0Accident (double gammaM0);

    }
}
