/*
 * Steel step that takes the Ultimate gammaM5, followed by its Accident counterpart.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IGammaM5Ultimate
    {
        IGammaM5Accident SetGammaM5Ultimate (double gammaM5);

    }
}
