/*
 * Fluent builder that produces a 3D preview image through the shared Eyeshot view model taken from
 * IoC. The returned interface types force the calls Width, Height and FileName in that order, then
 * any styling options, then Build. Every method except Build only writes into the view model's
 * ImageSettings. Build alone renders, so settings from one chain persist until the next Width call
 * clears them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common.Builders.Size;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Document;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.ViewModels;

namespace PribeDex.Eyeshot.ImageBuilder
{
  public class ImageBuilder : IImageBuilderFacade, IWidthBuilder<IHeightBuilder<IFileNameBuilder<IImageBuilderFacade>>>,
    IHeightBuilder<IFileNameBuilder<IImageBuilderFacade>>, IFileNameBuilder<IImageBuilderFacade>
  {
    private readonly IEyeshotViewModel eyeshotViewModel = IoC.Get<IEyeshotViewModel>();

    public IImageBuilderFacade FadedElements(List<Guid> elementGuids)
    {
      // Replaces the faded set rather than adding to it.
      eyeshotViewModel.ImageSettings.FadedElements.Clear();
      foreach (Guid guid in elementGuids)
        eyeshotViewModel.ImageSettings.FadedElements.Add(guid);

      return this;
    }

    public IImageBuilderFacade HighlightedColor(Color color)
    {
      eyeshotViewModel.ImageSettings.ColorHighlightedElements = true;
      eyeshotViewModel.ImageSettings.HighlightedElementsColor = color;

      return this;
    }

    public IImageBuilderFacade OpacityFadedElements(double opacity)
    {
      eyeshotViewModel.ImageSettings.OpacitySecondaryElements = opacity;

      return this;
    }

    public IImageBuilderFacade ColorBasedOnUtilization()
    {
      eyeshotViewModel.ImageSettings.ColorBasedOnUtilization = true;

      return this;
    }

    public void Build()
    {
      // The current display mode is saved so that hidden-lines mode, used only when elements are
      // faded, is undone after the picture is saved.
      devDept.Eyeshot.displayType displayType = eyeshotViewModel.PrefabViewport.DisplayMode;
      if (eyeshotViewModel.ImageSettings.FadedElements.Any())
        eyeshotViewModel.PrefabViewport.DisplayMode = devDept.Eyeshot.displayType.HiddenLines;
      eyeshotViewModel.SavePreviewPicture();
      eyeshotViewModel.PrefabViewport.DisplayMode = displayType;
    }

    public IHeightBuilder<IFileNameBuilder<IImageBuilderFacade>> Width(double width)
    {
      // Width starts each chain, so it resets every setting left from the previous image.
      eyeshotViewModel.ImageSettings.Clear();
      eyeshotViewModel.ImageSettings.ImageWidth = width;

      return this;
    }

    public IFileNameBuilder<IImageBuilderFacade> Height(double height)
    {
      eyeshotViewModel.ImageSettings.ImageHeight = height;

      return this;
    }

    public IImageBuilderFacade FileName(string fileName)
    {
      eyeshotViewModel.ImageSettings.FileName = fileName;

      return this;
    }

    /// <summary>
    /// Explicit implementation of the fluent interface member; it returns the runtime type.
    /// </summary>
    Type IFluentInterface.GetType()
    {
      return GetType();
    }
  }
}
