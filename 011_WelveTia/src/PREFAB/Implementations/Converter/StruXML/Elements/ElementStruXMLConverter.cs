/*
 * Turns the shell and bar information read from the StruXML source into elements, each with a
 * Guid, mark Guid, name, quaternion and placement. Shells come first in the result, in the order
 * covers, slabs, panels and fictitious shells, followed by fictitious bars and then bar elements.
 * A shell's quaternion is either read or derived from its geometry. Shells are then grouped by
 * plane, and each one is snapped onto a candidate direction whose forward vector is parallel to
 * its own. Bars take their quaternion directly from their local axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Common.Geometry.Common;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Converter.StruXML;
using Domain.Models.Dimension.ElementDefinition;
using JetBrains.Annotations;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;
using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;
using Element = Domain.Models.Dimension.ElementDefinition.Element;

namespace PREFAB.Implementations.Converter.StruXML.Elements {
    [UsedImplicitly]
    public class ElementStruXMLConverter {
        private readonly IEdgeTypeConverter                  edgeTypeConverter;
        private readonly ElementInformationExtraction        elementInformationExtraction;
        private readonly IPlaneManager                       planeManager;
        /// <summary>
        /// Written by SetPlaneQuaternions and read only inside SetShellQuaternions, which always
        /// fills it before reading it.
        /// </summary>
        private          List<Quaternion>                    uniqueDirections;

        public ElementStruXMLConverter(IEdgeTypeConverter edgeTypeConverter, ElementInformationExtraction elementInformationExtraction, IPlaneManager planeManager) {
            this.edgeTypeConverter           = edgeTypeConverter;
            this.elementInformationExtraction = elementInformationExtraction;
            this.planeManager                 = planeManager;
        }

        public List<IElement> GetElements() {
            List<IElement> elements = new List<IElement>();
            elements.AddRange(GetShells());
            elements.AddRange(GetBars());
            return elements;
        }

        private IEnumerable<IElement> GetShells() {
            List<ICoverMarkInformation> shells = new List<ICoverMarkInformation>();
            shells.AddRange(elementInformationExtraction.GetCovers());
            shells.AddRange(elementInformationExtraction.GetSlabs());
            shells.AddRange(elementInformationExtraction.GetPanels());
            shells.AddRange(elementInformationExtraction.GetFictitiousShells());
            List<IElement> elements = shells.Select(GetElement).ToList();
            // Only elements whose plane Equals one of the returned unique planes get snapped, and
            // each plane's group is handled separately.
            foreach (var uniquePlane in planeManager.GetUniquePlanes(elements.Select(x => x.GetPlane()))) {
                List<IElement> elementsOnPlane = elements.Where(x => x.GetPlane().Equals(uniquePlane)).ToList();
                SetShellQuaternions(elementsOnPlane);
            }
            return elements;
        }

        private IEnumerable<IElement> GetBars() {
            List<IEdgeMarkInformation> edgeMarks = new List<IEdgeMarkInformation>();
            edgeMarks.AddRange(elementInformationExtraction.GetFictitiousBars());
            edgeMarks.AddRange(elementInformationExtraction.GetBarElements());

            return edgeMarks.Select(GetElement).ToList();
        }

        private IElement GetElement(ICoverMarkInformation shellStruXML) {
            // A quaternion stored in the information takes precedence; one is built from the
            // shell's geometry only when it is null.
            Quaternion quaternion = shellStruXML.GetQuaternion() ?? edgeTypeConverter.ConvertGeometryToQuaternion(shellStruXML.GetGeometry());
            return new Element {
                Guid       = shellStruXML.GetElementGuid(),
                MarkGuid   = shellStruXML.GetMarkGuid(),
                Name       = shellStruXML.GetName(),
                Quaternion = quaternion,
                Placement  = shellStruXML.GetPointOnPlane()
            };
        }

        private static IElement GetElement(IEdgeMarkInformation edgeMarkStruXML) {
            // Bars are not snapped the way shells are: local X becomes the left vector and local Y
            // the up vector of a new quaternion.
            Quaternion quaternion = Quaternion.NewQuaternion()
                                              .LeftVector(edgeMarkStruXML.GetLocalX())
                                              .UpVector(edgeMarkStruXML.GetLocalY());
            return new Element {
                Guid       = edgeMarkStruXML.GetElementGuid(),
                MarkGuid   = edgeMarkStruXML.GetMarkGuid(),
                Name       = edgeMarkStruXML.GetName(),
                Quaternion = quaternion,
                Placement  = edgeMarkStruXML.GetPointOnPlane()
            };
        }

        private void SetShellQuaternions(List<IElement> shells) {
            SetPlaneQuaternions(shells);

            foreach (IElement element in shells) {
                // Takes the first candidate whose forward vector is parallel to the shell's own. A
                // shell that matches none keeps the quaternion it got in GetElement.
                int index = uniqueDirections.FindIndex(x => x.GetForwardVector().IsParallel(element.Quaternion.GetForwardVector(), 8));
                if (index > -1)
                    element.Quaternion = uniqueDirections[index];
            }

            SetPlaneQuaternions(shells);
        }

        private void SetPlaneQuaternions(IEnumerable<IElement> shells) {
            // Builds one candidate quaternion for each unique plane among these shells, then
            // passes them through the plane manager, whose result becomes the candidate list.
            List<Quaternion> planeQuaternions = shells.GetUniquePlanes(7).Select(FindSimplestQuaternionOnPlane).ToList();
            uniqueDirections = planeManager.GetQuaternionsWithUniqueParallelForwardVector(planeQuaternions).ToList();
        }

        private static Quaternion FindSimplestQuaternionOnPlane(Plane plane) {
            // Vertical and horizontal planes use the plane's simplest quaternion. Any other plane
            // whose normal has |Z| within 1e-6 of 1 gets the fixed quaternion (1, 0, 0, 0). For Z
            // = 0.9999995, 1 - 0.9999995 = 5e-7 < 1e-6, so that branch is taken; Z = 0.999 gives
            // 0.001 and falls through to the plane's general quaternion.
            if (plane.IsVerticalPlane() || plane.IsHorizontalPlane()) return plane.GetSimplestQuaternion();
            if (1 - Math.Abs(plane.NormalVector3D.Z) < Math.Pow(10, -6)) return new Quaternion(1, 0, 0, 0);

            return plane.GetQuaternion();
        }
    }
}
