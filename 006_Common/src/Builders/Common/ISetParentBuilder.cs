/*
 * Builder step that takes a parent and returns a value of that parent type.
 */
namespace Common.Builders.Common
{
    public interface ISetParentBuilder<TParent>
    {
        TParent SetParent(TParent parent);
    }
}
