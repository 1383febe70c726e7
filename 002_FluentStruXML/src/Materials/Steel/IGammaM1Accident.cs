/*
 * Steel step that takes the Accident gammaM1, followed by the Ultimate gammaM2.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM1Accident
    {
        IGammaM2Ultimate SetGammaM1Accident (double gammaM1);

    }
}
