using FluentPDF.Common;
using FluentPDF.Table.Interface;
using iText.Kernel.Geom;
using iText.Layout.Element;

namespace FluentPDF.Table.HorizontalLine
{
}
