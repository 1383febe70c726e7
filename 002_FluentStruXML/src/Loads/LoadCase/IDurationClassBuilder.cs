/*
 * Last load-case step: a Loadcasedurationtype yields a builder whose Build returns IFluentStruXML.
 */
using Fluent.StruXML.Common;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads.LoadCase
{
    public interface IDurationClassBuilder
    {
        IBuilder<IFluentStruXML>  DurationClass(Loadcasedurationtype durationClass);
    }
}
