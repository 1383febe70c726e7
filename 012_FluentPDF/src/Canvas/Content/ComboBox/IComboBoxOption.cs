/*
 * Internal view of a combo box entry that can be created and scaled on the canvas. It exposes the
 * text width, its references, its text layers and a Guid. Its Options list holds further entries
 * of the same type.
 */
using FluentPDF.Canvas.Scaling;
using FluentPDF.Common;
using iText.Kernel.Pdf.Canvas;
using iText.Kernel.Pdf.Xobject;
using MoreLinq;
using System;
using System.Collections.Generic;
using iText.Kernel.Geom;

namespace FluentPDF.Canvas.Content.ComboBox
{
    internal interface IComboBoxOption: ICreateCanvasObject, IScaleCanvasObjects
    {
        double TextWidth();
        string GetPreviouslyReference();
        string GetReference();
        string GetTextLayer();
        IEnumerable<string> GetTextLayerNames();
        string GetLastReference();
        Guid Guid { get; }
        List<IComboBoxOption> Options { get; }
        int Length();
    }
} 
