/*
 * Steel step that takes E0 after Ek; E1 is required next.
 */
namespace Fluent.StruXML.Materials.Steel
{
    public interface ISteelElasticity0
    {
        ISteelElasticity1 SetElasticity0(double E0);

    }
}
