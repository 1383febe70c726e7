/*
 * Keeps a static, process-wide list of named images, so the same name loads once and later
 * requests get the same Image object back. Path loading picks SVG or raster by extension and
 * passes the file on to GetImageFromStream, which checks the cache, converts and stores. Name
 * lookups only search the list. Reset replaces the list with an empty one. Because one instance is
 * shared, changes a caller makes to a cached Image are seen by later callers of that name.
 */
using System.Collections.Generic;
using System.IO;
using FluentPDF.Enum;
using FluentPDF.File;
using iText.Layout.Element;
using iText.Svg.Converter;
using Image = iText.Layout.Element.Image;

namespace FluentPDF.Images
{
	internal static class Images
	{
		internal static void Reset() => images = new List<ImageStoredXObject>();

		internal static Image GetImageFromPath(IPdfBuilder pdfBuilder, string inputPath)
		{
			if (string.IsNullOrEmpty(inputPath))
			{
				return null;
			}

			// The extension match is case-sensitive, so ".SVG" goes to ImageType.Other and is read
			// as raster data.
			ImageType imageType = Path.GetExtension(inputPath) switch
			{
				".svg" => ImageType.Svg,
				_ => ImageType.Other
			};

			using FileStream fileStream = System.IO.File.OpenRead(inputPath);
			// The path doubles as the cache key, and the using declaration closes the file when
			// this method returns.
			return GetImageFromStream(pdfBuilder, fileStream, imageType, inputPath);
		}

		internal static Image GetImageFromStream(IPdfBuilder pdfBuilder, Stream stream, ImageType imageType, string nameReference)
		{
			if (string.IsNullOrEmpty(nameReference))
			{
				return null;
			}

			// A hit returns before the stream is touched, so new data under a known name is
			// ignored.
			Image image = Exist(nameReference);

			if (image != null)
			{
				return image;
			}

			if(stream == null)
			{
				return null;
			}

			Image tempImage;

			switch (imageType)
			{
				case ImageType.Svg:
					// The SVG is converted against the document's PdfDocument, which ties the
					// resulting image to that document.
					tempImage = SvgConverter.ConvertToImage(stream, pdfBuilder.Document.GetPdfDocument());
					images.Add(new ImageStoredXObject(nameReference, tempImage));

					stream.Close();
					return tempImage;
				default:
					var fileData = ReadFully(stream);
					// ImageDataFactory detects the raster format from the bytes, read in 16 KB
					// chunks until Read returns 0; this branch does not close the stream.
					tempImage = new Image(iText.IO.Image.ImageDataFactory.Create(fileData));
					images.Add(new ImageStoredXObject(nameReference, tempImage));
					return tempImage;
			}
		}

		internal static Image GetImageFromReference(string nameReference)
		{
			if(string.IsNullOrEmpty(nameReference))
			{
				return null;
			}

			return Exist(nameReference);
		}

		internal static void SetImageToReference(string nameReference, Image image)
		{
			// There is no duplicate check: Exist returns the first match, so a later entry under
			// an existing name is never found.
			images.Add(new ImageStoredXObject(nameReference, image));
		}

		private static byte[] ReadFully(Stream input)
		{
			byte[] buffer = new byte[16 * 1024];
			using (MemoryStream ms = new MemoryStream())
			{
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}
				return ms.ToArray();
			}
		}

		private static Image Exist(string path)
		{
			foreach (ImageStoredXObject imageStoredXObject in images)
			{
				if (imageStoredXObject.IsEqual(path))
				{
					return imageStoredXObject.GetImage();
				}
			}

			return null;
		}

		static bool IsFileLocked(FileInfo file)
		{
			try
			{
				using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
				{
					stream.Close();
				}
			}
			catch (IOException)
			{
				return true;
			}

			return false;
		}

		private static List<ImageStoredXObject> images = new List<ImageStoredXObject>();
	}
}
