/*
 * Steel step that takes ultimate tensile strength 250, followed by the 400 value.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IUltimateTensileStrength250
    {
        IUltimateTensileStrength400 SetUltimateTensileStrength250 (double ultimateTensileStrength);

    }
}
