/*
 * Places a table on a canvas at a chosen insertion point and writes it into the PDF flow at that
 * spot. Construct must run first: it names a layer with a fresh GUID and creates the ColumnBuilder
 * and the PointBuilder, which share the canvas object. Both InsertionPoint overloads hand the
 * caller on to the column builder, so the fluent chain continues into defining the table. The
 * corner methods and Create both derive the table's offset from its size and its alignment
 * factors. Create moves the document cursor, adds the table, then restores the cursor.
 */
using System;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.Common.PointBuilder;
using FluentPDF.Enum;
using FluentPDF.ExtensionMethods;
using FluentPDF.Table.Column;
using FluentPDF.Table.Layer;

namespace FluentPDF.Table.Canvas
{
    internal sealed class CanvasTable : CanvasObjectBuilder<ITableCanvasBuilder>, ITableCanvasBuilder
    {
        private PointBuilder<IColumnAddLayerBuilder> insertionPoint;
        private ColumnBuilder columnBuilder;

        /// <summary>
        /// Sets the point in absolute canvas coordinates and returns the column builder so the
        /// table can be defined next.
        /// </summary>
        public IColumnAddLayerBuilder InsertionPoint(double x, double y)
        {
            insertionPoint.InsertionPoint(x, y);
            return columnBuilder;
        }

        /// <summary>
        /// Returns the point builder for placement relative to a named object; that builder
        /// continues to the column builder afterwards.
        /// </summary>
        public IRelativeToName<IColumnAddLayerBuilder> InsertionPoint()
        {
            return insertionPoint;
        }

        /// <summary>
        /// insertionPoint and columnBuilder stay null until this runs. columnBuilder must exist
        /// before the PointBuilder, because the PointBuilder returns it as the next step of the
        /// chain.
        /// </summary>
        public override ICanvasObject Construct(CanvasObject canvasObject)
        {
            this.SetBuilder(this, canvasObject);
            AddToLayer(Guid.NewGuid().ToString());
            this.CanvasObject = canvasObject;
            columnBuilder = new ColumnBuilder(this);
            insertionPoint = new PointBuilder<IColumnAddLayerBuilder>(columnBuilder, CanvasObject);
            return this;
        }

        public override PdfPoint LeftLowerCorner()
        {
            if (!IsValid())
            {
                // Without an insertion point, the box is inverted: the lower-left corner sits at
                // +1e9 and the upper-right corner at -1e9.
                return new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
            }

            return GetBoundingBox2D().GetLocationAt(LocationRectangle.LeftBottom);
        }

        public override PdfPoint RightTopCorner()
        {
            if (!IsValid())
            {
                return new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));
            }

            return GetBoundingBox2D().GetLocationAt(LocationRectangle.RightTop);
        }

        public override CanvasType GetCanvasType()
        {
            return CanvasType.ButtonToggleLayerBuilder;
        }

        public override bool IsValid()
        {
            if (!insertionPoint.IsSet)
            {
                return false;
            }
            
            return true;
        }

        public override void Create()
        {
            // The insertion point is converted to its location on the current page at build time.
            PdfPoint pos = CanvasObject.CanvasBuilder.GetCurrentPageLocationOfPointOnCanvasDuringBuild(insertionPoint.X, insertionPoint.Y);
            PdfPoint size = GetTableBuilder().GetSize();
            
            // An alignment factor times the table size gives the anchor's offset. With a factor of
            // 0.5 and a width of 100, x is 50.
            double x = GetTableBuilder().SetHorizontalAlignment.ToValue() * size.X;
            double y = GetTableBuilder().SetVerticalAlignment.ToValue() * size.Y;

            // The Y cursor is saved here so that adding the table does not move the flow position
            // for later content.
            double before = CanvasObject.PdfBuilder.Get.YCursorPositionPage();
            
            // X is moved left by the alignment offset and by the left margin divided by
            // Conversion.PointToMillimeter. Y is raised by the vertical offset.
            CanvasObject.PdfBuilder.Set.CursorPositionPage(pos.X - x - CanvasObject.PdfBuilder.Document.GetLeftMargin() /Conversion.PointToMillimeter, pos.Y + y);
            // The alignment offset is already in the cursor position, so the table is added
            // left-aligned.
            GetTableBuilder()
                .HorizontalAlignment(HorizontalAlignment.Left);
            GetTableBuilder()
                .AddToDocument();
            
            // Restores the saved Y and resets X to 0.
            CanvasObject.PdfBuilder.Set.CursorPositionPage(0, before);
        }

        private BoundingBox2D GetBoundingBox2D()
        {
            PdfPoint size = GetTableBuilder().GetSize();
            
            double x = GetTableBuilder().SetHorizontalAlignment.ToValue() * size.X;
            double y = GetTableBuilder().SetVerticalAlignment.ToValue() * size.Y;
            // The box is insertion minus (x, height + y), plus the size. For example, point
            // (50,200), size (100,40) and zero offsets give (50,160)-(150,200).
            PdfPoint left = insertionPoint.GetLocation().DeepCopy().Subtract(x, size.Y + y);
            PdfPoint right = left.DeepCopy().Add(size);
            
            return new BoundingBox2D(left, right);
        }

        private TableBuilder GetTableBuilder()
        {
            return columnBuilder.TableBuilder;
        }
        
        public override void ScaleEverything(double scalingFactor)
        {
        }

        public override void ScaleEverythingExceptFontSize(double scalingFactor)
        {
        }
    }
}
