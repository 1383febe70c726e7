/*
 * Self-typed cloning contract with separate deep-copy and shallow-copy operations.
 */
namespace Fluent.StruXML.Geometry
{
    public interface ICloneable<out T> where T : ICloneable<T>
    {
        T DeepCopy();

        T ShallowCopy();
    }
}
