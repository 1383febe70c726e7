/*
 * Writes profiled panel elements into StruXML, as concrete or timber panels depending on the
 * material. AddPanels keeps only profiled-plate marks. AddPanel chooses the timber branch when the
 * mark's material resolves to an orthotropic shell material, then adds the outline, alignment,
 * span direction, anchor point and fixed analysis flags. For timber it also adds application data
 * and, once per orthotropic shell guid, a timber panel type entry through AddTimberPanelType. The
 * set of written timber types lives as long as the builder instance and spans every AddPanels call
 * on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Material.Types.OrthotropicShell;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Fluent.StruXML;
using Fluent.StruXML.Shells;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Panel;
using PREFAB.StruXML.Geometry;

namespace PREFAB.StruXML.Shells.Panel
{
    /// <summary>
    /// Maps panel marks onto the StruXML panel builder chain and adds the timber panel types those
    /// panels refer to.
    /// </summary>
    public class PanelStruXMLBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Orthotropic shell guids whose timber panel type has already been written by this
        /// instance.
        /// </summary>
        private readonly HashSet<Guid> exportedTimberPanelTypes = new();

        public PanelStruXMLBuilder(IFluentStruXML fluentStruXML, IUnitOfWork unitOfWork)
        {
            this.fluentStruXML = fluentStruXML;
            this.unitOfWork = unitOfWork;
        }

        public void AddPanels(IEnumerable<IElementDefinition<IPanelMark>> panels)
        {
            // Only panel (profiled plate) marks are exported; other types are skipped.
            foreach (IElementDefinition<IPanelMark> panel in panels.Where(x => x.Mark.Type is ElementType.ProfiledPlate))
            {
                AddPanel(panel);
            }
        }

        private void AddPanel(IElementDefinition<IPanelMark> panel)
        {
            Point3D placement = panel.Element.Placement;
            Point3D localX    = panel.Element.Quaternion.GetLeftVector();
            Point3D localY    = panel.Element.Quaternion.GetUpVector();

            IPanelTypeBuilder panelBuilder = fluentStruXML.AddShell()
                                                          .SetName(panel.Element.Name)
                                                          .SetGuid(panel.Element.Guid)
                                                          .Panel();

            // TryGet is null-propagated, so a missing material gives false and the panel is
            // written as concrete. Only the concrete branch below writes a material guid; timber
            // panels refer to their panel type through application data instead.
            bool isTimber = unitOfWork.MaterialRepository.TryGet(panel.Mark.Material)?.MaterialType == MaterialType.OrthotropicShell;

            // Panel type builder can be changed to timber or concrete
            IOuterGeometry<IPanelAlignmentBuilder> panelTypeBuilder = isTimber
                                                                          ? panelBuilder.SetPanelTypeTimber()
                                                                                        .SetThickness(panel.Mark.Thickness)
                                                                                        .SetPlacement(placement.X, placement.Y, placement.Z)
                                                                                        .SetLocalX(localX.X, localX.Y, localX.Z)
                                                                                        .SetLocalY(localY.X, localY.Y, localY.Z)
                                                                          : panelBuilder.SetPanelTypeConcrete()
                                                                                        .SetMaterialGuid(panel.Mark.Material)
                                                                                        .SetThickness(panel.Mark.Thickness)
                                                                                        .SetPlacement(placement.X, placement.Y, placement.Z)
                                                                                        .SetLocalX(localX.X, localX.Y, localX.Z)
                                                                                        .SetLocalY(localY.X, localY.Y, localY.Z);

            // Only the first physical alignment is used, and First() throws
            // InvalidOperationException if the list is empty.
            IPanelDirectionBuilder directionBuilder = Alignment(GeometryBuilder.AddGeometry<IPanelAlignmentBuilder>(panelTypeBuilder, panel.Mark.Geometry), panel.Mark.PhysicalAlignment.First());

            // Span direction and anchor point are stored in the panel's local plane with z = 0 and
            // are rotated into global space. Only the anchor is translated by the placement,
            // because the direction is a vector. For example, with no rotation, local anchor (1,
            // 0) and placement (5, 2, 0) give (6, 2, 0).
            Point3D direction = new Point3D(panel.Mark.SpanDirection.X, panel.Mark.SpanDirection.Y, 0).Rotate(panel.Element.Quaternion);
            Point3D anchor    = new Point3D(panel.Mark.AnchorPoint.X, panel.Mark.AnchorPoint.Y, 0).Rotate(panel.Element.Quaternion).Add(panel.Element.Placement);

            // The eccentricity, moving-local, forced-plate and stability flags are always written
            // as false, and the ignored distance is always 0.02.
            IPanelBuilder builder = directionBuilder.SetDirection(direction.X, direction.Y, direction.Z)
                                                    .SetAnchorPoint(anchor.X, anchor.Y, anchor.Z)
                                                    .SetGap(panel.Mark.Gap)
                                                    .SetOrthotropy(panel.Mark.Orthotropy)
                                                    .SetEccentricityCalculation(false)
                                                    .SetEccentricityCrack(false)
                                                    .SetInternalMovingLocal(false)
                                                    .SetExternalMovingLocal(false)
                                                    .SetForcedPlate(false)
                                                    .SetIgnoredDistance(0.02)
                                                    .SetIgnoredInStability(false);

            builder.SetInSituFabricated(panel.Mark.InSituFabricated);
            builder.SetPanelWidth(panel.Mark.PanelWidth);

            // A complex section is written only when the mark has a section guid, and a panel name
            // only when it is non-empty.
            if (panel.Mark.SectionGuid.HasValue)
            {
                builder.SetComplexSection(panel.Mark.SectionGuid.Value);
            }

            if (!string.IsNullOrEmpty(panel.Mark.PanelName))
            {
                builder.SetPanelName(panel.Mark.PanelName);
            }

            // If we have a timber panel we need to export the timber parameters and timber panel type to StruXML
            if (isTimber)
            {
                // Fetched again for its MaterialPropertyGuid. It is non-null here, because
                // isTimber could only be true if TryGet returned a material.
                IMaterial material = unitOfWork.MaterialRepository.TryGet(panel.Mark.Material);
                IOrthotropicShell timber = unitOfWork.OrthotropicShellRepository.Get(material.MaterialPropertyGuid);

                // add timber application data
                builder.SetTimberApplicationData()
                       .SetPanelTypeGuid(timber.Guid)
                       .SetGammaMU(timber.gammaMUltimate)
                       .SetGammaMAs(timber.gammaMAccident)
                       .SetKdefU(timber.kDefUltimate)
                       .SetKdefSq(timber.kDefQuasi)
                       .SetKdefSf(timber.kDefFrequent)
                       .SetKdefSc(timber.kDefCharacteristic)
                       .SetServiceClass((byte)timber.ServiceClass)
                       .SetSystemFactor(timber.SystemFactor);

                // add timber panel type
                if (!exportedTimberPanelTypes.Contains(timber.Guid))
                {
                    exportedTimberPanelTypes.Add(timber.Guid);
                    // Uses the name and thickness of the first panel seen with this timber type.
                    // Later panels of the same type add no further entry, whatever their
                    // thickness.
                    AddTimberPanelType(timber.Guid, material.Name, panel.Mark.Thickness);
                }
            }

            // Internal panels
            foreach (IInternalPanel item in panel.Mark.InternalPanels)
            {
                // Each internal panel is started with its own guid and given its outline. The
                // builder returned by AddGeometry replaces the current one, so the next internal
                // panel and BuildPanel chain on it.
                builder = GeometryBuilder.AddGeometry<IPanelBuilder>(builder.AddInternalPanel(item.Guid), item.Geometry);
            }

            builder.BuildPanel();
        }

        /// <summary>
        /// Only the alignment's Y value is used, with a 1e-6 tolerance. For example, Y = 1e-7 gives
        /// Center, Y = -0.5 gives Bottom and Y = 0.3 gives Top.
        /// </summary>
        private static IPanelDirectionBuilder Alignment(IPanelAlignmentBuilder alignmentBuilder, Point2D alignment)
        {
            if (Math.Abs(alignment.Y) < Math.Pow(10, -6))
            {
                return alignmentBuilder.SetAlignment().Center();
            }

            if (alignment.Y < 0)
            {
                return alignmentBuilder.SetAlignment().Bottom();
            }

            return alignmentBuilder.SetAlignment().Top();
        }

        /// <summary>
        /// Reads stiffness, strength and service factor records that are all keyed on the same
        /// orthotropic shell guid. The kdef and kmod values with suffixes 1, 2 and 3 are written in
        /// that order, and the ServiceClass1 and ServiceClass2 calls separate the three groups.
        /// </summary>
        private void AddTimberPanelType(Guid timberPanelTypeGuid, string name, double thickness)
        {
            IOrthotropicShellStiffness      stiffness = unitOfWork.OrthotropicShellStiffnessesRepository.GetOrthotropicShellMaterial(timberPanelTypeGuid);
            IOrthotropicShellStrength       strength  = unitOfWork.OrthotropicShellStrengthsRepository.GetOrthotropicShellMaterial(timberPanelTypeGuid);
            IOrthotropicShellServiceFactors sf        = unitOfWork.OrthotropicShellServiceFactorsRepository.GetOrthotropicShellMaterial(timberPanelTypeGuid);

            fluentStruXML.AddTimberPanelType(timberPanelTypeGuid, name)
                         .SetDescription(name)
                         .SetThickness(thickness)
                         .SetStiffness(stiffness.Em_k0, stiffness.Em_k90, stiffness.Et_k0, stiffness.Et_k90, stiffness.Ec_k0, stiffness.Ec_k90, stiffness.Gr_k0, stiffness.Gr_k90, stiffness.Gv_k, stiffness.rho)
                         .SetStrength(strength.fm_k0, strength.fm_k90, strength.ft_k0, strength.ft_k90, strength.fc_k0, strength.fc_k90, strength.fr_k0, strength.fr_k90, strength.fv_k)
                         .SetKdef(sf.kdef1)
                         .SetKmodPermanent(sf.kmodPermanent1)
                         .SetKmodLongTerm(sf.kmodLongterm1)
                         .SetKmodMediumTerm(sf.kmodMediumterm1)
                         .SetKmodShortTerm(sf.kmodShortterm1)
                         .SetKmodInstantaneous(sf.kmodInstantaneous1)
                         .ServiceClass1()
                         .SetKdef(sf.kdef2)
                         .SetKmodPermanent(sf.kmodPermanent2)
                         .SetKmodLongTerm(sf.kmodLongterm2)
                         .SetKmodMediumTerm(sf.kmodMediumterm2)
                         .SetKmodShortTerm(sf.kmodShortterm2)
                         .SetKmodInstantaneous(sf.kmodInstantaneous2)
                         .ServiceClass2()
                         .SetKdef(sf.kdef3)
                         .SetKmodPermanent(sf.kmodPermanent3)
                         .SetKmodLongTerm(sf.kmodLongterm3)
                         .SetKmodMediumTerm(sf.kmodMediumterm3)
                         .SetKmodShortTerm(sf.kmodShortterm3)
                         .SetKmodInstantaneous(sf.kmodInstantaneous3);
        }
    }
}
