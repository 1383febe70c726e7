using Common.Builders.Common;
using Common.Builders.Size;
using Common.Builders.SlideShow.Interfaces;
using Common.Icon;
using Common.InversionOfControl.FluentAPI;
using Common.Interfaces.Document;
using PREFAB.UserManual.ViewModels;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.Builder.Interface
{
  /// <summary>
  /// Builds the user manual tree; each content call places its content under the header added last,
  /// so a section should be added first.
  /// </summary>
  public interface IUserManualBuilder : IBuilder<ITreeViewWithContextViewModel>, IFluentInterface
  {
    /// <summary>
    /// Adds an image that will be located under the last added header.
    /// </summary>
    ISizeBuilder<IPathBuilder<IBuilder<IUserManualBuilder>>> AddImage();

    /// <summary>
    /// Adds text that will be located under the last added header.
    /// You can insert latex directly into the string, it will automatically detect and convert it. 
    /// </summary>
    ISlideShowStringBuilder<IUserManualBuilder> AddText();



    /// <summary>
    /// Adds latex math function that will be located under the last added header.
    /// In the SlideBuilder, the size 'Detail' will ignore the given sizes, and use the standard minimum size instead.
    /// The overview can still make it smaller. Keep this in mind for your PowerPoint generation.
    /// </summary>
    ISlideShowLatexFunctionBuilder<IUserManualBuilder> AddLatexFunction();





    /// <summary>
    /// Adds a section header, that will show up in the table of content automatically.
    /// </summary>
    IXamlSectionBuilder<IUserManualBuilder> AddSection(string sectionText);

    /// <summary>
    /// Adds a subsection header, that will show up in the table of content automatically.
    /// </summary>
    IXamlSectionBuilder<IUserManualBuilder> AddSubSection(string sectionText);

    /// <summary>
    /// Adds a sub-subsection header, that will show up in the table of content automatically.
    /// </summary>
    IXamlSectionBuilder<IUserManualBuilder> AddSubSubSection(string sectionText);

    /// <summary>
    /// Starts a new slide show built in place; the overload below adds one that is already built.
    /// </summary>
    ISlideShowBuilder<IUserManualBuilder> AddSlideShow();

    IUserManualBuilder AddSlideShow(XamlSlideShowViewModel slideShowViewModel);
  }
}
