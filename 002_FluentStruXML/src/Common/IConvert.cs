/*
 * Converts one input value into an output value, with contravariant input and covariant output.
 */
namespace Fluent.StruXML.Common
{
    public interface IConvert<in TInput, out TOutPut>
    {
        TOutPut Convert(TInput input);
    }
}
