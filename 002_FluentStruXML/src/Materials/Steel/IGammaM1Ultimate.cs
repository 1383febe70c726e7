/*
 * Steel step that takes the Ultimate gammaM1, followed by its Accident counterpart.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM1Ultimate
    {
        IGammaM1Accident SetGammaM1Ultimate (double gammaM1);

    }
}
