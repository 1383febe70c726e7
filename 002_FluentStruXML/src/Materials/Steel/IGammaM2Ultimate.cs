/*
 * Steel step that takes the Ultimate gammaM2, followed by its Accident counterpart.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM2Ultimate
    {
       IGammaM2Accident SetGammaM2Ultimate (double gammaM2);

    }
}
