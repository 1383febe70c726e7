/*
 * Hands out its single ImageBuilder on every New3DImage call, typed so the chain must start with
 * Width, which clears earlier settings.
 */
using Common.Builders.Size;
using Common.Interfaces.Document;

using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.ViewModels;

namespace PribeDex.Eyeshot.ImageBuilder
{
  public class ImageCreator
  {
    #region Fields

    private readonly ImageBuilder imageBuilder = new ImageBuilder();

    #endregion

    #region Public methods

    public IWidthBuilder<IHeightBuilder<IFileNameBuilder<IImageBuilderFacade>>> New3DImage()
    {
      return imageBuilder;
    }

    #endregion
  }
}
