/*
 * Steel step that takes the Accident gammaM2, followed by the Ultimate gammaM5.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM2Accident
    {
        IGammaM5Ultimate SetGammaM2Accident (double gammaM2);

    }
}
