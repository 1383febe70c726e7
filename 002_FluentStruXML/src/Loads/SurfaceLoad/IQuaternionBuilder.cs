/*
 * Surface-load step that takes a rotation quaternion in w, x, y, z order.
 */
namespace Fluent.StruXML.Loads.SurfaceLoad
{
    public interface IQuaternionBuilder<out TBuilder>
    {
        TBuilder Quaternion(double w, double x, double y, double z);
    }
}
