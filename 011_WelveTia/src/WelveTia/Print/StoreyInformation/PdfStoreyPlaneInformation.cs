/*
 * Writes the information section for a storey plane into the PDF. It adds an unnumbered chapter
 * heading, then an elevation drawing of the plane, then text giving the overall size, shell
 * thickness, concrete strength and shell centers of gravity. Create runs these steps in order, and
 * because every writer goes through the shared IPdfBuilder, that order fixes their order in the
 * document. The drawing is built before PdfStoreyGeometry writes onto the continued canvas. The
 * shells are sorted once, and that single list goes to the thickness, material and
 * center-of-gravity writers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Default;
using Domain.Models;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;
using Domain.Services.Selector;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Drawing.Elevation;
using WelveTia.Print.StoreyInformation.Text;
using WelveTia.Print.StoreyReactionInformation;

namespace WelveTia.Print.StoreyInformation
{
    public class PdfStoreyPlaneInformation
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly PdfCanvasElevation pdfCanvasElevation;
        private readonly PdfStoreyGeometry pdfStoreyGeometry;
        private readonly PdfStoreyMaterial pdfStoreyMaterial;
        private readonly PdfStoreyThickness pdfStoreyThickness;
        private readonly ShellWeightInformation shellWeightInformation;
        private readonly PdfStoreyCenterOfGravity pdfStoreyCenterOfGravity;

        private readonly DefaultLanguage defaultLanguage = new DefaultLanguage();

        public PdfStoreyPlaneInformation(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            PdfCanvasElevation pdfCanvasElevation, PdfStoreyGeometry pdfStoreyGeometry,
            PdfStoreyMaterial pdfStoreyMaterial,
            PdfStoreyThickness pdfStoreyThickness,
            ShellWeightInformation shellWeightInformation,
            PdfStoreyCenterOfGravity pdfStoreyCenterOfGravity)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.pdfCanvasElevation = pdfCanvasElevation;
            this.pdfStoreyGeometry = pdfStoreyGeometry;
            this.pdfStoreyMaterial = pdfStoreyMaterial;
            this.pdfStoreyThickness = pdfStoreyThickness;
            this.shellWeightInformation = shellWeightInformation;
            this.pdfStoreyCenterOfGravity = pdfStoreyCenterOfGravity;
        }

        /// <summary>
        /// Returns the smaller of two values: the page cursor after all text is written, and the
        /// cursor before the drawing minus the drawing's height.
        /// </summary>
        public double Create()
        {
            CreateInformationHeader();
            // Read after the heading and before the drawing, so the drawing's height can be
            // subtracted from it below.
            var heightBeforeInformation = pdfBuilder.Get.YCursorPositionPage();

            var heightDimensionPlane = CreateDimensionPlane();
            pdfStoreyGeometry.CreateGeometryInformation();

            // Sorts left to right by each shell's minimum X, breaking ties by minimum Y, and
            // builds the list once so all three writers see the same order. The center-of-gravity
            // offsets take the first entry as the leftmost shell.
            var orderedList = OrderedList(buildingSelector.Shells().GetPhysicalMarks()).ToList();

            pdfStoreyThickness.CreateThicknessInformation(orderedList);
            pdfStoreyMaterial.CreateMaterialInformation(orderedList);
            pdfStoreyCenterOfGravity.CreateCenterOfGravityInformation(orderedList);

            // Example: a cursor of 150 after the text, 700 before the drawing and a drawing 400
            // high give min(150, 700 - 400) = 150.
            return Math.Min(
                pdfBuilder.Get.YCursorPositionPage(),
                heightBeforeInformation - heightDimensionPlane.GetY());
        }

        private void CreateInformationHeader()
        {
            pdfBuilder.Add
                .Section(SectionType.Chapter)
                .Append(defaultLanguage.Informations.UppercaseFirst())
                .RemoveSectionNumberAndBookmark()
                .AddToDocumentHere();
        }

        /// <summary>
        /// Draws the current plane with names, shells, bars, anchorage, grid, dimension lines,
        /// storeys and the coordinate system shown. It then builds the canvas into the document and
        /// returns the canvas size.
        /// </summary>
        private PdfPoint CreateDimensionPlane()
        {
            var visibleObjects = new ShowObjects
            {
                ElementNameIsShown = true,
                ShellsIsDrawn = true,
                BarsOnPlaneIsDrawn = true,
                BarsIntersectingPlaneIsDrawn = true,
                RebarAnchorageIsDrawn = true,
                GridLinesIsDrawn = true,
                DimensionLinesIsDrawn = true,
                StoreysIsDrawn = true,
                CoordinateSystem = true
            };

            if (buildingSelector.Location.Get.Storey() == null)
            {
                visibleObjects.StoreysIsDrawn = true;
            }

            // This canvas object is the one measured and built below, after CreatePlane has drawn
            // the plane.
            var currentHeight = pdfCanvasElevation.CreateStoreyCanvas();
            pdfCanvasElevation.CreatePlane(visibleObjects);
            // The size is read before Build. Create uses only its Y component, as the drawing's
            // height.
            var canvasSizes = currentHeight.GetCurrentCanvasSize(true);
            currentHeight.Build();

            return canvasSizes;
        }

        private static IEnumerable<IElementDefinition<ISlabMark>> OrderedList(
            IEnumerable<IElementDefinition<ISlabMark>> unorderedElements) =>
            unorderedElements
                .OrderBy(x => x.GetMinimumPoint2D().X)
                .ThenBy(x => x.GetMinimumPoint2D().Y)
                .ToList();
    }
}
