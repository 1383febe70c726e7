/*
 * Generic fluent steps for setting two operands; each takes a TInput and returns TOut, the next
 * stage.
 */
using Domain.Services.Geometry;

namespace Domain.Services.FluentIntersectionBuilder
{
    public interface IFirstObject<in TInput, out TOut>
    {
        TOut SetFirstObject(TInput @object);
    }

    public interface ISecondObject<in TInput, out TOut>
    {
        TOut SetSecondObject(TInput @object);
    }
}
