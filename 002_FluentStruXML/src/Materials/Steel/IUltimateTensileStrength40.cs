/*
 * Steel step that takes ultimate tensile strength 40, followed by the 100 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IUltimateTensileStrength40
    {
        IUltimateTensileStrength100 SetUltimateTensileStrength40(double ultimateTensileStrength);

    }
}
