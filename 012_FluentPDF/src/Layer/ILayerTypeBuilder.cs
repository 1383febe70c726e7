/*
 * Starts a layer: name it as a plain layer, define a membership, add a JavaScript layer, or check
 * whether a name exists.
 */
using FluentPDF.Common;
using FluentPDF.Layer.JavaScript;
using FluentPDF.Layer.Membership;

namespace FluentPDF.Layer
{
    public interface ILayerTypeBuilder : INameBuilder<ILayerBuilder> , IFluentInterface
    {
        INameBuilder<ILayerMembershipBuilder> AddLayerMembership();
        IReferenceName AddJavaScriptLayer();
        bool Exists(string layerName);
    }
}
