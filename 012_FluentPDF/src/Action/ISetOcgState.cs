/*
 * Collects the layers to turn on, off or toggle. Each adder takes one name or a list and chains,
 * and the inherited build step finishes. ExcelTableExport uses it to swap its open and close
 * layers.
 */
using System;
using System.Collections.Generic;
using FluentPDF.Action.Javascript.Commands;
using FluentPDF.Common;

namespace FluentPDF.Action
{
    public interface ISetOcgState<out TBuilder> : IBuilder<TBuilder>, IFluentInterface
    {
        ISetOcgState<TBuilder> AddOnLayers(List<string> layers);
        ISetOcgState<TBuilder> AddOnLayers(string layer);
        ISetOcgState<TBuilder> AddOffLayers(List<string> layers);
        ISetOcgState<TBuilder> AddOffLayers(string layer);
        ISetOcgState<TBuilder> AddToggleLayers(List<string> layers);
        ISetOcgState<TBuilder> AddToggleLayers(string layer);
    }
}
