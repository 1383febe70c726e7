/*
 * Picks the start or end of an element for point alignment settings.
 */
using Fluent.StruXML.Common;

namespace Fluent.StruXML.Bars.FictitiousBar
{
    public interface IPhysicalAlignment<out T>
    {
        IEndPointAlignment<T> Start();

        IEndPointAlignment<T> End();
    }

}
