/*
 * Turns repository data into a ModelBuilderData snapshot for the Eyeshot model builder: storeys
 * become floors, materials get display colors, grid lines become 2D segments, shell covers become
 * wall and plate geometry, and bar elements become beam geometry. LoadModel fills the shared
 * Result field first, and the slab and bar steps then append into it. RefreshElements rebuilds
 * only the given elements through a second instance whose Result is a fresh snapshot, removes the
 * viewport blocks and entities those elements produced, and adds newly generated ones. Cover
 * subtraction errors collect in one dialog, which is shown after the slab step.
 */
using Common.Extensions;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter;
using Domain.DataTransferObject.Enums;
using Domain.Language.EyeshotPage;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PribeDex.Eyeshot.ModelBuilderData;
using PribeDex.Eyeshot.ViewPort;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace PribeDex.Eyeshot.Helpers;

/// <summary>
/// Builds the <see cref="ModelBuilderData"/> snapshot (floors, materials, grid lines
/// and wall/beam geometry) consumed by the Eyeshot model builder.
/// </summary>
public class ModelBuilderLoadModel
{
    /// <summary>
    /// These services are internal so that RefreshElements can pass them to a second instance.
    /// Result is internal for the same reason, which lets that instance write into a snapshot owned
    /// by the caller.
    /// </summary>
    internal readonly IElementJoinedMarkService ElementJoinedMarkService;
    internal readonly IUnitOfWork UnitOfWork;
    internal readonly ISlabGeometryConverterService SlabGeometryConverterService;
    internal readonly ICoverSubtractionService CoverSubtractionService;
    /// <summary>
    /// The slab and bar creation methods append to this target. It stays null until LoadModel runs
    /// or an object initializer sets it, so those methods must not run before then.
    /// </summary>
    internal ModelBuilderData.ModelBuilderData Result = null!;

    private readonly CreateWallAndPlatesHelper createWallAndPlatesHelper = new();
    private readonly CreateBeamHelper createBeamHelper = new();

    private readonly EyeshotPageLanguage eyeshotPageLanguage = new();

    /// <summary>
    /// Collects one line per failed cover subtraction on this instance; CreateSlabsFast shows the
    /// dialog whenever its text is non-empty.
    /// </summary>
    private readonly MessageBoxDialogViewModel errorDialogViewModel = new() { Title = "Error" };

    private static readonly Color ConcreteColor = Color.FromRgb(154, 154, 154);
    private static readonly Color SteelColor = Color.FromRgb(76, 89, 111);
    private static readonly Color TimberColor = Color.FromRgb(223, 187, 59);
    private static readonly Color CrossLaminatedTimberColor = Color.FromRgb(252, 232, 215);
    private static readonly Color DefaultColor = Color.FromRgb(215, 215, 211);
    /// <summary>
    /// Factor applied to storey heights and grid line points; for example, a height of 3.2 becomes
    /// 3200.
    /// </summary>
    private const double MilliScale = 1000d;
    /// <summary>
    /// Tolerance on the Z component of a cover's forward vector when deciding whether the cover
    /// counts as vertical.
    /// </summary>
    private const double Eps = 1e-6;
    /// <summary>
    /// Covers whose thickness is at or below this value are skipped during subtraction.
    /// </summary>
    private const double MinCoverThickness = 0.001001;

    public ModelBuilderLoadModel(
        IElementJoinedMarkService elementJoinedMarkService,
        IUnitOfWork unitOfWork,
        ISlabGeometryConverterService slabGeometryConverterService,
        ICoverSubtractionService coverSubtractionService)
    {
        ElementJoinedMarkService = elementJoinedMarkService;
        UnitOfWork = unitOfWork;
        SlabGeometryConverterService = slabGeometryConverterService;
        CoverSubtractionService = coverSubtractionService;
    }

    /// <summary>
    /// Floors, materials and grid lines are loaded first so that Result exists before
    /// CreateSlabsFast and CreateBarsFast append walls and beams to it; FixNames runs last, after
    /// every geometry has been added.
    /// </summary>
    public ModelBuilderData.ModelBuilderData LoadModel()
    {
        Result = new ModelBuilderData.ModelBuilderData
        {
            Floors = LoadStoreysFast(),
            Materials = LoadMaterialsFast(),
            GridLines = LoadGridLinesFast()
        };

        // The order of these guids sets the order in which CreateBarsFast emits beams.
        List<Guid> allElementGuids = UnitOfWork.ElementRepository.GetAllGuids().ToList();
        List<IElementDefinition<ICoverMark>> shellElements = ElementJoinedMarkService.GetShellElements().ToList();

        CreateSlabsFast(shellElements);
        CreateBarsFast(allElementGuids);

        Result.FixNames();
        return Result;
    }

    /// <summary>
    /// Does nothing on an empty viewport. Otherwise it builds geometry for the given guids only:
    /// shell covers among them become walls and plates, and fictitious bars become beams, while
    /// physical bars are not rebuilt here.
    /// </summary>
    internal void RefreshElements(PrefabViewport prefabViewport, List<Guid> elementGuids)
    {
        if (!prefabViewport.AllEntities.Any())
            return;

        // refreshData is the same object the sibling instance writes to as Result, so after the
        // create calls it holds only the refreshed geometry plus the material table; floors and
        // grid lines stay unset.
        ModelBuilderData.ModelBuilderData refreshData = new ModelBuilderData.ModelBuilderData { Materials = LoadMaterialsFast() };
        ModelBuilderLoadModel modelBuilderLoadModel = new(ElementJoinedMarkService, UnitOfWork, SlabGeometryConverterService, CoverSubtractionService)
        {
            Result = refreshData
        };

        modelBuilderLoadModel.CreateSlabsFast(
            ElementJoinedMarkService.GetShellElements(elementGuids).ToList());
        modelBuilderLoadModel.CreateFictitiousBarsFast(elementGuids);

        // Maps each block name to its impact entity; if two entities share a name, the later one
        // wins.
        Dictionary<string, object> impactEntities = new Dictionary<string, object>(StringComparer.Ordinal);
        foreach (PrefabBlockReference impactEntity in prefabViewport.ImpactEntities)
            impactEntities[impactEntity.BlockName] = impactEntity;

        // Name prefixes choose which blocks to remove, by substring match, while the collected
        // impact entities choose which viewport entities to remove, by reference identity on
        // EntityData.
        HashSet<string> dependentElementNames = new HashSet<string>(StringComparer.Ordinal);
        HashSet<object> dependentEntityData = new HashSet<object>(ReferenceEqualityComparer.Instance);

        foreach (ElementGeometry elementGeometry in modelBuilderLoadModel.Result.GetAllGeometries())
        {
            // For example, mark "W12_3" yields prefix "W12_", which later matches any block name
            // containing "W12_".
            string elementNamePrefix = GetElementNamePrefix(elementGeometry.ElementMark);
            dependentElementNames.Add(elementNamePrefix);

            if (impactEntities.TryGetValue(elementGeometry.ElementMark, out object? impactEntity))
                dependentEntityData.Add(impactEntity);
        }

        if (dependentElementNames.Count > 0 && prefabViewport.Blocks.Count > 0)
        {
            string[] dependentNames = new string[dependentElementNames.Count];
            dependentElementNames.CopyTo(dependentNames);

            // Walks backwards so that RemoveAt never shifts an index not yet visited.
            for (int index = prefabViewport.Blocks.Count - 1; index >= 0; index--)
            {
                string? blockName = prefabViewport.Blocks[index].Name;
                bool shouldRemove = false;

                foreach (string dependentName in dependentNames)
                {
                    if (!string.IsNullOrEmpty(blockName) && blockName.IndexOf(dependentName, StringComparison.Ordinal) >= 0)
                    {
                        shouldRemove = true;
                        break;
                    }
                }

                if (shouldRemove)
                    prefabViewport.Blocks.RemoveAt(index);
            }
        }

        if (dependentEntityData.Count > 0 && prefabViewport.Entities.Count > 0)
        {
            // Uses the same backward walk as the block loop; entities whose EntityData is null are
            // kept.
            for (int index = prefabViewport.Entities.Count - 1; index >= 0; index--)
            {
                object? entityData = prefabViewport.Entities[index]?.EntityData;
                if (entityData != null && dependentEntityData.Contains(entityData))
                    prefabViewport.Entities.RemoveAt(index);
            }
        }

        // Generates blocks, block references and tags from refreshData alone, passing a callback
        // that always returns false and null as the last argument.
        ModelBuilder modelBuilder = new(UnitOfWork, refreshData, () => false, null);
        ModelBuilderResult result = modelBuilder.GenerateModelParallel();

        // New output is added only after the stale blocks and entities are removed, and Invalidate
        // then redraws the viewport.
        foreach (Block block in result.Blocks)
        {
            prefabViewport.Blocks.Add(block);
        }

        prefabViewport.AddImpactEntity(result.BlockReferences);
        prefabViewport.AddTextTags(result.Tags);
        prefabViewport.Invalidate();
    }

    /// <summary>
    /// Creates one floor per repository storey, in repository order, named after the storey, with
    /// an elevation equal to the height times 1000.
    /// </summary>
    private List<Floor> LoadStoreysFast()
    {
        List<Floor> storeys = new List<Floor>();
        foreach (IStorey storey in UnitOfWork.StoreyRepository.GetAll())
        {
            storeys.Add(new Floor
            {
                FloorId = storey.Name,
                FloorElevation = storey.Height * MilliScale
            });
        }
        return storeys;
    }

    /// <summary>
    /// Keyed by material name with ordinal comparison; when several materials share a name, only
    /// the first is kept. The "Cover" and "FictitiousColor" entries are written last through the
    /// indexer, so they replace any repository material of the same name. Their keys are the ones
    /// MaterialStringColor returns for covers and fictitious elements.
    /// </summary>
    private Dictionary<string, MaterialViewPort> LoadMaterialsFast()
    {
        Dictionary<string, MaterialViewPort> materials = new Dictionary<string, MaterialViewPort>(StringComparer.Ordinal);
        foreach (IMaterial material in UnitOfWork.MaterialRepository.GetAll())
        {
            if (materials.ContainsKey(material.Name))
                continue;

            Color materialColor = MaterialRgb(material.MaterialType);
            materials.Add(material.Name, new MaterialViewPort
            {
                Guid = material.Guid,
                Name = material.Name,
                R = materialColor.R,
                G = materialColor.G,
                B = materialColor.B
            });
        }

        materials["Cover"] = new MaterialViewPort
        {
            Guid = new Guid("aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaaa"),
            Name = "Cover",
            A = 100,
            R = 0,
            G = 55,
            B = 97
        };

        materials["FictitiousColor"] = new MaterialViewPort
        {
            Guid = new Guid("bbbbbbbb-bbbb-bbbb-bbbb-bbbbbbbbbbbb"),
            Name = "FictitiousColor",
            A = 255,
            R = 237,
            G = 125,
            B = 49
        };

        return materials;
    }

    /// <summary>
    /// All four steel types share one color; any type not listed here falls through to
    /// DefaultColor.
    /// </summary>
    private static Color MaterialRgb(MaterialType type)
    {
        switch (type)
        {
            case MaterialType.Concrete:
                return ConcreteColor;

            case MaterialType.Steel:
            case MaterialType.SteelRolled:
            case MaterialType.SteelColdWorked:
            case MaterialType.SteelWelded:
                return SteelColor;

            case MaterialType.Timber:
                return TimberColor;

            case MaterialType.CrossLaminatedTimber:
                return CrossLaminatedTimberColor;

            default:
                return DefaultColor;
        }
    }

    /// <summary>
    /// Each segment is lengthened at its start by one unit along the line's direction before
    /// scaling. For example, start (0,0), end (5,0) and direction (1,0) give a start of (-1,0),
    /// then (-1000,0), and an end of (5000,0).
    /// </summary>
    private List<ModelGridLine> LoadGridLinesFast()
    {
        List<ModelGridLine> gridLines = new List<ModelGridLine>();
        foreach (IGridLine gridLine in UnitOfWork.GridLineRepository.GetAll())
        {
            Point3D directionPoint = gridLine.GetDirection().ConvertToUnitVector();

            Point2D startPoint = gridLine.StartPoint.DeepCopy()
                .Subtract(directionPoint)
                .Scale(MilliScale);
            Point2D endPoint = gridLine.EndPoint.DeepCopy().Scale(MilliScale);

            ModelGridLine modelGridLine = new ModelGridLine
            {
                Name = gridLine.GetGridLineName(),
                LineSegment = LineSegment2D.NewLineSegment().Point1(startPoint).Point2(endPoint)
            };

            gridLines.Add(modelGridLine);
        }
        return gridLines;
    }

    /// <summary>
    /// Indexes physical and fictitious bars by element guid, with later duplicates overwriting
    /// earlier ones, then walks allElementGuids so that beams come out in that order. A guid found
    /// among physical bars uses its mark's start section and is never checked against fictitious
    /// bars. A fictitious bar passes Guid.Empty as its section, and guids in neither map are
    /// skipped.
    /// </summary>
    private void CreateBarsFast(IReadOnlyList<Guid> allElementGuids)
    {
        IEnumerable<IElementDefinition<IBarMark>> barElements = ElementJoinedMarkService.GetPhysicalBarElements();
        IEnumerable<IElementDefinition<IFictitiousBarMark>> fictitiousBarElements = ElementJoinedMarkService.GetFictitiousBarElements();

        Dictionary<Guid, IElementDefinition<IBarMark>> barElementsByGuid = new Dictionary<Guid, IElementDefinition<IBarMark>>(1024);
        foreach (IElementDefinition<IBarMark> barElement in barElements)
            barElementsByGuid[barElement.Element.Guid] = barElement;

        Dictionary<Guid, IElementDefinition<IFictitiousBarMark>> fictitiousElementsByGuid = new Dictionary<Guid, IElementDefinition<IFictitiousBarMark>>(1024);
        foreach (IElementDefinition<IFictitiousBarMark> fictitiousElement in fictitiousBarElements)
            fictitiousElementsByGuid[fictitiousElement.Element.Guid] = fictitiousElement;

        for (int index = 0; index < allElementGuids.Count; index++)
        {
            Guid elementGuid = allElementGuids[index];

            if (barElementsByGuid.TryGetValue(elementGuid, out IElementDefinition<IBarMark>? barElement))
            {
                BeamGeometry geometry = createBeamHelper.CreateNewSectionGeometry(barElement.Mark.StartSection, barElement);
                Result.Beams.Add(geometry);
            }
            else if (fictitiousElementsByGuid.TryGetValue(elementGuid, out IElementDefinition<IFictitiousBarMark>? fictitiousElement))
            {
                BeamGeometry geometry = createBeamHelper.CreateNewSectionGeometry(Guid.Empty, fictitiousElement);
                Result.Beams.Add(geometry);
            }
        }
    }

    /// <summary>
    /// Works like the fictitious branch of CreateBarsFast but follows the given guids:
    /// non-fictitious guids are skipped, and a guid listed twice adds two beams.
    /// </summary>
    private void CreateFictitiousBarsFast(IEnumerable<Guid> barGuids)
    {
        IEnumerable<IElementDefinition<IFictitiousBarMark>> fictitiousBarElements = ElementJoinedMarkService.GetFictitiousBarElements();

        Dictionary<Guid, IElementDefinition<IFictitiousBarMark>> fictitiousElementsByGuid = new Dictionary<Guid, IElementDefinition<IFictitiousBarMark>>(1024);
        foreach (IElementDefinition<IFictitiousBarMark> fictitiousElement in fictitiousBarElements)
            fictitiousElementsByGuid[fictitiousElement.Element.Guid] = fictitiousElement;

        foreach (Guid fictitiousBarGuid in barGuids)
        {
            if (!fictitiousElementsByGuid.TryGetValue(fictitiousBarGuid, out IElementDefinition<IFictitiousBarMark>? fictitiousBar))
                continue;

            BeamGeometry geometry = createBeamHelper.CreateNewSectionGeometry(Guid.Empty, fictitiousBar);
            Result.Beams.Add(geometry);
        }
    }

    /// <summary>
    /// Splits covers into vertical slabs and horizontal plates (vertical-first),
    /// subtracts covers from their host vertical slabs and
    /// creates the wall/plate geometry.
    /// </summary>
    private void CreateSlabsFast(IReadOnlyCollection<IElementDefinition<ICoverMark>> slabs)
    {
        // The capacity guesses split the input evenly with a floor of 4; for example, 10 covers
        // reserve 5 slots per list.
        List<IElementDefinition<ISlabMark>> verticalSlabs =
            new List<IElementDefinition<ISlabMark>>(Math.Max(4, slabs.Count / 2));
        List<IElementDefinition<ICoverMark>> plates =
            new List<IElementDefinition<ICoverMark>>(Math.Max(4, slabs.Count / 2));

        foreach (IElementDefinition<ICoverMark> cover in slabs)
        {
            // Only vertical slabs go through cover subtraction, while plates are built as they
            // are. Both end up in Result.Walls, with all walls before all plates.
            if (IsVerticalSlabFast(cover))
                verticalSlabs.Add(cover.CastElementDefinition<ISlabMark>());
            else
                plates.Add(cover);
        }

        foreach (IElementDefinition<ISlabMark> subtractedVerticalSlab in SubtractCoversFromElementFast(verticalSlabs))
        {
            ShellGeometry wall = createWallAndPlatesHelper.CreateNewElementGeometry(subtractedVerticalSlab,
                MaterialStringColor(subtractedVerticalSlab));
            Result.Walls.Add(wall);
        }

        foreach (IElementDefinition<ICoverMark> plate in plates)
        {
            ShellGeometry plateGeometry = createWallAndPlatesHelper.CreateNewElementGeometry(plate,
                MaterialStringColor(plate));
            Result.Walls.Add(plateGeometry);
        }

        if (errorDialogViewModel.MessageStringBuilder.Text.Length > 0)
            IoC.UI.ShowMessage(errorDialogViewModel);
    }

    /// <summary>
    /// A cover counts as vertical only when its forward vector has no Z component beyond Eps and
    /// its mark type is Wall; for example, a forward Z of 0.5 returns false before the type is
    /// checked.
    /// </summary>
    private bool IsVerticalSlabFast(IElementDefinition<ICoverMark> coverMark)
    {
        if (Math.Abs(coverMark.Element.Quaternion.GetForwardVector().Z) > Eps)
            return false;

        switch (coverMark.Mark.Type)
        {
            case ElementType.Wall:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the input list unchanged when the cover thickness setting is off. Otherwise each
    /// wall is replaced by its DeepCopy result, and every qualifying intersecting cover is
    /// subtracted from it in turn, so later covers cut the already reduced shape. Each wall appears
    /// once in the result, in input order, whether or not any cover applied.
    /// </summary>
    private IEnumerable<IElementDefinition<ISlabMark>> SubtractCoversFromElementFast(
        List<IElementDefinition<ISlabMark>> walls)
    {
        if (!UnitOfWork.EyeshotSettingsRepository.GetAllEyeshotSettings().ShowCoverThickness)
            return walls;

        List<IElementDefinition<ISlabMark>> result = new List<IElementDefinition<ISlabMark>>(walls.Count);

        // Intersecting covers are grouped by wall guid; a null map, or a wall without an entry,
        // leaves that wall's copy untouched.
        Dictionary<Guid, List<IElementDefinition<ICoverMark>>>? coversByWall =
            SlabGeometryConverterService.GetIntersectingCovers(EnumerateGuids(walls));

        foreach (IElementDefinition<ISlabMark> elementDefinition in walls)
        {
            Guid elementGuid = elementDefinition.Element.Guid;
            IElementDefinition<ISlabMark> subtractedSlabCopy = elementDefinition.DeepCopy();

            if (coversByWall != null &&
                coversByWall.TryGetValue(elementGuid, out List<IElementDefinition<ICoverMark>>? candidateCovers) &&
                candidateCovers != null &&
                candidateCovers.Count > 0)
            {
                foreach (IElementDefinition<ICoverMark> coverMark in candidateCovers)
                {
                    // Skips covers that have no mark or whose thickness is at most
                    // MinCoverThickness.
                    if (coverMark?.Mark == null || coverMark.Mark.Thickness <= MinCoverThickness)
                        continue;

                    List<IGeometry> listOfRemainingSlabs =
                        CoverSubtractionService.SubtractCoverFromSlabGeometry(subtractedSlabCopy, coverMark);

                    // Only a single remaining piece replaces the geometry. Any other count, such
                    // as a cover splitting the wall in two, records an error naming the cover and
                    // the wall, and the current shape is kept for the next cover.
                    if (listOfRemainingSlabs.Count == 1)
                    {
                        subtractedSlabCopy = (IElementDefinition<ISlabMark>)SlabGeometryConverterService.AssignNewGeometry(
                            subtractedSlabCopy, listOfRemainingSlabs[0], true);
                    }
                    else
                    {
                        errorDialogViewModel.MessageStringBuilder.AppendLine(
                            eyeshotPageLanguage.LargeCoverError1 + " " + coverMark.Element.Name + " "
                                                                 + eyeshotPageLanguage.LargeCoverError2 + " "
                                                                 + elementDefinition.Element.Name + ".");
                    }
                }
            }

            result.Add(subtractedSlabCopy);
        }

        return result;
    }

    /// <summary>
    /// A deferred Select, evaluated when GetIntersectingCovers enumerates it.
    /// </summary>
    private static IEnumerable<Guid> EnumerateGuids(List<IElementDefinition<ISlabMark>> items)
    {
        return items.Select(item => item.Element.Guid);
    }

    /// <summary>
    /// Returns the key into the Materials table: covers map to "Cover", both fictitious types map
    /// to "FictitiousColor", which LoadMaterialsFast always adds, and everything else maps to its
    /// own material name.
    /// </summary>
    private static string MaterialStringColor(IElementDefinition<IElementMark> element)
    {
        switch (element.Mark.Type)
        {
            case ElementType.Cover:
                return "Cover";

            case ElementType.FictitiousBar:
            case ElementType.FictitiousShell:
                return "FictitiousColor";

            default:
                return element.GetMaterial().Name;
        }
    }

    /// <summary>
    /// Keeps the text up to and including the first underscore; for example, "B7_2" gives "B7_". A
    /// mark without an underscore, such as "B7", is returned whole, and null or empty gives an
    /// empty string.
    /// </summary>
    private static string GetElementNamePrefix(string elementMark)
    {
        if (string.IsNullOrEmpty(elementMark))
            return string.Empty;

        int underscoreIndex = elementMark.IndexOf('_');
        return underscoreIndex == -1 ? elementMark : elementMark.Substring(0, underscoreIndex + 1);
    }

    /// <summary>
    /// Reference-identity equality comparer used to track Eyeshot entity data objects.
    /// </summary>
    private sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        /// <summary>
        /// A single shared instance; the private constructor stops other code from creating more.
        /// </summary>
        public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

        private ReferenceEqualityComparer()
        {
        }

        public bool Equals(object? x, object? y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(object obj)
        {
            // RuntimeHelpers.GetHashCode ignores any GetHashCode override, which matches the
            // ReferenceEquals test in Equals. As a result, two distinct entity objects that
            // compare equal by value still count as different.
            return RuntimeHelpers.GetHashCode(obj);
        }
    }
}
