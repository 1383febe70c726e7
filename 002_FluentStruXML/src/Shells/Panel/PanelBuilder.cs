/*
 * Fills in a single Panel_type record through a fluent chain. Every step writes one field and
 * returns this same builder, typed as a narrower interface so only the next step is offered. A
 * concrete panel goes through type, material, thickness, then the inherited placement, local axes
 * and outer geometry; a timber panel skips the material step. After BuildGeometry the chain
 * continues with alignment, direction, anchor point and the optional properties, and BuildPanel
 * hands control back to the IFluentStruXML given at construction. Internal panels and timber
 * application data branch into their own builders, which write into the same record and then
 * return here.
 */
using Fluent.StruXML;
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry.Builder.Contour;
using Fluent.StruXML.Shells.Geometry;
using Fluent.StruXML.Shells.Panel;
using System;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Shells.Panel {
    /// <summary>
    /// Implements every step interface of the chain itself, so each returned interface is this
    /// object. The step order is enforced only by the declared return types; there are no runtime
    /// checks.
    /// </summary>
    public class PanelBuilder : SurfaceBuilder<IPanelAlignmentBuilder>,
        IPanel,
        IPanelTypeBuilder,
        IFluentInterface,
        IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>>>,
        IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>>,
        IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>,
        ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>,
        ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>,
        IOuterGeometry<IPanelAlignmentBuilder>,
        IHoleBuilder<IPanelAlignmentBuilder>,
        IPanelAlignmentBuilder,
        IAlignmentBuilder<IPanelDirectionBuilder>,
        IPanelDirectionBuilder,
        IPanelAnchorPointBuilder,
        IPanelGapBuilder,
        IPanelOrthotropyBuilder,
        IPanelEccCalcBuilder,
        IPanelEccCrackBuilder,
        IPanelInternalMovingLocalBuilder,
        IPanelExternalMovingLocalBuilder,
        IPanelForcedPlateBuilder,
        IPanelIgnoredDistanceBuilder,
        IPanelIgnoredInStabilityBuilder,
        IPanelBuilder
    {
        private readonly IFluentStruXML fluentStruXML;
        /// <summary>
        /// The record being filled. It is supplied by the caller and mutated in place, and nothing
        /// in this class adds it to a database.
        /// </summary>
        private readonly Panel_type panelType;
        private readonly Database database;

        public PanelBuilder(IFluentStruXML fluentStruXML, Panel_type panelType, Database database)
        {
            this.fluentStruXML = fluentStruXML;
            this.panelType = panelType;
            this.database = database;
        }

        /// <summary>
        /// Stores the GUID as a string in Complex_material. SetPanelTypeTimber clears this field,
        /// so material GUID and timber type are alternatives.
        /// </summary>
        public IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>> SetMaterialGuid(Guid materialGuid)
        {
            panelType.Complex_material = materialGuid.ToString();
            return this;
        }

        public IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>> SetThickness(double thickness)
        {
            panelType.Thickness = thickness;
            return this;
        }

        /// <summary>
        /// Closes the geometry part of the chain. It replaces the panel's Region with the current
        /// contours and its Local_pos with their centre of gravity, so a second call overwrites
        /// both.
        /// </summary>
        public override IPanelAlignmentBuilder BuildGeometry()
        {
            // Runs before GetContours and CenterOfGravity, so both work on the pruned contour
            // list.
            RemoveEmptyContours();

            panelType.Region = new Region_type
            {
                Contour = GetContours()
            };

            var centerOfGravity = CenterOfGravity();
            panelType.Local_pos = new Point_type_3d(centerOfGravity.X, centerOfGravity.Y, centerOfGravity.Z);

            return this;
        }

        /// <summary>
        /// Writes nothing; it only moves the chain on to the Top, Center or Bottom choice.
        /// </summary>
        public IAlignmentBuilder<IPanelDirectionBuilder> SetAlignment()
        {
            return this;
        }

        public IPanelBuilder SetAlignOffset(double offset)
        {
            panelType.Align_offset = offset;
            return this;
        }

        public IPanelAnchorPointBuilder SetDirection(double x, double y, double z)
        {
            panelType.Direction = new Point_type_3d(x, y, z);
            return this;
        }

        public IPanelGapBuilder SetAnchorPoint(double x, double y, double z)
        {
            panelType.Anchor_point = new Point_type_3d(x, y, z);
            return this;
        }

        /// <summary>
        /// Adds an Internal_panel_type carrying the given GUID and returns a builder for its outer
        /// geometry. Internal_panels and its Item list must already be non-null, because they are
        /// not created here.
        /// </summary>
        public IOuterGeometry<IPanelBuilder> AddInternalPanel(Guid guid)
        {
            var internalPanelType = new Internal_panel_type
            {
                Guid = guid.ToString()
            };
            panelType.Internal_panels.Item.Add(internalPanelType);
            // The child builder receives this builder as the place to return to, together with the
            // parent's Placement, LocalX and LocalY as they stand at this call.
            return new InternalPanelBuilder(this, internalPanelType, Placement, LocalX, LocalY);
        }

        /// <summary>
        /// Entry to the concrete path, which continues with SetMaterialGuid.
        /// </summary>
        public IMaterialGuidBuilder<IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>>> SetPanelTypeConcrete()
        {
            panelType.Type = Paneltype.Concrete;
            return this;
        }

        /// <summary>
        /// Entry to the timber path. It skips the material step and clears any Complex_material
        /// left by an earlier SetMaterialGuid.
        /// </summary>
        public IThicknessBuilder<IPlacementBuilder<ILocalXBuilder<ILocalYBuilder<IOuterGeometry<IPanelAlignmentBuilder>>>>> SetPanelTypeTimber()
        {
            panelType.Type = Paneltype.Timber;
            panelType.Complex_material = null;
            return this;
        }

        public IPanelBuilder SetComplexSection(Guid sectionGuid)
        {
            panelType.Complex_section = sectionGuid.ToString();
            return this;
        }

        public IPanelBuilder SetPanelName(string panelName)
        {
            panelType.Panelname = panelName;
            return this;
        }

        public IPanelBuilder SetInSituFabricated(bool inSitu)
        {
            panelType.In_situ_fabricated = inSitu;
            return this;
        }

        /// <summary>
        /// SetGap through SetIgnoredInStability form a fixed sequence. Each returns the interface
        /// of the next setter, and the last one returns IPanelBuilder.
        /// </summary>
        public IPanelOrthotropyBuilder SetGap(double gap)
        {
            panelType.Gap = gap;
            return this;
        }

        public IPanelEccCalcBuilder SetOrthotropy(double orthotropy)
        {
            panelType.Orthotropy = orthotropy;
            return this;
        }

        public IPanelEccCrackBuilder SetEccentricityCalculation(bool eccCalc)
        {
            panelType.Ecc_calc = eccCalc;
            return this;
        }

        public IPanelInternalMovingLocalBuilder SetEccentricityCrack(bool eccCrack)
        {
            panelType.Ecc_crack = eccCrack;
            return this;
        }

        public IPanelExternalMovingLocalBuilder SetInternalMovingLocal(bool movingLocal)
        {
            panelType.Internal_moving_local = movingLocal;
            return this;
        }

        public IPanelForcedPlateBuilder SetExternalMovingLocal(bool movingLocal)
        {
            panelType.External_moving_local = movingLocal;
            return this;
        }

        public IPanelIgnoredDistanceBuilder SetForcedPlate(bool forcedPlate)
        {
            panelType.Forced_plate = forcedPlate;
            return this;
        }

        public IPanelIgnoredInStabilityBuilder SetIgnoredDistance(double distance)
        {
            panelType.Ignored_distance = distance;
            return this;
        }

        public IPanelBuilder SetIgnoredInStability(bool ignored)
        {
            panelType.Ignored_in_stability = ignored;
            return this;
        }

        public IPanelBuilder SetPanelWidth(double width)
        {
            panelType.Panel_width = width;
            return this;
        }

        /// <summary>
        /// Starts a TimberApplicationDataBuilder. That builder attaches a new timber application
        /// data block to this panel at once, replacing any earlier block, and returns here after
        /// SetSystemFactor.
        /// </summary>
        public ITimberApplicationDataPanelTypeBuilder SetTimberApplicationData()
        {
            return new TimberApplicationDataBuilder(this, panelType);
        }

        /// <summary>
        /// Ends the chain by returning the IFluentStruXML given to the constructor. The panel
        /// record has already been filled in place.
        /// </summary>
        public IFluentStruXML BuildPanel()
        {
            return fluentStruXML;
        }

        /// <summary>
        /// Top, Center and Bottom each set the vertical alignment and continue to SetDirection.
        /// </summary>
        public IPanelDirectionBuilder Top()
        {
            panelType.Alignment = Ver_align.Top;
            return this;
        }

        public IPanelDirectionBuilder Center()
        {
            panelType.Alignment = Ver_align.Center;
            return this;
        }

        public IPanelDirectionBuilder Bottom()
        {
            panelType.Alignment = Ver_align.Bottom;
            return this;
        }
    }
}
