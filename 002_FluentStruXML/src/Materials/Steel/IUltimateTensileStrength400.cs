/*
 * Final steel step: ultimate tensile strength 400 yields a Build call that returns IFluentStruXML.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Materials.Steel
{
    public interface IUltimateTensileStrength400
    {
        IBuilder<IFluentStruXML> SetUltimateTensileStrength400 (double ultimateTensileStrength);

    }
}
