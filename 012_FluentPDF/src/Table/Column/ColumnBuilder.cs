/*
 * Fluent builder that gathers column definitions and then hands them to a TableBuilder. Each
 * AddColumn call stores the previous pending column and starts a new one, and Width, TextAlignment
 * and the line setters change that pending column. Build or DuplicateBuild flushes it into the
 * list, creates the TableBuilder once and reuses it after that. It also marks the table as on a
 * canvas when no-overlap groups exist. CreateTable later turns the list into an iText table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Action.Excel.Excel;
using FluentPDF.Canvas;
using FluentPDF.Canvas.OverLap.Group;
using FluentPDF.Common;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Table.Canvas;
using FluentPDF.Table.Interface;
using FluentPDF.Table.Layer;

namespace FluentPDF.Table.Column
{
	internal sealed class ColumnBuilder : IColumnAddLayerBuilder
	{
		private readonly CanvasObject canvasObject;
		private readonly CanvasObjectBuilder<ITableCanvasBuilder> canvasObjectBuilder;
		private Column column;
		private int numberOfColumns;
		private readonly List<Column> columns = new List<Column>();
		private string layerName = null;

		internal TableBuilder TableBuilder;

		internal ColumnBuilder(IPdfBuilder pdfBuilder, CanvasBuilder canvas)
		{
			canvasObject = new CanvasObject(pdfBuilder, canvas, canvas?.NoOverLapGroups);

		}

		/// <summary>
		/// Chains to the other constructor, then replaces the CanvasObject made there with the
		/// builder's own, so the table uses that existing object.
		/// </summary>
		public ColumnBuilder(CanvasObjectBuilder<ITableCanvasBuilder> canvasObjectBuilder) : this(canvasObjectBuilder.CanvasObject.PdfBuilder, canvasObjectBuilder.CanvasObject.CanvasBuilder)
		{
			canvasObject = canvasObjectBuilder.CanvasObject;
			this.canvasObjectBuilder = canvasObjectBuilder;
		}

		public IColumnBuilder AddToLayer(string layer)
		{
			layerName = layer;
			return this;
		}



		public IWidthBuilder<IColumnBuilder> AddColumn()
		{
			if(column != null)
			{
				columns.Add(column);
			}

			column = new Column();
			return this;
		}

		public IColumnBuilder Width(double setWidth)
		{
			// The value is scaled by Conversion.PointToMillimeter before it is stored, and
			// CreateTable passes the stored value straight to iText as a width.
			column.Width = setWidth * Conversion.PointToMillimeter;
			return this;
		}

		public IColumnBuilder TextAlignment(HorizontalAlignment horizontalAlignment)
		{
			column.TextAlignment = horizontalAlignment;
			return this;
		}

		public IColumnBuilder ColumnLineLeft()
		{
			column.ColumnLineLeft = true;
			return this;
		}

		public IColumnBuilder ColumnLineRight()
		{
			column.ColumnLineRight = true;
			return this;
		}

		public IColumnAdd Duplicate(int numberOfDuplicates)
		{
			DuplicateColumns(numberOfDuplicates);
			return this;
		}

		public ITableBuilder DuplicateBuild(int numberOfDuplicates)
		{
			DuplicateColumns(numberOfDuplicates);

			if(TableBuilder == null)
			{
				TableBuilder = new TableBuilder(canvasObject, columns, this, layerName, canvasObjectBuilder);
			}

			if(canvasObject.NoOverLapGroups != null)
			{
				TableBuilder.IsOnCanvas = true;
			}

			return TableBuilder;
		}

		public ITableBuilder Build()
		{
			if(column != null)
			{
				columns.Add(column);
				column = null;
			}

			if (TableBuilder != null)
			{

				// This is reached only on a repeated Build, when a TableBuilder already exists.
				// The first call creates it below without this export.
				TableBuilder.ExcelExport = new ExcelTableExport<ITableBuilder>(TableBuilder);
			}

			if (TableBuilder == null)
			{
				TableBuilder = new TableBuilder(canvasObject, columns, this, layerName, canvasObjectBuilder);
			}

			if (canvasObject.NoOverLapGroups != null)
			{
				TableBuilder.IsOnCanvas = true;
			}

			return TableBuilder;
		}

		/// <summary>
		/// Adds the pending column numberOfDuplicates times as the same object, so all copies share
		/// one Column. It is not added once more on its own, so DuplicateBuild(3) adds three
		/// entries, not four.
		/// </summary>
		private void DuplicateColumns(int numberOfDuplicates)
		{
			for(int i = 0; i < numberOfDuplicates; i++)
			{
				columns.Add(column);
			}

			column = null;
		}

		public iText.Layout.Element.Table CreateTable()
		{
			numberOfColumns = columns.Count;

			float[] widths = new float[numberOfColumns];

			for(int i = 0; i < numberOfColumns; i++)
			{
				// If any width rounds to zero or less at three decimals, the widths are dropped
				// and a plain table with only a column count is returned. That table is not added
				// to the document.
				if(System.Math.Round(columns[i].Width, 3) <= 0)
				{
					return new iText.Layout.Element.Table(numberOfColumns);
				}
				widths[i] = Convert.ToSingle(columns[i].Width);
			}

			// Large-table mode is used only when no canvas builder was given. The table is added
			// to the document right away and sized to the sum of the widths, so 20 + 30 gives 50.
			bool useLargeTables = canvasObjectBuilder == null;
			var table = new iText.Layout.Element.Table(widths, useLargeTables).SetWidth(widths.Sum());
			canvasObject.PdfBuilder.Document.Add(table);
			return table;
		}
	}
}
