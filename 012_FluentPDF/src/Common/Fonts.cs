/*
 * Loads the fonts that are embedded as assembly resources into shared static PdfFont fields.
 * AddFontsToDocument writes each resource to a fixed folder under the user profile and creates the
 * font from that file. Every font field stays null until AddFontsToDocument has run, so it must be
 * called before any text is measured or drawn.
 */
using System;
using System.IO;
using System.Reflection;
using iText.IO.Font;
using iText.Kernel.Font;

namespace FluentPDF.Common
{
    public sealed class Fonts
    {
        /// <summary>
        /// Set by AddFontsToDocument and read by CreateFontFile, so CreateFontFile depends on that
        /// call having happened first.
        /// </summary>
        private static string directoryPath;

        internal static PdfFont FontAwesomeRegular;
        internal static PdfFont FontAwesomeSolid;
        internal static PdfFont FontAwesomeBrands;
        internal static PdfFont ModernUIIcons;
        public static PdfFont Math;
        public static PdfFont Regular;
        public static PdfFont Helvetica;

        internal static void AddFontsToDocument()
        {
            directoryPath = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Documents\\Pribedex\\WelveTia\\Fonts");
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(directoryPath);

            FontAwesomeRegular = CreateFontFile("Font Awesome 5 Free-Regular-400.otf");
            FontAwesomeSolid = CreateFontFile("Font Awesome 5 Free-Solid-900.otf");
            FontAwesomeBrands = CreateFontFile("Font Awesome 5 Brands-Regular-400.otf");
            ModernUIIcons = CreateFontFile("Modern-UI-Icons---Drawing.ttf");
            Math = CreateFontFile("StruMathCM.ttf");
            Regular = CreateFontFile("StruCM.ttf");
            Helvetica = CreateFontFile("Helvetica.ttf");
        }

        /// <summary>
        /// The file on disk is rewritten when it is missing or its size differs from the embedded
        /// resource. A matching file is reused as it is.
        /// </summary>
        private static PdfFont CreateFontFile(string fontName)
        {
            var filename = Path.Combine(directoryPath, fontName);
            var stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream($"FluentPDF.Resources.Fonts.{fontName}");

            var fileInfo = new FileInfo(filename);
            if (!fileInfo.Exists || fileInfo.Length != stream?.Length)
            {
                // A second resource stream is opened for the copy. File.Create truncates any
                // existing file before writing.
                var tmpStream = Assembly.GetExecutingAssembly()
                    .GetManifestResourceStream($"FluentPDF.Resources.Fonts.{fontName}");
                using (var file = System.IO.File.Create(filename))
                {
                    CopyStream(tmpStream, file);
                }
                tmpStream?.Dispose();
            }

            // IDENTITY_H encodes text by glyph index, so characters outside single-byte encodings
            // can be shown.
            return PdfFontFactory.CreateFont(filename, PdfEncodings.IDENTITY_H);
        }

        /// <summary>
        /// Copies in 8 KiB blocks until Read returns 0 at end of stream.
        /// </summary>
        private static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[8*1024];
            int len;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0) {
                output.Write(buffer, 0, len);
            }
        }
    }
}
