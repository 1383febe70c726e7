/*
 * Load-case step that chooses a LoadCaseType; the duration class is required afterwards.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCase
{
    public interface ILoadCaseTypeBuilder : IFluentInterface
    {
        IDurationClassBuilder SetLoadCaseType(LoadCaseType type);
    }
}
