/*
 * Finds the shells that an element's line support should ignore: every other shell lying on the
 * same plane as the element, checked through IsOnSamePlane with the tolerance argument 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Services.Bars.Anchorage;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class LineSupportExport : ISupportGuidStruXMLExport
    {
        public List<Guid> GetElementGuidsToIgnore(Guid elementGuid, IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            var shellList = shells.ToList();
            var mainWall = shellList.FirstOrDefault(x => x.Element.Guid == elementGuid);
            // An element GUID that is not among the shells yields an empty list.
            if (mainWall == null) return new List<Guid>();
            var plane = mainWall.GetPlane();
            // The element itself is excluded, so the result never contains elementGuid.
            return shellList.Where(x => x.Element.Guid != elementGuid && x.Element.GetPlane().IsOnSamePlane(plane, 5)).Select(x => x.Element.Guid).ToList();
        }
    }
}
