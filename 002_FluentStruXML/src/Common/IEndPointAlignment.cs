/*
 * Takes three coordinates as an alignment and returns the next stage.
 */
namespace Fluent.StruXML.Common
{
    public interface IEndPointAlignment<out T>
    {
        T Alignment(double x, double y, double z);
    }
}
