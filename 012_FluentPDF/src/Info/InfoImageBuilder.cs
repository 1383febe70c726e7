/*
 * Builds a coloured status icon from a Font Awesome glyph chosen by InfoType, at a font size that
 * defaults to Normalsize. Build gets the icon font builder from pdfBuilder.Add.Images() and passes
 * on the reference name and size. It then wraps the built element with this builder's actions cast
 * to IPdfBuilder. AddToDocumentHere adds that result to the document and returns the IPdfBuilder.
 */
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Reference;
using FluentPDF.Text.Style;
using FluentPDF.Text.FontAwesome;

namespace FluentPDF.Info
{
	internal sealed class InfoImageBuilder : IInfoImageBuilder
	{
		private readonly InfoType type;
		private string referenceName;
		private float fontSize;
		private readonly Action<IInfoImageBuilder> action;
		private readonly IPdfBuilder pdfBuilder;

		internal InfoImageBuilder(IPdfBuilder pdfBuilder, InfoType type)
		{
			this.pdfBuilder = pdfBuilder;
			this.type = type;
			fontSize = Conversion.FontSize(FontSize.Normalsize);
			action = new Action<IInfoImageBuilder>(this, pdfBuilder);
		}

		public IAction<IInfoImageBuilder> Action => action;

		public IInfoImageBuilder Size(FontSize size)
		{
			fontSize = Conversion.FontSize(size);
			return this;
		}

		public IInfoImageBuilder Size(double size)
		{
			// Taken as a raw font size, unlike the FontSize overload, which goes through
			// Conversion.FontSize.
			fontSize = (float) size;
			return this;
		}

		public IInfoImageBuilder ReferenceForThis(string inputReferenceName)
		{
			referenceName = inputReferenceName;
			return this;
		}

		public BlockElementAction Build()
		{
			// An InfoType outside the four handled cases makes SetImage throw
			// ArgumentOutOfRangeException before anything is built; a null reference name is
			// passed through to the font builder as is.
			return new BlockElementAction(SetImage().ReferenceForThis(referenceName)
				.Size(fontSize)
				.Build()
				.Build(), action.Cast<IPdfBuilder>(pdfBuilder));
		}

		public IPdfBuilder AddToDocumentHere()
		{
			pdfBuilder.Document.Add(Build());
			return pdfBuilder;
		}

		/// <summary>
		/// Approved gives a dark green check circle; Warning and Error share the triangle glyph and
		/// differ only in colour, yellow versus red; Information gives a blue info circle.
		/// </summary>
		private IFontBuilder SetImage()
		{
			return type switch
			{
				InfoType.Approved => pdfBuilder.Add.Images()
					.FontAwesomeSolid()
					.CheckCircleSolid()
					.Color(Enum.Color.DarkGreen),
				InfoType.Error => pdfBuilder.Add.Images()
					.FontAwesomeSolid()
					.ExclamationTriangle()
					.Color(Enum.Color.Red),
				InfoType.Warning => pdfBuilder.Add.Images()
					.FontAwesomeSolid()
					.ExclamationTriangle()
					.Color(Enum.Color.Yellow),
				InfoType.Information => pdfBuilder.Add.Images()
					.FontAwesomeSolid()
					.InfoCircle()
					.Color(Enum.Color.Blue),
				_ => throw new System.ArgumentOutOfRangeException()
			};
		}
	}
}
