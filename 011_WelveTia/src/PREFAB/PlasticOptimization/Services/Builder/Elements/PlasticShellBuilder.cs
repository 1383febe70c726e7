/*
 * Builds plastic-optimization shell elements from slab, panel, cover and fictitious shell
 * definitions, pairing each with its load-case forces and a material limit. Each element then gets
 * one plastic edge for each contour edge that is an edge connection, oriented by a quaternion
 * built from the edge's in-plane normal rotated into global space. When an earlier PlasticElements
 * set is passed, the fake edges of the matching shell (same element Guid) are copied onto the new
 * element. After all elements are built, shells with out-of-plane loads are logged and shown in an
 * error dialog unless dialogs are suppressed.
 */
using Common.ViewModels.Dialogs.MessageLogBox;
using Domain.Language.PlasticOptimization;
using MoreLinq;
using WelveTia.Services.Loads.LoadCombination.Plane;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using Domain.UnitOfWork;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.InversionOfControl.Base;
using PREFAB.PlasticOptimization.Elements;
using PREFAB.PlasticOptimization.Utilization.MaterialLimit;
using PREFAB.PlasticOptimization.Utilization.Forces;
using PREFAB.PlasticOptimization.Utilization;
using PREFAB.PlasticOptimization.Services.Loads;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Mark.Fictitious;
using System.Text;
using Domain.Models.Dimension.EdgeConnection;
using Common.Geometry.Builder.Quaternion;
using System;
using Common.FileManagement;
using Domain.Models.Dimension.ElementDefinition;

namespace PREFAB.PlasticOptimization.Services.Builder.Elements
{
	public class PlasticShellBuilder
	{
		private readonly IUnitOfWork unitOfWork;
		/// <summary>
		/// Supplies the texts for the out-of-plane dialog's title and message heading.
		/// </summary>
		private readonly PlasticOptimizationLanguage language = new PlasticOptimizationLanguage();
		private readonly IElementJoinedMarkService elementJoinedMarkService;
		private readonly ForceOnElementBuilder forceOnElementBuilder;
		private readonly MaterialLimitBuilder materialLimitBuilder;
		/// <summary>
		/// Queried after building to find shell load cases with loads out of the plane; this check
		/// looks at its own data, not at the shells passed in.
		/// </summary>
		private readonly LoadsOutOfPlane loadsOutOfPlane;

		public PlasticShellBuilder(IUnitOfWork unitOfWork, ForceOnElementBuilder forceOnElementBuilder, IElementJoinedMarkService elementJoinedMarkService, MaterialLimitBuilder materialLimitBuilder, LoadsOutOfPlane loadsOutOfPlane)
		{
			{
				this.unitOfWork = unitOfWork;
				this.forceOnElementBuilder = forceOnElementBuilder;
				this.elementJoinedMarkService = elementJoinedMarkService;
				this.materialLimitBuilder = materialLimitBuilder;
				this.loadsOutOfPlane = loadsOutOfPlane;
			}
		}

		/// <summary>
		/// Uses all slab and panel elements plus all fictitious shells from the joined-mark
		/// service, with no earlier element set, so no fake edges are copied and the dialog is
		/// allowed.
		/// </summary>
		public List<PlasticShellElement> GetShells()
		{
			var allShellElements = elementJoinedMarkService.GetSlabElements().Concat(elementJoinedMarkService.GetPanelElements());
			return GetShells(allShellElements, elementJoinedMarkService.GetFictitiousShellElements(), null);
		}

		/// <summary>
		/// Output order is all slabs first, then all fictitious shells, each group in input order;
		/// covers are not handled by this overload.
		/// </summary>
		public List<PlasticShellElement> GetShells(IEnumerable<IElementDefinition<ISlabMark>> shells, IEnumerable<IElementDefinition<IFictitiousShellMark>> fictitiousShells, PlasticElements allPlasticElements, bool noDialogs = false)
		{
			var plasticElements = new List<PlasticShellElement>();
			// Forces are fetched once for the whole model and then looked up by each element's
			// Guid, so every element passed in needs an entry there.
			var loadCaseMaxForce = forceOnElementBuilder.GetLoadCaseForces();

			foreach (var slabMark in shells)
			{
				// Slabs and panels get a limit derived from their own mark, whereas fictitious
				// shells below get the unlimited material.
				var materialLimit = materialLimitBuilder.GetShellPlasticLimit(slabMark.Mark);
				var plasticElement = new PlasticShellElement(slabMark, loadCaseMaxForce[slabMark.Element.Guid], materialLimit);
				AddElementPlasticEdges(plasticElement);

				if (allPlasticElements != null)
				{
					// First needs a shell with the same element Guid in the earlier set; its fake
					// edges are re-added with the last flag true, where contour edges from
					// CreateContourEdges pass false.
					allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == slabMark.Element.Guid).GetEdges().Where(x => x.IsFakeEdge).ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetQuaternion(), 0, true));
				}

				plasticElements.Add(plasticElement);
			}

			foreach (var fictitiousShellElement in fictitiousShells)
			{
				var materialLimit = materialLimitBuilder.GetUnlimited();
				var plasticElement = new PlasticShellElement(fictitiousShellElement, loadCaseMaxForce[fictitiousShellElement.Element.Guid], materialLimit);
				AddElementPlasticEdges(plasticElement);

				if (allPlasticElements != null)
				{
					allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == fictitiousShellElement.Element.Guid).GetEdges().Where(x => x.IsFakeEdge).ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetQuaternion(), 0, true));
				}

				plasticElements.Add(plasticElement);
			}

			var loadsOutOfPlaneInElements = loadsOutOfPlane.GetShellLoadCasesOutOfPlane();
			// The Info log sits inside this branch, so noDialogs suppresses the log entry as well
			// as the dialog.
			if (!noDialogs && loadsOutOfPlaneInElements.Any())
			{
				var message = new StringBuilder();
				message.AppendLine(language.LoadOutOfPlane);

				// DistinctBy on Guid names each element once even when several of its load cases
				// are out of plane.
				foreach (var element in loadsOutOfPlaneInElements.Select(x => x.Element).DistinctBy(x => x.Guid)) message.AppendLine(element.Name);
				IoC.Logger.Info("The following shell elements has load cases with loads out of the plane:\r\n" + loadsOutOfPlane.GetStringTable());

				var vm = new MessageLogBoxDialogViewModel { Title = language.LoadOutOfPlaneTitle, Icon = Common.Enum.InformationTypeEnum.Error };
				vm.MessageStringBuilder.Append(message.ToString());
				IoC.UI.ShowMessageLogThreadSafe(vm);
			}

			return plasticElements;
		}

		/// <summary>
		/// Same flow as the overload above, with covers built between slabs and fictitious shells,
		/// so output order is slabs, covers, fictitious shells.
		/// </summary>
		public List<PlasticShellElement> GetShells(IEnumerable<IElementDefinition<ISlabMark>> shells, IEnumerable<IElementDefinition<ICoverMark>> covers, IEnumerable<IElementDefinition<IFictitiousShellMark>> fictitiousShells, PlasticElements allPlasticElements, bool noDialogs = false)
		{
			var plasticElements = new List<PlasticShellElement>();
			var loadCaseMaxForce = forceOnElementBuilder.GetLoadCaseForces();

			foreach (var slabMark in shells)
			{
				var materialLimit = materialLimitBuilder.GetShellPlasticLimit(slabMark.Mark);
				var plasticElement = new PlasticShellElement(slabMark, loadCaseMaxForce[slabMark.Element.Guid], materialLimit);
				AddElementPlasticEdges(plasticElement);

				if (allPlasticElements != null)
				{
					allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == slabMark.Element.Guid).GetEdges().Where(x => x.IsFakeEdge).ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetQuaternion(), 0, true));
				}

				plasticElements.Add(plasticElement);
			}

			foreach (var cover in covers)
			{
				var spanDirection = cover.Mark.SpanDirection;
				var coverCopy = ((ICloneable<IElementDefinition<ICoverMark>>)cover).DeepCopy();
				foreach (var edge in coverCopy.GetAllEdges())
				{
					// Every edge of the copy gets this one fixed connection type, so the
					// repository lookup in CreateContourEdges resolves the same connection for
					// each cover edge.
					edge.EdgeConnectionType = new Guid("11111111-1111-1111-1111-111111111111");
				}
				// Covers do not use materialLimitBuilder; both parts of their material are built
				// with the same fixed values.
				var defaultMaterial = new PlasticMaterial2D(new LoadCombinationPlasticMaterial2D(100, 100, 100), new LoadCombinationPlasticMaterial2D(100, 100, 100));

				// The copy's edge connection types are used here, so the cover itself keeps its
				// own.
				var plasticElement = new PlasticShellElement(coverCopy, loadCaseMaxForce[cover.Element.Guid], defaultMaterial);
				AddElementPlasticEdges(plasticElement);

				if (allPlasticElements != null)
				{
					// Fake edges are matched on the original cover's Guid, the same key used for
					// its forces.
					allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == cover.Element.Guid).GetEdges().Where(x => x.IsFakeEdge).ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetQuaternion(), 0, true));
				}

				plasticElements.Add(plasticElement);
			}

			foreach (var fictitiousShellElement in fictitiousShells)
			{
				var materialLimit = materialLimitBuilder.GetUnlimited();
				var plasticElement = new PlasticShellElement(fictitiousShellElement, loadCaseMaxForce[fictitiousShellElement.Element.Guid], materialLimit);
				AddElementPlasticEdges(plasticElement);

				if (allPlasticElements != null)
				{
					allPlasticElements.GetShellElements().First(x => x.GetShell().Element.Guid == fictitiousShellElement.Element.Guid).GetEdges().Where(x => x.IsFakeEdge).ForEach(x => plasticElement.AddEdge(0, x.Get3DLineSegment(), x.EdgeConnection, x.GetQuaternion(), 0, true));
				}

				plasticElements.Add(plasticElement);
			}

			var loadsOutOfPlaneInElements = loadsOutOfPlane.GetShellLoadCasesOutOfPlane();
			if (!noDialogs && loadsOutOfPlaneInElements.Any())
			{
				var message = new StringBuilder();
				message.AppendLine(language.LoadOutOfPlane);

				foreach (var element in loadsOutOfPlaneInElements.Select(x => x.Element).DistinctBy(x => x.Guid)) message.AppendLine(element.Name);
				IoC.Logger.Info("The following shell elements has load cases with loads out of the plane:\r\n" + loadsOutOfPlane.GetStringTable());

				var vm = new MessageLogBoxDialogViewModel { Title = language.LoadOutOfPlaneTitle, Icon = Common.Enum.InformationTypeEnum.Error };
				vm.MessageStringBuilder.Append(message.ToString());
				IoC.UI.ShowMessageLogThreadSafe(vm);
			}

			return plasticElements;
		}

		/// <summary>
		/// Panels are routed to their internal panels. Other shells use the outer contour and then
		/// each hole, and holes reuse the outer contour's winding flag rather than their own, so
		/// their normals are chosen by the same rule.
		/// </summary>
		private void AddElementPlasticEdges(PlasticShellElement plasticShellElement)
		{
			var mark = plasticShellElement.GetShell();
			// Returns right after the panel path, so a panel's own outer geometry is not also
			// turned into edges.
			if (mark.Mark is IPanelMark) { AddPanelPlasticEdges(plasticShellElement, (IElementDefinition<IPanelMark>)mark); return; }

			var clockwise = mark.Mark.Geometry.OuterGeometry.Clockwise();
			CreateContourEdges(mark, plasticShellElement, mark.Mark.Geometry.OuterGeometry.Edges, clockwise);
			foreach (var hole in mark.Mark.Geometry.Holes)
			{
				CreateContourEdges(mark, plasticShellElement, hole.Edges, clockwise);
			}
		}

		private void AddPanelPlasticEdges(PlasticShellElement plasticShellElement, IElementDefinition<IPanelMark> elementDefinition)
		{
			foreach (var panel in elementDefinition.Mark.InternalPanels)
			{
				// Each internal panel has its own winding flag, and its holes reuse it as in
				// AddElementPlasticEdges.
				var clockwise = panel.Geometry.OuterGeometry.Clockwise();
				CreateContourEdges(elementDefinition, plasticShellElement, panel.Geometry.OuterGeometry.Edges, clockwise);
				foreach (var hole in panel.Geometry.Holes)
				{
					CreateContourEdges(elementDefinition, plasticShellElement, hole.Edges, clockwise);
				}
			}
		}

		/// <summary>
		/// Only edges for which IsEdgeConnection holds become plastic edges. Their 2D endpoints are
		/// mapped to 3D through the element, and the connection is read from the repository by the
		/// edge's connection type.
		/// </summary>
		private void CreateContourEdges(IElementDefinition<ICoverMark> elementDefinition, PlasticShellElement plasticShellElement, IEnumerable<IEdge> edges, bool isClockwise)
		{
			foreach (var edge in edges.Where(x => x.IsEdgeConnection()))
			{
				var startPoint3D = elementDefinition.Element.Get3DLocation(edge.GetStartPoint2D());
				var endPoint3D = elementDefinition.Element.Get3DLocation(edge.GetEndPoint2D());
				var segment = LineSegment3D.NewLineSegment().Point1(startPoint3D).Point2(endPoint3D);
				var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);
				var xAxel = GetEdgeGlobalRotationMatrix3X3(isClockwise, edge, segment, elementDefinition);

				// Contour edges are added with the last flag false, unlike the fake edges copied
				// in GetShells.
				plasticShellElement.AddEdge(0, segment, edgeConnection, xAxel, 0, false);
			}
		}

		/// <summary>
		/// The x axis follows the 3D segment direction. The y axis is the 2D edge normal rotated by
		/// the element's quaternion. The winding flag picks which perpendicular is used: clockwise
		/// contours take the counter-clockwise one and other contours take the clockwise one, so a
		/// contour's normals are chosen by one rule.
		/// </summary>
		private static Quaternion GetEdgeGlobalRotationMatrix3X3(bool isClockwise, IEdge edge, IDirection<Point3D> lineSegment, IElementDefinition<ICoverMark> mark)
		{
			// Scales the edge direction to length 1, e.g. an edge from (0,0) to (3,0) gives (1,0),
			// whose two perpendiculars lie on opposite sides of the edge.
			var norm2D = new Point2D(edge.GetStartPoint2D(), edge.GetEndPoint2D()).ConvertToUnitVector();
			var globalNorm = isClockwise ? norm2D.GetPerpendicularCounterClockwise() : norm2D.GetPerpendicularClockwise();
			var localOrientation = lineSegment.GetDirection();
			Point3D globalOrientation = globalNorm.Rotate(mark.Element.Quaternion);

			// DictionX takes the edge direction and DictionY the rotated normal; the 2D normal is
			// rotated only by the element quaternion and is not recomputed from the 3D segment.
			return Quaternion.NewQuaternion().DictionX(localOrientation).DictionY(globalOrientation);
		}
	}
}
