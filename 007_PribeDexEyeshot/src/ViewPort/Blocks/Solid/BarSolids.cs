/*
 * Turns a beam element into extruded solids grouped by material Guid. Fictitious bars give one
 * solid, made from the fictitious bar's own section properties and stored under a fixed Guid key.
 * Other bars give one solid for each section material: that section's geometry minus the bar's
 * first physical alignment, extruded by the element length and added to that material's list.
 * Every section shape handled also grows the shared maxSize, which GetMaxSize returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Domain.DataTransferObject.Enums;

using PribeDex.Eyeshot.ModelBuilderData;

using Common.Geometry;

using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.SectionMaterial;
using Domain.UnitOfWork;

using IGeometry = Domain.Models.Dimension.GeometryParts.IGeometry;
using Plane = devDept.Geometry.Plane;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using devDept.Eyeshot.Entities;

namespace PribeDex.Eyeshot.ViewPort.Blocks.Solid
{
    public class BarSolids
    {
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Grown in place through MaximumSize with the right-top corner of each shape's bounding
        /// box. It is never reset, so it covers every element passed to this instance.
        /// </summary>
        private readonly Point2D maxSize = new Point2D();

        /// <summary>
        /// The profiles are drawn on the Y-Z plane.
        /// </summary>
        private readonly Plane plane = new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);

        public BarSolids(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        public Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>> Create(BeamGeometry element)
        {
            if (element.ElementType != ElementType.FictitiousBar)
            {
                return CreateOtherBarSolids(element);
            }

            return CreateFictitiousBarSolids(element);
        }

        public Point2D GetMaxSize()
        {
            return maxSize;
        }

        private Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>> CreateFictitiousBarSolids(BeamGeometry element)
        {
            var fictitiousBar = unitOfWork.FictitiousBarRepository.Get(element.ElementMarkGuid);
            var geometric = fictitiousBar.ConvertPropertiesToSection().Geometry;
            maxSize.MaximumSize(geometric.GetBoundingBox2D().GetLocationAt(Common.Enum.BoxRectangle.RightTop));

            return new Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>>
            {
                {
                    new Guid("bbbbbbbb-bbbb-bbbb-bbbb-bbbbbbbbbbbb"),
                    new List<devDept.Eyeshot.Entities.Solid> {GeometrySolid.Create(plane, geometric, element.Length)}
                }
            };
        }

        private Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>> CreateOtherBarSolids(BeamGeometry element)
        {
            var solids = InitializeSolidDictionary(element);

            var barMark = unitOfWork.BarRepository.Get(element.ElementMarkGuid);
            // First throws if the bar has no physical alignment.
            var beamCenterLine = barMark.PhysicalAlignment.First();

            var sectionMaterials = GetSectionMaterials(element.Section);

            foreach (var sectionMaterial in sectionMaterials)
            {
                var geometry = unitOfWork.SectionRepository.Get(sectionMaterial.SectionGuid).Geometry.DeepCopy();
                var invisibleBeamShape = geometry.Subtract(beamCenterLine);
                maxSize.MaximumSize(invisibleBeamShape.GetBoundingBox2D().GetLocationAt(Common.Enum.BoxRectangle.RightTop));
                var barSolid = GeometrySolid.Create(plane, invisibleBeamShape, element.Length);

                // A null solid is skipped, so a material's list can stay empty.
                if (barSolid != null)
                {
                    // This works only if each section material's MaterialGuid is a key from
                    // InitializeSolidDictionary. Otherwise the indexer throws
                    // KeyNotFoundException.
                    solids[sectionMaterial.MaterialGuid].Add(barSolid);
                }
            }

            return solids;
        }

        private Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>> InitializeSolidDictionary(BeamGeometry element)
        {
            // Distinct keeps ToDictionary from throwing on duplicate keys. Every material gets an
            // empty list, so materials without solids still show up in the result.
            return unitOfWork.SectionMaterialRepository.GetAllMaterialsInSection(element.Section)
                                   .Distinct()
                                   .ToDictionary(material => material, _ => new List<devDept.Eyeshot.Entities.Solid>());
        }

        private IEnumerable<ISectionMaterial> GetSectionMaterials(Guid sectionGuid)
        {
            return unitOfWork.SectionMaterialRepository.GetAllSectionMaterialsInSection(sectionGuid)
                             .Distinct()
                             .ToList();
        }
    }
}
