/*
 * Draws the normal forces of rebar anchorages that lie in the selected plane as point loads where
 * they meet shells. For each load combination type to print, it loads maximum bar results for
 * those anchorages over that type's combinations and registers layer memberships. It then draws
 * each anchorage's minimum and maximum force. The fields loadCombinationTypeName,
 * extremumTypeString, multiLeaderGroup and results are written by the loops and read by the
 * private helpers. Because of that, MembershipLayers, AddForceConnectionPoint and CreateForce
 * depend on CreateRebarAnchorages having set them first.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Language.ElementTypes;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.File;
using WelveTia.Implementations.Domain.Services.LoadCombinations;
using WelveTia.Print.Drawing.Object.Load.Point;

namespace WelveTia.Print.Drawing.Elevation.Maximum.Rebars;

public class PdfCanvasMaximumRebarAnchorageForces
{
    private readonly IPdfBuilder pdfBuilder;
    private readonly IBuildingSelector buildingSelector;
    private readonly IUnitOfWork unitOfWork;
    private readonly LoadCombinationService loadCombinationService;
    private readonly PdfCanvasPointLoad pdfCanvasPointLoad;
    private readonly ElementTypesLanguage elementTypesLanguage;
    /// <summary>
    /// Set per load combination type; it forms part of layer membership names and multi-leader
    /// group names.
    /// </summary>
    private string loadCombinationTypeName = null;
    private string extremumTypeString = null;
    /// <summary>
    /// Replaced for each load combination type with maximum results covering every on-plane
    /// anchorage for all combinations of that type.
    /// </summary>
    private IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> results;
    private readonly Common.Language.Mechanics.MechanicsLanguage mechanicsLanguage = new Common.Language.Mechanics.MechanicsLanguage();
    /// <summary>
    /// Per-extremum group name such as "MultiLeaderReactionsMaximum", passed as the last argument
    /// of each point load.
    /// </summary>
    private string multiLeaderGroup = null;

    public PdfCanvasMaximumRebarAnchorageForces(
        IPdfBuilder pdfBuilder,
        IBuildingSelector buildingSelector,
        IUnitOfWork unitOfWork,
        PdfCanvasPointLoad pdfCanvasPointLoad,
        ElementTypesLanguage elementTypesLanguage,
        LoadCombinationService loadCombinationService
        )
    {
        this.pdfBuilder = pdfBuilder;
        this.buildingSelector = buildingSelector;
        this.unitOfWork = unitOfWork;
        this.pdfCanvasPointLoad = pdfCanvasPointLoad;
        this.elementTypesLanguage = elementTypesLanguage;
        this.loadCombinationService = loadCombinationService;
    }
    public void CreateRebarAnchorages()
    {
        // A null anchorage list ends the method before any layer or drawing work.
        var rebarAnchorages = buildingSelector.Bars().GetRebarAnchorage()?.ToList();
        
        if (rebarAnchorages == null)
            return;
        
        var loadCombinationTypes = loadCombinationService.GetAllLoadCombinationTypesToPrint();

        // Keeps anchorages whose truss lies on the plane the location selector returns; the plane
        // is fetched inside the filter for each anchorage.
        var rebarAnchoragesOnPlane = rebarAnchorages.Where(x => x.Truss.IsOnPlane(buildingSelector.Location.Get.Plane())).ToList();


        var rebarAnchoragesOnPlaneGuidList = rebarAnchoragesOnPlane.Select(x => x.Truss.Element.Guid).ToList();

        // With no anchorage on the plane, no layer memberships are created at all.
        if (!rebarAnchoragesOnPlane.Any())
            return;
        
        foreach (LoadCombinationType loadCombinationType in loadCombinationTypes)
        {
            loadCombinationTypeName = loadCombinationType.ToString();

            var loadCombinationsToPrintByType = loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType);
            
            
            results = unitOfWork.BarResultRepository.GetMaximumResult(rebarAnchoragesOnPlaneGuidList, loadCombinationsToPrintByType.Select(x => x.Guid));
            // Must follow the assignment of loadCombinationTypeName, because the membership names
            // are built from it.
            MembershipLayers();
            foreach (var rebarAnchorage in rebarAnchoragesOnPlane)
            {
                // Anchorages whose start and end connected element guids are equal are skipped.
                if (rebarAnchorage.StartConnectedElementGuid == rebarAnchorage.EndConnectedElementGuid)
                    continue;

                AddForceConnectionPoint(rebarAnchorage);
            }
        }
    }

    private void AddForceConnectionPoint(IAnchorage bar)
    {

        // The ForceX result is taken as the anchorage's normal force. If the element has no
        // results or no ForceX result, nothing is drawn.
        var result = results.GetElement(bar.Truss.Element.Guid)?.GetResult(ForceType.ForceX);

        if (result == null)
            return;


        if (!result.AnyLoad())
            return;

        // Shells are selected again for every anchorage and matched by element guid to the two
        // connected elements.
        var coverMarkSelectAll = buildingSelector.Shells().SelectAll();

        var startConnectedShell = coverMarkSelectAll.FirstOrDefault(x => x.Element.Guid == bar.StartConnectedElementGuid);
        var endConnectedShell = coverMarkSelectAll.FirstOrDefault(x => x.Element.Guid == bar.EndConnectedElementGuid);

        foreach (ExtremumType extremumType in (ExtremumType[])Enum.GetValues(typeof(ExtremumType)))
        { 
            extremumTypeString = extremumType.ToString();

            var normalForce = result.Value(extremumType);

            // Minimum values above zero and maximum values below zero are skipped. For example, a
            // minimum of -12 is drawn as compression and a maximum of 8 as tension. A minimum of 8
            // is dropped. A value of 0 passes both filters and counts as tension, since
            // isCompression needs a negative value.
            if (extremumType is ExtremumType.Minimum && normalForce.Value > 0)
                continue;
            if (extremumType is ExtremumType.Maximum && normalForce.Value < 0)
                continue;

            bool isCompression = normalForce.Value < 0;

            multiLeaderGroup = $"MultiLeaderReactions{ extremumType }";

            // When both ends meet shells, the force is drawn once at the start shell with
            // actionEqualReaction set. Otherwise it goes to whichever end has a shell. With
            // neither, nothing is drawn.
            if (startConnectedShell != null && endConnectedShell != null)
            {
                CreateForce(bar, normalForce, startConnectedShell, isCompression, true);
            }
            else if (startConnectedShell != null)
            {
                CreateForce(bar, normalForce, startConnectedShell, isCompression);
            }
            else if (endConnectedShell != null)
            {
                CreateForce(bar, normalForce, endConnectedShell, isCompression);
            }
        }


    }

    private void CreateForce(IAnchorage anchorage, GuidValue normalForce, IElementDefinition<ICoverMark> shell, bool isCompression, bool actionEqualReaction = false)
    {


        var elementType = elementTypesLanguage.Anchorages;
        // The intersection is computed in the shell's local coordinate system; without one the
        // force is not drawn.
        var pointLoadIntersectionPoint = anchorage.FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(shell);
        if (pointLoadIntersectionPoint == null)
            return;


        PointLoad pointLoad = new()
        {
            LoadType = LoadType.Force,
            Placement = pointLoadIntersectionPoint.TransformLocalToGlobal(shell.Element.Quaternion,
                shell.Element.Placement),
            Value = normalForce.Value,
            Direction = anchorage.Direction(anchorage.StartConnectedElementGuid == shell.Element.Guid)
        };

        // Matches the membership name built in MembershipLayers, for example type name + "Maximum"
        // + anchorages text, so the load lands in the membership created for this type and
        // extremum.
        var multiLeaderGroupName = loadCombinationTypeName + extremumTypeString + elementType;

        // The tension and compression flags are complementary. The label reads "Load combination:
        // " followed by the name of the combination whose guid the extremum value carries.
        pdfCanvasPointLoad.Create(pointLoad, buildingSelector.Bars().GetRebarAnchorageReference(anchorage), multiLeaderGroupName, multiLeaderGroupName +"Values",
            !isCompression,
            isCompression,
            actionEqualReaction,
           mechanicsLanguage.LoadCombination.UppercaseFirst() + ": " + unitOfWork.LoadCombinationRepository.Get(normalForce.Guid).Name, multiLeaderGroup);

    }

    /// <summary>
    /// For every extremum type it adds two memberships: one combining the extremum, load
    /// combination type and anchorages layers, and a "Values" one that adds the ForceValues layer.
    /// </summary>
    private void MembershipLayers()
    {
        
        var elementType = elementTypesLanguage.Anchorages;
        
        foreach (ExtremumType extremumType in (ExtremumType[])Enum.GetValues(typeof(ExtremumType)))
        {
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name($"{loadCombinationTypeName}{extremumType}{elementType}")
                .AllOn().AddLayer(extremumType.ToString()).AddLayer(loadCombinationTypeName).AddLayer(elementType).Build();
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name($"{loadCombinationTypeName}{extremumType}{elementType}Values")
                .AllOn().AddLayer(extremumType.ToString()).AddLayer(loadCombinationTypeName).AddLayer(elementType).AddLayer("ForceValues").Build();
        }


    }



}
