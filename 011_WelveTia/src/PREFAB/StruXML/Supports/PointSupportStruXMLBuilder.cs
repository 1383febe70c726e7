/*
 * Writes each point support into the fluent StruXML builder. For every support it starts a
 * separate AddSupport chain with the GUID, name, position, the X and Y directions, and the
 * predefined type from EdgeType. An empty sequence writes nothing.
 */
using Domain.Models.Dimension.Support;
using Fluent.StruXML;
using System.Collections.Generic;

namespace PREFAB.StruXML.Supports
{
    public class PointSupportStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;

        public PointSupportStruXMLBuilder(IFluentStruXML fluentStruXML)
        {
            this.fluentStruXML = fluentStruXML;
        }

        public void AddPointSupports(IEnumerable<IPointSupport> supports)
        {
            foreach (var support in supports)
            {
                fluentStruXML
                    .AddSupport()
                    .Support()
                    .PointSupport()
                    .SetGuid(support.Guid)
                    .SetName(support.Name)
                    .Location(support.Position.X, support.Position.Y, support.Position.Z)
                    .XDirection(support.GetXDirection().X, support.GetXDirection().Y, support.GetXDirection().Z)
                    .YDirection(support.GetYDirection().X, support.GetYDirection().Y, support.GetYDirection().Z)
                    .PredefinedType()
                    .SetGuid(support.EdgeType)
                    .Build();
            }
        }
    }
}
