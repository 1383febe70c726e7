/*
 * Reports page margins for an iText layout Document, dividing the document's margins by
 * Conversion.PointToMillimeterFloat. When constructed with a null document, fixed defaults are
 * returned instead. The top default is 120 divided by that factor, while bottom, left and right
 * return 20 unconverted.
 */
using iText.Layout;

namespace FluentPDF.Common.Size
{
    public class DocumentMargin
    {
        private readonly Document document;
        private readonly bool defaultMargins;

        public DocumentMargin(Document document)
        {
            this.document = document;
            if (document == null)
            {
                // The null check is made once here. Later calls never touch document when the
                // defaults are in use.
                defaultMargins = true;
            }
        }

        public float GetTopMargin()
        {
            if (defaultMargins)
            {
                return 120f / Conversion.PointToMillimeterFloat;
            }
            return document.GetTopMargin()/ Conversion.PointToMillimeterFloat;
        }

        public float GetBottomMargin()
        {
            if (defaultMargins)
            {
                return 20f;
            }
            return document.GetBottomMargin() / Conversion.PointToMillimeterFloat;
        }

        public float GetLeftMargin()
        {
            if (defaultMargins)
            {
                return 20f;
            }
            return document.GetLeftMargin() / Conversion.PointToMillimeterFloat;
        }

        public float GetRightMargin()
        {
            if (defaultMargins)
            {
                return 20f;
            }
            return document.GetRightMargin() / Conversion.PointToMillimeterFloat;
        }
    }
}
