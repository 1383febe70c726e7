/*
 * Builds one StruXML truss bar for each bar element whose start section resolves to exactly one
 * material and one section part. Each bar's end locations come from its line segment. Its local Y
 * axis is the up vector of the element's quaternion. Its physical alignment points are transformed
 * into global coordinates with that quaternion. The fluent chain then writes name, guid, geometry,
 * material and section guids, start and end alignment, and compression and tension plastic limits,
 * and Build ends the bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FileManagement;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Bars;
using JetBrains.Annotations;

namespace PREFAB.StruXML.Bars
{
    public class BarStruXMLBuilder
    {
        /// <summary>
        /// Injected collaborators: the repositories are only read, and the fluent builder collects
        /// the bars that AddTrusses creates.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IFluentStruXML fluentStruXML;
        public BarStruXMLBuilder(IUnitOfWork unitOfWork, Fluent.StruXML.IFluentStruXML fluentStruXML)
        {
            this.unitOfWork = unitOfWork;
            this.fluentStruXML = fluentStruXML;
        }

        /// <summary>
        /// Iterates the sequence once. The repository lookups and the fluent writes happen per bar,
        /// so bars skipped by the count checks leave nothing in the output.
        /// </summary>
        public void AddTrusses(IEnumerable<IElementDefinition<IBarMark>> bars)
        {
            foreach (var bar in bars)
            {
                var materialGuids = unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(bar.Mark.StartSection).ToList();

                // Bars whose start section does not have exactly one material or section part are
                // skipped silently.
                if (1 != materialGuids.Count())
                    continue;

                // Checked only after the material count passes, so a bar failing both checks costs
                // one lookup less.
                var sectionPartGuids = unitOfWork.SectionMaterialRepository.GetAllSectionPartsInSection(bar.Mark.StartSection).ToList();

                if (1 != sectionPartGuids.Count())
                    continue;

                // Don't use anchorage lines at this stage
                var startCentupleLine = bar.GetBarLineSegment3D(); 
                // The element's up vector becomes the truss local Y, so rotating the element
                // rotates the exported local axes.
                var localY = bar.Element.Quaternion.GetUpVector();

                // Only the first and last transformed points are used below, as start and end
                // alignment, so the list needs at least one entry. Each plastic limit is the
                // smallest PlasticLimit among entries whose LoadCombinationType is non-zero,
                // applied to all calculations. For example, types 0, 1 and 2 with limits 5, 8 and
                // 6 give 6.
                var alignmentPoints = bar.Mark.PhysicalAlignment.Select(x => x.TransformLocalToGlobal(bar.Element.Quaternion, new Common.Geometry.Point3D())).ToList();

                //Truss
                fluentStruXML.
                    AddBar().
                    SetName(bar.Mark.Name).
                    SetGuid(bar.Element.Guid).
                    
                    Truss().
                    StartLocation(startCentupleLine.Point1.X, startCentupleLine.Point1.Y, startCentupleLine.Point1.Z).
                    EndLocation(startCentupleLine.Point2.X, startCentupleLine.Point2.Y, startCentupleLine.Point2.Z).

                    SetLocalY(localY.X, localY.Y, localY.Z).

                    SetMaterialGuid(materialGuids.First()).
                    SetSectionGuid(sectionPartGuids.First()).
                    
                    PhysicalAlignment().Start().Alignment(alignmentPoints[0].X, alignmentPoints[0].Y, alignmentPoints[0].Z).
                    PhysicalAlignment().End().Alignment(alignmentPoints.Last().X, alignmentPoints.Last().Y, alignmentPoints.Last().Z).

                    CompressionPlasticLimit().SameForAllCalculation(bar.Mark.CompressionLimit.Where(x => x.LoadCombinationType != 0).Min(x=> x.PlasticLimit)).
                    TensionPlasticLimit().SameForAllCalculation(bar.Mark.TensionLimit.Where(x => x.LoadCombinationType != 0).Min(x => x.PlasticLimit))

                    .Build();
            }
        }
    }
}
