/*
 * Adds one storey entry per given storey to the fluent StruXML builder. Every storey shares the
 * building bounding box for its plan size and X/Y origin, while each takes its height from its own
 * storey plane.
 */
using Domain.Models.Dimension.Storey;
using Domain.Services.Building;
using Domain.Services.Element;
using Fluent.StruXML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.StruXML.StructureGrid.Storeys {
    public class StoreyStruXMLBuilder {
        private readonly IFluentStruXML fluentStruXML;
        private readonly IBuildingService buildingService;

        public StoreyStruXMLBuilder(IFluentStruXML fluentStruXML, IBuildingService buildingService) {
            this.fluentStruXML = fluentStruXML;
            this.buildingService = buildingService;
        }

        public void AddStoreys(IEnumerable<IStorey> storeys) {
            // The box is read once before the loop, so every storey gets identical size and X/Y
            // origin.
            var boundingBox = buildingService.GetBoundingBox();

            foreach (var storey in storeys) {
                fluentStruXML.
                    AddStorey().
                    SetGuid(storey.Guid).
                    SetName(storey.Name).
                    SetXDimension(Math.Max(boundingBox.Size.X, 1)).
                    SetYDimension(Math.Max(boundingBox.Size.Y, 1)).
                    SetOrigo(boundingBox.MinimumPoint.X, boundingBox.MinimumPoint.Y, storey.GetStoreyPlane().Point.Z).
                    SetDirection(1,0).
                    Build();
            }
        }
    }
}
