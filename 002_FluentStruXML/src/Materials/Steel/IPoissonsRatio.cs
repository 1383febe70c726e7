/*
 * Steel step that takes nu after Ed1; nu0 is required next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface IPoissonsRatio
    {
        IPoissonsRatio0 SetPoissonsRatio(double nu);

    }
}
