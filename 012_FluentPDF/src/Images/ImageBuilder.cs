/*
 * Builds one image element through a fluent chain. A source method (Path, ReadStream or
 * ReadCanvas) loads an iText Image through the shared Images cache. The setters record size,
 * rotation, alignment and a destination name, and Build applies them all. Build has to come after
 * a source method, because every step in it works on the loaded image. The result is the image
 * inside a borderless cell with the alignment and any actions attached. AddToDocumentHere adds
 * that to the document and returns the IPdfBuilder for further chaining.
 */
using System;
using System.IO;
using FluentPDF.Action;
using FluentPDF.Common;
using FluentPDF.Common.Margin;
using FluentPDF.Common.Padding;
using FluentPDF.Common.Size;
using FluentPDF.Enum;
using FluentPDF.File;
using FluentPDF.Reference;
using iText.Layout.Element;
using iText.Layout.Properties;
using iText.Svg.Converter;
using HorizontalAlignment = FluentPDF.Enum.HorizontalAlignment;
using Image = iText.Layout.Element.Image;

namespace FluentPDF.Images
{
	internal sealed class ImageBuilder : IImageBuilder
	{
		private readonly IPdfBuilder pdfBuilder;
		/// <summary>
		/// Null until Path, ReadStream or ReadCanvas succeeds; each of those throws rather than
		/// leave it null.
		/// </summary>
		private Image image;
		private string referenceName;
		private readonly FluentPDF.Action.Action<IImageBuilder> action;
		/// <summary>
		/// Height, width and rotation stay null unless set, so Build can tell an unset value from
		/// zero and skip it.
		/// </summary>
		private double? height;
		private double? width;
		private double? rotation;
		private readonly MarginBuilder<IImageBuilder, Image> margin;
		private readonly PaddingBuilder<IImageBuilder, IElement> padding;
		private Enum.HorizontalAlignment setHorizontalAlignment = Enum.HorizontalAlignment.Left;

		internal ImageBuilder(IPdfBuilder pdfBuilder)
		{
			this.pdfBuilder = pdfBuilder;
			action = new FluentPDF.Action.Action<IImageBuilder>(this, pdfBuilder);
			margin = new MarginBuilder<IImageBuilder, Image>(this);
			padding = new PaddingBuilder<IImageBuilder, IElement>(this);
		}

		public IAction<IImageBuilder> Action => action;

		public IMarginBuilder<IImageBuilder> Margin => margin;

		public IPaddingBuilder<IImageBuilder> Padding => padding;

		public IImageBuilder Path(string path)
		{
			image = Images.GetImageFromPath(pdfBuilder, path);
			if (image is null)
			{
				// Reached for a null or empty path; a missing file fails earlier inside
				// File.OpenRead with that method's own exception.
				throw new Exception("Image path doesn't exist");
			}

			return this;
		}

		public IImageBuilder ReadStream(Stream stream, ImageType imageType, string nameReference)
		{
			// A name already cached returns the stored image without reading the stream; a null or
			// empty name, or a null stream with an uncached name, gives null and so this
			// exception.
			image = Images.GetImageFromStream(pdfBuilder, stream, imageType, nameReference);
			if (image is null)
			{
				throw new Exception("Image path doesn't exist");
			}

			return this;
		}

		public IImageBuilder ReadCanvas(string nameReference)
		{
			// Only searches the cache, so the name must have been registered earlier by a path, a
			// stream or SetImageToReference.
			image = Images.GetImageFromReference(nameReference);
			if (image is null)
			{
				throw new Exception("Image path doesn't exist");
			}

			return this;
		}

		public IImageBuilder ReferenceForThis(string inputReferenceName)
		{
			referenceName = inputReferenceName;
			return this;
		}

		public IImageBuilder Height(double inputHeight)
		{
			// Stored already multiplied by Conversion.PointToMillimeter; SetImageSize passes the
			// product on unchanged.
			height = inputHeight * Conversion.PointToMillimeter;
			return this;
		}

		public IImageBuilder Width(double inputWidth)
		{
			width = inputWidth * Conversion.PointToMillimeter;
			return this;
		}

		public BlockElementAction Build()
		{
			// Margins go on the image itself, because the wrapping cell is later given zero margin
			// and padding.
			margin.NotConstructorElement(image);
			SetImageSize();

			if (rotation.HasValue)
			{
				image.SetRotationAngle(rotation.Value);
			}

			SetReferenceForThis();

			IBlockElement blockElement = ConvertImageToBlockElement();
			return action.AddActionToBlockElement(blockElement);
		}

		public IPdfBuilder AddToDocumentHere()
		{
			pdfBuilder.Document.Add(Build());
			return pdfBuilder;
		}

		public IImageBuilder Rotate(double inputRotation)
		{
			rotation = inputRotation;
			return this;
		}

		private IBlockElement ConvertImageToBlockElement()
		{
			return new Cell().SetBorder(iText.Layout.Borders.Border.NO_BORDER)
				.Add(image)
				.SetMargin(0)
				.SetPadding(0)
				.SetTextAlignment(Conversion.TextAlignment(setHorizontalAlignment))
				.SetHorizontalAlignment(Conversion.HorizontalAlignment(setHorizontalAlignment));
		}

		private void SetImageSize()
		{
			image.SetHorizontalAlignment(Conversion.HorizontalAlignment(setHorizontalAlignment));
			image.SetTextAlignment(Conversion.TextAlignment(setHorizontalAlignment));

			// ScaleToFit keeps the aspect ratio, so 1e+14 on the unset side leaves it unbounded
			// and only the given side limits the size; a 200 by 100 image with only width 50
			// becomes 50 by 25.
			if (width != null && height != null)
			{
				image.ScaleToFit((float)width, (float)height);
				// Without this return the height-only branch below would also run when both sides
				// are set.
				return;
			}
			else if (width != null)
			{
				image.ScaleToFit((float)width, 1e+14f);
			}

			if (height != null)
			{
				image.ScaleToFit(1e+14f, (float)height);
			}
		}

		private void SetReferenceForThis()
		{
			if (!string.IsNullOrEmpty(referenceName))
			{
				image.SetDestination(referenceName);
			}
		}

		public IImageBuilder HorizontalAlignment(HorizontalAlignment horizontalAlignment)
		{
			setHorizontalAlignment = horizontalAlignment;
			return this;
		}
	}
}
