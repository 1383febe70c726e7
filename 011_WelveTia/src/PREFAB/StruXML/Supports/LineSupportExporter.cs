/*
 * Writes one line support into the fluent StruXML builder. It passes the GUID, a name of at most
 * 30 characters, the start and end points, the Y direction, and the predefined support type taken
 * from EdgeType.
 */
using Domain.Models.Dimension.Support;
using Fluent.StruXML;
using System;
using Common.Geometry;

namespace PREFAB.StruXML.Supports
{
    public static class LineSupportExporter
    {
        public static void Export(IFluentStruXML fluentStruXML, ILineSupport lineSupport)
        {
            var compName = lineSupport.Name;
            // Longer names keep only their first 30 characters. For example, a 42-character name
            // is cut to 30. Names of 30 characters or fewer pass unchanged.
            if (compName.Length > 30)
            {
                compName = compName.Substring(0, 30);
            }
            
            var defaultDirection = lineSupport.GetYDirection();
            fluentStruXML
                .AddSupport()
                .Support()
                .LineSupport()
                .SetGuid(lineSupport.Guid)
                .SetName(compName)
                .StartPoint(lineSupport.Start.X, lineSupport.Start.Y, lineSupport.Start.Z)
                .EndPoint(lineSupport.End.X, lineSupport.End.Y, lineSupport.End.Z)
                .YDirection(defaultDirection.X, defaultDirection.Y, defaultDirection.Z)
                .PredefinedType()
                .SetGuid(lineSupport.EdgeType)
                .Build();
        }
    }
}
