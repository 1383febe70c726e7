/*
 * Pairs stored element records with the marks that define them, and serves typed lists of bars,
 * trusses, slabs, panels, covers and fictitious members, optionally filtered by guid, plane,
 * storey or type. Every query goes through the shared unit of work: a repository yields marks, and
 * MergeElementWithMark looks up the element that uses each mark and wraps the pair in an
 * ElementDefinition. Broader lists such as all bars, FEM shells or shells are built by appending
 * narrower lists in a fixed order. On top of these lists, the rebar-truss search matches truss
 * ends against shells on shared planes to produce anchorages, which GetAllBarElementsExceptRebars
 * then uses to drop anchored trusses.
 */
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Services.Element
{
    public partial class ElementJoinedMarkService : IElementJoinedMarkService
    {
        /// <summary>
        /// Source of every repository used here; each call goes to it, and it is also handed to
        /// each ElementDefinition created in MergeElementWithMark.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Keeps the given unit of work and does no queries; all lookups happen later when a method
        /// is called.
        /// </summary>
        public ElementJoinedMarkService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        ///     Get all element type/types(walls, slabs, panels...) present in project.
        /// </summary>
        /// <returns>Element type of elements.</returns>
        public IEnumerable<ElementType> GetElementTypesInProject()
        {
            // GetAllElements has already run the repository queries into a list, so Distinct only
            // removes repeated types from the marks, one entry per type present.
            return GetAllElements().Select(elementDefinition => elementDefinition.Mark.Type).ToList().Distinct();
        }

        /// <summary>
        ///     Get all elements in project.
        /// </summary>
        /// <returns>Element Definition</returns>
        public IEnumerable<IElementDefinition<IElementMark>> GetAllElements()
        {
            // Bars come first (physical, then fictitious), then shells (covers, then fictitious
            // shells, slabs and panels); IElementDefinition must allow the narrower mark types to
            // be added to this IElementMark list.
            var elementDefinitions = new List<IElementDefinition<IElementMark>>();
            elementDefinitions.AddRange(GetAllBarElements());
            elementDefinitions.AddRange(GetShellElements());
            return elementDefinitions;
        }

        /// <summary>
        ///     Get Slab elements.
        /// </summary>
        /// <returns>Element slab definitions.</returns>
        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements()
        {
            // Each slab mark is joined with its element; marks that no element uses are left out.
            return MergeElementWithMark(this.unitOfWork.SlabRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<ISlabMark>> GetSlabElements(IEnumerable<Guid> elementGuids)
        {
            // Element guids are first turned into their mark guids, because the slab repository is
            // keyed by mark guid, not element guid.
            var slabMarkGuids = this.unitOfWork.ElementRepository.GetMarkGuids(elementGuids);
            return MergeElementWithMark(this.unitOfWork.SlabRepository.Get(slabMarkGuids));
        }
        /// <summary>
        ///     Get Wall Slab Elements
        /// </summary>
        /// <returns> Wall Element Definition</returns>
        public IEnumerable<IElementDefinition<ISlabMark>> GetWallElements()
        {
            // GetSlabElements returns an already built list, so the repository query runs here and
            // the Type filter runs when the result is enumerated.
            return GetSlabElements().Where(x => x.Mark.Type == ElementType.Wall);
        }

        /// <summary>
        ///     Get Plate Slab Elements
        /// </summary>
        /// <returns> Plate Element Definition</returns>
        public IEnumerable<IElementDefinition<ISlabMark>> GetPlateElements()
        {
            // Same pattern as walls: every slab is loaded, then only those whose mark type is
            // Plate pass.
            return GetSlabElements().Where(x => x.Mark.Type == ElementType.Plate);
        }

        /// <summary>
        ///     Get Panel element.
        /// </summary>
        /// <returns>Element panel definitions.</returns>
        public IEnumerable<IElementDefinition<IPanelMark>> GetPanelElements()
        {
            return MergeElementWithMark(this.unitOfWork.PanelRepository.GetAll());
        }

        public IElementDefinition<IPanelMark> GetPanelElements(Guid elementGuid)
        {
            // Looks up the single mark guid of this element; the panel repository is then queried
            // with that mark guid.
            var markGuid = this.unitOfWork.ElementRepository.GetMarkGuid(elementGuid);
            return MergeElementWithMark(this.unitOfWork.PanelRepository.Get(markGuid));
        }

        public IEnumerable<IElementDefinition<IPanelMark>> GetPanelElements(IEnumerable<Guid> elementGuids)
        {
            // Turns element guids into mark guids before querying panels by mark.
            var panelMarkGuids = this.unitOfWork.ElementRepository.GetMarkGuids(elementGuids);
            return MergeElementWithMark(this.unitOfWork.PanelRepository.Get(panelMarkGuids));
        }

        /// <summary>
        /// Get physical shells: Slabs and Panels
        /// </summary>
        /// <returns>Elements Definitions.</returns>
        public IEnumerable<IElementDefinition<ISlabMark>> GetPhysicalShellMarks()
        {
            // Slabs come first, then panels; panel definitions are accepted in this ISlabMark
            // list, so the two kinds share one result.
            var slabs = new List<IElementDefinition<ISlabMark>>();
            slabs.AddRange(GetSlabElements());
            slabs.AddRange(GetPanelElements());
            return slabs;
        }

        public IElementDefinition<ISlabMark> GetPhysicalShellMarks(Guid elementGuid)
        {
            // The element record is read to get its mark guid, which is then tried against slabs
            // and, when no slab has it, against panels.
            var markGuid = this.unitOfWork.ElementRepository.Get(elementGuid).MarkGuid;
            var slabMark = this.unitOfWork.SlabRepository.Get(markGuid);
            // A slab mark wins when both repositories could answer; the panel repository is only
            // asked when the slab lookup returns null.
            return slabMark != null ? MergeElementWithMark(slabMark) : MergeElementWithMark(this.unitOfWork.PanelRepository.Get(markGuid));
        }

        /// <summary>
        ///     Get Cover element.
        /// </summary>
        /// <returns>Element cover definitions.</returns>
        public IEnumerable<IElementDefinition<ICoverMark>> GetCoverElements()
        {
            return MergeElementWithMark(this.unitOfWork.CoverRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetCoverElements(IEnumerable<Guid> elementGuids)
        {
            // Element guids are mapped to mark guids because the cover repository is keyed by
            // mark.
            var coverMarkGuids = this.unitOfWork.ElementRepository.GetMarkGuids(elementGuids);
            return MergeElementWithMark(this.unitOfWork.CoverRepository.Get(coverMarkGuids));
        }

        /// <summary>
        ///     Get Fictitious Shell element.
        /// </summary>
        /// <returns>Element fictitious shell definitions.</returns>
        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements()
        {
            return MergeElementWithMark(this.unitOfWork.FictitiousShellRepository.GetAll());
        }

        public IEnumerable<IElementDefinition<IFictitiousShellMark>> GetFictitiousShellElements(IEnumerable<Guid> elementGuids)
        {
            // Same element-to-mark mapping as the other guid overloads, here for fictitious
            // shells.
            var fictitiousShellMarkGuids = this.unitOfWork.ElementRepository.GetMarkGuids(elementGuids);
            return MergeElementWithMark(this.unitOfWork.FictitiousShellRepository.Get(fictitiousShellMarkGuids));
        }

        /// <summary>
        /// Get Fictitious Shell and Panels.
        /// </summary>
        /// <returns> Panels and fictitious shells in project. </returns>
        public IEnumerable<IElementDefinition<ICoverMark>> GetFictitiousAndPanelShellElements()
        {
            // Panels are appended first, then fictitious shells, both viewed through ICoverMark.
            var shellElements = new List<IElementDefinition<ICoverMark>>();
            shellElements.AddRange(GetPanelElements());
            shellElements.AddRange(GetFictitiousShellElements());
            return shellElements;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetSlabElementsAsCoverMarks()
        {
            // Wraps the slab definitions in a new list typed as ICoverMark so callers that take
            // cover definitions can use slabs.
            var shellElements = new List<IElementDefinition<ICoverMark>>();
            shellElements.AddRange(GetSlabElements());
            return shellElements;
        }

        /// <summary>
        ///     Get Bar element.
        /// </summary>
        /// <returns>Element bar definitions.</returns>
        public IEnumerable<IElementDefinition<IBarMark>> GetPhysicalBarElements()
        {
            // Every physical bar mark is joined with its element, whatever its type (beam, column,
            // truss and so on).
            return MergeElementWithMark(this.unitOfWork.BarRepository.GetAll());
        }

        /// <summary>
        ///     Get Fictitious Bar element.
        /// </summary>
        /// <returns>Element Fictitious bar definitions.</returns>
        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarElements()
        {
            return MergeElementWithMark(this.unitOfWork.FictitiousBarRepository.GetAll());
        }

        /// <summary>
        ///     Get Truss element.
        /// </summary>
        /// <returns>Element Truss definitions.</returns>
        public IEnumerable<IElementDefinition<IBarMark>> GetTrussElements()
        {
            // Filters all physical bars down to those whose mark type is Truss.
            return GetPhysicalBarElements().Where(x => x.Mark.Type == ElementType.Truss);
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetTrussElements(IEnumerable<Guid> elementGuids)
        {
            // Mark guids from the given elements are queried in the bar repository, and the Truss
            // filter is applied to the marks before merging, so non-truss bars in the input are
            // not returned.
            var trussMarkGuids = this.unitOfWork.ElementRepository.GetMarkGuids(elementGuids);
            return MergeElementWithMark(this.unitOfWork.BarRepository.Get(trussMarkGuids)
                .Where(x => x.Type == ElementType.Truss));
        }

        /// <summary>
        /// Get Rebar truss.
        /// </summary>
        /// <returns> Rebar truss. </returns>
        public IEnumerable<IAnchorage> GetRebarTrussElements()
        {
            // ReSharper disable once InconsistentNaming
            var dict_IAnchorage = new Dictionary<Guid, IAnchorage>();
            // Candidate anchoring shells are the FEM shells: fictitious shells, slabs and panels;
            // covers are not included.
            var covers = GetFEMShellElements().ToList();
            if (!covers.Any())
            {
                return new List<IAnchorage>(); // If there is not covers, then there is not rebar connections.
            }

            // Every truss in the project is checked; the list is built once and reused for each
            // plane.
            var trusses = GetTrussElements().ToList();
            // Shells are grouped by the planes they lie on; a truss on more than one of these
            // planes is visited again for each one.
            foreach (var uniquePlane in covers.GetUniquePlanes())
            {
                // The precision argument 6 is passed to the plane test for truss segments; the
                // shell test on the next line uses its default.
                var trussesOnPlane = trusses.Where(elementDefinition =>
                        uniquePlane.IsOnPlane(elementDefinition.GetBarLineSegment3D(), 6)).ToList();
                var coversOnPlane = covers.Where(elementDefinition => uniquePlane.IsOnPlane(elementDefinition)).ToList();
                foreach (var truss in trussesOnPlane)
                {
                    // A truss already anchored on an earlier plane is skipped; without this check
                    // the Add below would throw for a duplicate key.
                    if (dict_IAnchorage.ContainsKey(truss.Element.Guid)) continue;

                    // Coarse filter: only shells on this plane whose bounding box meets the truss
                    // are kept; it is enumerated once in the loop below.
                    var possibleConnectedShells = coversOnPlane.Where(x =>
                        x.GetBoundingBox3D().IsIntersecting(truss));

                    // Only the first two edge points are used, as the truss start and end, moved
                    // from the truss local frame to global coordinates with the element rotation
                    // and placement.
                    var startPoint3D = truss.Mark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion,
                        truss.Element.Placement);
                    var endPoint3D = truss.Mark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion,
                        truss.Element.Placement);
                    // A new anchorage is taken from the container for each truss;
                    // ConnectAnchorageWithShell fills in its end guids and returns the same
                    // object.
                    var rebarAnchorage = IoC.Get<IAnchorage>();
                    foreach (var cover in possibleConnectedShells)
                    {
                        // Second check from the truss side before the more costly
                        // point-in-geometry test.
                        if (truss.IsBoxIntersecting(cover))
                        {
                            rebarAnchorage = ConnectAnchorageWithShell(rebarAnchorage, startPoint3D, endPoint3D, cover);
                            // Until both ends are set, a later shell that also contains an end
                            // replaces that end's guid, so the last matching shell wins for each
                            // end.
                            if (rebarAnchorage.StartConnectedElementGuid != Guid.Empty
                                && rebarAnchorage.EndConnectedElementGuid != Guid.Empty)
                            {
                                // no need to check rest of the covers
                                break;
                            }
                        }
                    }

                    // A truss is recorded when at least one end lies inside a shell; a truss with
                    // no anchored end is not stored and may still be matched on a later plane.
                    if (rebarAnchorage.StartConnectedElementGuid != Guid.Empty ||
                        rebarAnchorage.EndConnectedElementGuid != Guid.Empty)
                    {
                        // The truss definition is kept on the anchorage so callers can reach its
                        // element guid, as GetAllBarElementsExceptRebars does.
                        rebarAnchorage.Truss = truss;

                        dict_IAnchorage.Add(rebarAnchorage.Truss.Element.Guid, rebarAnchorage);
                    }
                }
            }

            // One anchorage per truss element guid; an empty sequence when no truss touches any
            // shell.
            return dict_IAnchorage.Values;
        }

        /// <summary>
        /// Same matching as the parameterless overload, but only for the trusses among the given
        /// element guids; the shells are still every FEM shell in the project.
        /// </summary>
        public IEnumerable<IAnchorage> GetRebarTrussElements(IEnumerable<Guid> rebars)
        {
            // ReSharper disable once InconsistentNaming
            var dict_IAnchorage = new Dictionary<Guid, IAnchorage>();
            var covers = GetFEMShellElements().ToList();
            if (!covers.Any())
            {
                return new List<IAnchorage>(); // If there is not covers, then there is not rebar connections.
            }
            // Only the given elements that are trusses take part; other bar types in the list are
            // dropped by GetTrussElements.
            var trusses = GetTrussElements(rebars).ToList();
            foreach (var uniquePlane in covers.GetUniquePlanes())
            {
                var trussesOnPlane = trusses.Where(elementDefinition =>
                        uniquePlane.IsOnPlane(elementDefinition.GetBarLineSegment3D(), 6)).ToList();
                var coversOnPlane = covers.Where(elementDefinition => uniquePlane.IsOnPlane(elementDefinition)).ToList();
                foreach (var truss in trussesOnPlane)
                {
                    // Guards against a duplicate key, as a truss can lie on more than one shell
                    // plane.
                    if (dict_IAnchorage.ContainsKey(truss.Element.Guid)) continue;

                    var possibleConnectedShells = coversOnPlane.Where(x =>
                        x.GetBoundingBox3D().IsIntersecting(truss));

                    var startPoint3D = truss.Mark.Edge.Points[0].TransformLocalToGlobal(truss.Element.Quaternion,
                        truss.Element.Placement);
                    var endPoint3D = truss.Mark.Edge.Points[1].TransformLocalToGlobal(truss.Element.Quaternion,
                        truss.Element.Placement);
                    // A fresh anchorage per truss so no end guid carries over from the previous
                    // truss.
                    var rebarAnchorage = IoC.Get<IAnchorage>();
                    foreach (var cover in possibleConnectedShells)
                    {
                        if (truss.IsBoxIntersecting(cover))
                        {
                            rebarAnchorage = ConnectAnchorageWithShell(rebarAnchorage, startPoint3D, endPoint3D, cover);
                            if (rebarAnchorage.StartConnectedElementGuid != Guid.Empty
                                && rebarAnchorage.EndConnectedElementGuid != Guid.Empty)
                            {
                                // no need to check rest of the covers
                                break;
                            }
                        }
                    }

                    // Trusses with neither end inside a shell are not returned.
                    if (rebarAnchorage.StartConnectedElementGuid != Guid.Empty ||
                        rebarAnchorage.EndConnectedElementGuid != Guid.Empty)
                    {
                        rebarAnchorage.Truss = truss;

                        dict_IAnchorage.Add(rebarAnchorage.Truss.Element.Guid, rebarAnchorage);
                    }
                }
            }

            return dict_IAnchorage.Values;
        }

        /// <summary>
        /// Sets the start and/or end guid of the anchorage to this shell's element guid when that
        /// end lies inside the shell outline, and leaves the other fields as they were.
        /// </summary>
        private static IAnchorage ConnectAnchorageWithShell(IAnchorage rebarAnchorage, Point3D startPoint3D,
            Point3D endPoint3D, IElementDefinition<ICoverMark> shell)
        {
            // Moves the global point into the shell's local 2D frame: rotate with the shell
            // quaternion, then subtract the shell's 2D placement. For example, a rotated point (5,
            // 7) with placement (2, 3) becomes (3, 4).
            var startPoint2D = startPoint3D.TransformToPoint2D(shell.Element.Quaternion)
                .Subtract(shell.Element.GetPlacement2D());
            var endPoint2D = endPoint3D.TransformToPoint2D(shell.Element.Quaternion)
                .Subtract(shell.Element.GetPlacement2D());

            // A point on the outer edge does not count; the two ends are tested independently, so
            // one shell can anchor both ends.
            if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(startPoint2D))
            {
                rebarAnchorage.StartConnectedElementGuid = shell.Element.Guid;
            }

            if (shell.Mark.Geometry.PointIsInsideNotOnOuterGeometryEdge(endPoint2D))
            {
                rebarAnchorage.EndConnectedElementGuid = shell.Element.Guid;
            }

            return rebarAnchorage;
        }
        /// <summary>
        ///     Get Beam and Column Elements  <see cref="IElementDefinition{TMark}" /> from current project.
        /// </summary>
        /// <returns>Element bar definitions.</returns>
        public IEnumerable<IElementDefinition<IBarMark>> GetBeamColumnElements()
        {
            // Every physical bar whose type is not Truss passes, so any other bar type is returned
            // here along with beams and columns.
            return GetPhysicalBarElements().Where(x => x.Mark.Type != ElementType.Truss);
        }

        /// <summary>
        ///     Get All Bar Definitions
        /// </summary>
        /// <returns>Bar elements.</returns>
        public IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElements()
        {
            // Physical bars are added first, then fictitious bars, in one IBarLocationMark list.
            var barsElements = new List<IElementDefinition<IBarLocationMark>>();
            barsElements.AddRange(GetPhysicalBarElements());
            barsElements.AddRange(GetFictitiousBarElements());
            return barsElements;
        }

        public IElementDefinition<IBarLocationMark> GetBarElement(Guid elementGuid)
        {
            // The element record gives the mark guid, which is tried in the bar repository first
            // and in the fictitious bar repository only when that returns null.
            var markGuid = this.unitOfWork.ElementRepository.Get(elementGuid).MarkGuid;
            var barMark = this.unitOfWork.BarRepository.Get(markGuid);
            return barMark != null ? MergeElementWithMark(barMark) : MergeElementWithMark(this.unitOfWork.FictitiousBarRepository.Get(markGuid));
        }

        /// <summary>
        ///     Get All Bar Elements except Rebar in truss
        /// </summary>
        /// <returns>Bar elements.</returns>
        public  IEnumerable<IElementDefinition<IBarLocationMark>> GetAllBarElementsExceptRebars()
        {
            // The bar list is built eagerly, so its repository queries run before the rebar
            // search.
            var allBarElements = GetAllBarElements();
            // The keys are unique because GetRebarTrussElements already keys its anchorages by
            // truss element guid.
            var rebars = GetRebarTrussElements().ToDictionary(x => x.Truss.Element.Guid, x => x);

            // Only trusses anchored to a shell are removed; trusses with no anchored end stay, and
            // fictitious bars are never removed since the rebar set comes from physical trusses.
            return allBarElements.Where(bar => !rebars.ContainsKey(bar.Element.Guid)).ToList();
        }

        /// <summary>
        /// Takes mark guids, not element guids, and queries both bar repositories with them.
        /// </summary>
        public IEnumerable<IElementDefinition<IBarLocationMark>> SelectBarElements(IEnumerable<Guid> barMarkGuids)
        {
            var elements = new List<IElementDefinition<IBarLocationMark>>();
            // The guid sequence is materialized once so both repository calls see the same values.
            var markGuids = barMarkGuids.ToList();
            elements.AddRange(MergeElementWithMark(this.unitOfWork.BarRepository.Get(markGuids)));
            elements.AddRange(MergeElementWithMark(this.unitOfWork.FictitiousBarRepository.Get(markGuids)));
            return elements;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements()
        {
            // Covers come first, then the FEM shells, in one list.
            var shellMarks = GetCoverElements().ToList();
            shellMarks.AddRange(GetFEMShellElements());
            return shellMarks;
        }
        public IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements()
        {
            // Order is fictitious shells, then slabs, then panels; the rebar-truss search and the
            // guid overload below both use this list.
            var shellElements = new List<IElementDefinition<ICoverMark>>();
            shellElements.AddRange(GetFictitiousShellElements());
            shellElements.AddRange(GetSlabElements());
            shellElements.AddRange(GetPanelElements());
            return shellElements;
        }

        /// <summary>
        /// Finds the mark of an element by trying the repositories in a fixed order: cover,
        /// fictitious shell, slab, panel, bar, fictitious bar; the first non-null mark is returned,
        /// and null when none has the element's mark guid.
        /// </summary>
        private IElementMark GetElementMark(Guid elementGuid)
        {
            var element = this.unitOfWork.ElementRepository.Get(elementGuid);
            if (element != null)
            {
                var shellMark = this.unitOfWork.CoverRepository.Get(element.MarkGuid);
                if (shellMark != null)
                {
                    return shellMark;
                }

                var fictitiousShellMark = this.unitOfWork.FictitiousShellRepository.Get(element.MarkGuid);
                if (fictitiousShellMark != null)
                {
                    return fictitiousShellMark;
                }

                var slabMark = this.unitOfWork.SlabRepository.Get(element.MarkGuid);
                if (slabMark != null)
                {
                    return slabMark;
                }

                var panelMark = this.unitOfWork.PanelRepository.Get(element.MarkGuid);
                if (panelMark != null)
                {
                    return panelMark;
                }

                var barMark = this.unitOfWork.BarRepository.Get(element.MarkGuid);
                if (barMark != null)
                {
                    return barMark;
                }

                var fictitiousBarMark = this.unitOfWork.FictitiousBarRepository.Get(element.MarkGuid);
                if (fictitiousBarMark != null)
                {
                    return fictitiousBarMark;
                }
            }
            else
            {
                // Reached when the element repository returns null for this guid; the method then
                // returns null.
                IoC.Logger.Error("Empty element guid found");
            }

            return null;
        }

        public IElementDefinition<ICoverMark> GetFEMShellElement(Guid elementGuid)
        {
            // The empty guid returns null at once, with no repository query and no log entry.
            if (elementGuid == Guid.Empty)
            {
                return null;
            }

            var mark = GetElementMark(elementGuid);
            if (!mark.IsFEMShell())
            {
                return null;
            }

            // The mark is merged as a plain IElementMark and the resulting definition is then cast
            // to the cover-mark form.
            return MergeElementWithMark(mark).CastElementDefinition<ICoverMark>();
        }

        public IElementDefinition<IElementMark> GetFEMElement(Guid elementGuid)
        {
            // Unlike GetFEMShellElement, the guid is not checked for emptiness, so GetElementMark
            // runs and may log.
            var mark = GetElementMark(elementGuid);
            if (!mark.IsFEMMark())
            {
                return null;
            }

            // Returned with the general mark type, so both FEM shells and FEM bars can come back
            // from here.
            return MergeElementWithMark(mark);
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetFEMShellElements(IEnumerable<Guid> elementGuids)
        {
            // Every FEM shell in the project is loaded and keyed by element guid; ToDictionary
            // throws if two definitions share an element guid.
            var dict = GetFEMShellElements().ToDictionary(x => x.Element.Guid, x => x);
            var shells = new List<IElementDefinition<ICoverMark>>();
            foreach (var elementGuid in elementGuids)
            {
                // The output follows the order of the input guids; unknown guids are skipped and a
                // repeated guid gives a repeated entry.
                if (dict.TryGetValue(elementGuid, out var element))
                {
                    shells.Add(element);
                }
            }

            return shells;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements()
        {
            // Covers are excluded by mark type, leaving only the FEM shells.
            return GetShellElements().Where(x => x.Mark.Type != ElementType.Cover);
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Plane plane)
        {
            // Shells use precision 8 in the plane test, while the bar tests in this class use 6.
            return GetShellElements().Where(element => element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(IEnumerable<Guid> elementGuids)
        {
            // Same lookup as the FEM overload, but covers are included in the dictionary.
            var dict = GetShellElements().ToDictionary(x => x.Element.Guid, x => x);
            var shells = new List<IElementDefinition<ICoverMark>>();
            foreach (var elementGuid in elementGuids)
            {
                if (dict.TryGetValue(elementGuid, out var element))
                {
                    shells.Add(element);
                }
            }

            return shells;
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellNoCoverElements(Plane plane)
        {
            // Combines the cover-type exclusion with the plane test at precision 8.
            return GetShellElements()
                .Where(element =>
                    element.Mark.Type != ElementType.Cover && element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Guid storeyGuid)
        {
            // Storey match is exact guid equality, so elements with an empty storey guid only
            // match an empty storeyGuid.
            return GetShellElements().Where(x => x.Element.Storey == storeyGuid);
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellElements(Plane plane, Guid storeyGuid)
        {
            // Plane filter first, then storey, over the full shell list.
            return GetShellElements(plane).Where(x => x.Element.Storey == storeyGuid);
        }

        public IEnumerable<IElementDefinition<T>> GetElementsOnPlane<T>(Plane plane,
            IEnumerable<IElementDefinition<T>> elements)
            where T : IElementMark
        {
            // Deferred filter: the plane test runs when the result is enumerated, and it uses
            // whatever sequence the caller passes.
            return elements.Where(element => element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<ICoverMark>> GetShellsNotCoverNotOnSelectedPlane(Plane plane)
        {
            // Inverse of GetShellNoCoverElements(plane): non-cover shells that are not on the
            // given plane.
            return GetShellElements().Where(element =>
                element.Mark.Type != ElementType.Cover && !element.IsOnPlane(plane, 8));
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlane(Plane plane)
        {
            // The bar is taken as the segment from its element placement to its last edge point
            // moved to global coordinates, and is kept when that segment meets the plane at
            // precision 6.
            return GetPhysicalBarElements().Where(element =>
                plane.IsIntersectingPlane(element.Element.Placement,
                    element.Mark.Edge.Points.Last().TransformLocalToGlobal(element.Element.Quaternion,
                        element.Element.Placement), 6));
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlane(Plane plane)
        {
            // Same segment test as for physical bars, applied to fictitious bars.
            return GetFictitiousBarElements().Where(element =>
                plane.IsIntersectingPlane(element.Element.Placement,
                    element.Mark.Edge.Points.Last().TransformLocalToGlobal(element.Element.Quaternion,
                        element.Element.Placement), 6));
        }

        public IEnumerable<IElementDefinition<IBarMark>> GetBarsIntersectingPlaneBoundingBox(Plane plane,
            Quaternion quaternionPlane, BoundingBox2D boundingBox2D)
        {
            // Keeps physical bars whose crossing point with the plane lies inside both the bar's
            // own box and the given 2D box.
            return GetPhysicalBarElements().Where(element =>
                IsIntersectingBarInsideBoundingBox(element, plane, quaternionPlane, boundingBox2D));
        }

        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsIntersectingPlaneBoundingBox(
            Plane plane, Quaternion quaternionPlane, BoundingBox2D boundingBox2D)
        {
            // Same test as the physical overload, run over fictitious bars.
            return GetFictitiousBarElements().Where(element =>
                IsIntersectingBarInsideBoundingBox(element, plane, quaternionPlane, boundingBox2D));
        }

        private static bool IsIntersectingBarInsideBoundingBox(IElementDefinition<IBarLocationMark> bar, Plane plane,
            Quaternion quaternionPlane,
            BoundingBox2D boundingBox2D)
        {
            // Segment runs from the element placement to the 3D location of the edge's 2D end
            // point.
            var line3D = Line3D.NewLine().StartPoint(bar.Element.Placement)
                .EndPoint(bar.Element.Get3DLocation(bar.Mark.Edge.GetEndPoint2D()));
            // Null when the segment does not cross the plane at precision 6; the bar is then
            // rejected.
            var intersectPoint = plane.GetIntersectionPoint(line3D, 6);
            if (intersectPoint == null)
            {
                return false;
            }

            // The crossing point must also lie in the bar's own bounding box, which keeps out
            // crossings beyond the bar's extent.
            if (!bar.IsPointInsideBox(intersectPoint))
            {
                return false;
            }

            // The point is only rotated into the plane's 2D frame by quaternionPlane, with no
            // placement subtracted, so boundingBox2D must be given in that rotated frame.
            return boundingBox2D.IsPointInside(intersectPoint.TransformToPoint2D(quaternionPlane));
        }

        /// <summary>
        /// Marks whose merge gives null are dropped, so the result can be shorter than the input.
        /// </summary>
        /// <summary>
        /// Joins one mark with the element that uses it; null when the mark is null or no element
        /// uses it.
        /// </summary>
        private IElementDefinition<T> MergeElementWithMark<T>(T mark) where T : IElementMark
        {
            if (mark == null)
            {
                return null;
            }

            // The element repository is asked once per mark for the element whose mark guid
            // matches, so a list merge makes one lookup per mark.
            var element = this.unitOfWork.ElementRepository.GetElementWithMark(mark.Guid);
            return element == null ? null : new ElementDefinition<T>(this.unitOfWork) { Element = element, Mark = mark };
        }

        /// <summary>
        /// The result is a built list in the order of the input marks, so callers can enumerate it
        /// more than once without repeating repository queries.
        /// </summary>
        private IEnumerable<IElementDefinition<T>> MergeElementWithMark<T>(IEnumerable<T> marks) where T : IElementMark
        {
            var elements = new List<IElementDefinition<T>>();
            foreach (var mark in marks)
            {
                var element = MergeElementWithMark(mark);
                if (element != null)
                {
                    elements.Add(element);
                }
            }

            return elements;
        }
    }
}
