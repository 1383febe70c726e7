/*
 * Steel step that takes ultimate tensile strength 150, followed by the 250 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IUltimateTensileStrength150
    {
        IUltimateTensileStrength250 SetUltimateTensileStrength150(double ultimateTensileStrength);

    }
}
