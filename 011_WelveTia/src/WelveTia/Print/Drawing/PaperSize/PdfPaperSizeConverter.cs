/*
 * Turns the drawing paper size from print settings into the PDF library's paper size, and into its
 * width and height in millimetres. The alias below makes PaperSize mean the FluentPDF enum, so the
 * domain enum is written out in full. Both methods read the setting on every call, so a changed
 * setting applies at once.
 */
using System;
using System.Collections.Generic;
using Domain.UnitOfWork;
using FluentPDF.Enum;

namespace WelveTia.Print.Drawing.PaperSize
{
    using PaperSize = FluentPDF.Enum.PaperSize;

    public class PdfPaperSizeConverter
    {
        private readonly IUnitOfWork _unitOfWork;

        public PdfPaperSizeConverter(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        public PaperSize GetPdfDrawingPaperSize()
        {
            // Only A4 to A0 map one to one; any other stored size throws
            // ArgumentOutOfRangeException.
            switch (_unitOfWork.PrintSettingsRepository.GetDrawingPaperSize())
            {
                case Domain.DataTransferObject.Enums.PaperSize.A4:
                    return PaperSize.A4;
                case Domain.DataTransferObject.Enums.PaperSize.A3:
                    return PaperSize.A3;
                case Domain.DataTransferObject.Enums.PaperSize.A2:
                    return PaperSize.A2;
                case Domain.DataTransferObject.Enums.PaperSize.A1:
                    return PaperSize.A1;
                case Domain.DataTransferObject.Enums.PaperSize.A0:
                    return PaperSize.A0;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns the short side first; for example, A3 gives {297, 420}, the ISO 216 size in
        /// millimetres. It goes through GetPdfDrawingPaperSize, so an unmapped setting throws there
        /// before this switch.
        /// </summary>
        public List<double> GetPaperSize()
        {
            switch (GetPdfDrawingPaperSize())
            {
                case PaperSize.A4:
                    return new List<double>() { 210, 297 };
                case PaperSize.A3:
                    return new List<double>() { 297, 420 };
                case PaperSize.A2:
                    return new List<double>() { 420, 594 };
                case PaperSize.A1:
                    return new List<double>() { 594, 841 };
                case PaperSize.A0:
                    return new List<double>() { 841, 1189 };
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
