/*
 * A generic copy contract that offers both a deep copy and a shallow copy.
 */
namespace Common.FileManagement;

public interface ICloneable<out T>
{
    T DeepCopy();
    T ShallowCopy();
}
