/*
 * Describes a fluent image builder: every setting method returns IImageBuilderFacade so calls can
 * be chained, and the void Build call ends the chain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Common.InversionOfControl.FluentAPI;

namespace PribeDex.Eyeshot.ImageBuilder
{
    public interface IImageBuilderFacade : IFluentInterface
    {
        IImageBuilderFacade HighlightedColor(Color color);

        IImageBuilderFacade FadedElements(List<Guid> elementGuids);

        IImageBuilderFacade OpacityFadedElements(double opacity);

        IImageBuilderFacade ColorBasedOnUtilization();

        void Build();
    }
}
