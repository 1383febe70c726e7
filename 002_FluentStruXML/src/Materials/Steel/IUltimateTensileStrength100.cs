/*
 * Steel step that takes ultimate tensile strength 100, followed by the 150 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IUltimateTensileStrength100
    {
        IUltimateTensileStrength150 SetUltimateTensileStrength100(double ultimateTensileStrength);

    }
}
