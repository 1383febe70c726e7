/*
 * Steel step that takes the Ultimate gammaM0 after G2, followed by its Accident counterpart.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM0Ultimate
    {
       IGammaM0Accident SetGammaM0Ultimate (double gammaM0);

    }
}
