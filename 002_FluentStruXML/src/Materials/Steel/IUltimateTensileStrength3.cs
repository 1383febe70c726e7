/*
 * First ultimate tensile strength step, after yield strength 400; the 40 value comes next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IUltimateTensileStrength3
    {
        IUltimateTensileStrength40 SetUltimateTensileStrength3 (double ultimateTensileStrength);

    }
}
