/*
 * Supplies sample data for showing the tree view at design time. It calls the base constructor
 * with an empty list, so the base loop creates no nodes. It then adds sample content items to
 * XamlViewModels and builds the tree by hand. The sample items therefore do not appear in the
 * tree, which holds fixed placeholder headers instead.
 */
using System.Collections.Generic;
using Common.Builders.SlideShow;
using Common.Builders.SlideShow.Text;
using Common.Icon;
using MahApps.Metro.IconPacks;
using PREFAB.UserManual.Builder.Interface;
using PREFAB.UserManual.ViewModels.XamlViewModels;

namespace PREFAB.UserManual.ViewModels
{
    public class TreeViewWithContextViewModelDesign : TreeViewWithContextViewModel
    {
        #region Properties

        /// <summary>
        /// Each read builds a new instance from an empty list, so two reads never return the same
        /// object.
        /// </summary>
        public static TreeViewWithContextViewModelDesign Instance =>
            new TreeViewWithContextViewModelDesign(new List<IXamlViewModel>());

        #endregion

        #region Constructor

        public TreeViewWithContextViewModelDesign(List<IXamlViewModel> xamlItems) : base(xamlItems)
        {
            // Font sizes fall with heading depth: 36 for a section, 28 for a subsection and 20 for
            // a subsubsection, giving one sample of each heading level.
            XamlViewModels.Add(new XamlSectionViewModel(new SlideShowString
                {
                    Text = "Section",
                    TextStyleObject = new TextStyle
                    {
                        Size = 36,
                        IsItalic = false,
                        IsBold = true,
                        Color = "Default",
                        IsUnderline = false
                    }
                }
            ));
            XamlViewModels.Add(new XamlSubSectionViewModel(new SlideShowString
                {
                    Text = "SubSection",
                    TextStyleObject = new TextStyle
                    {
                        Size = 28,
                        IsItalic = false,
                        IsBold = true,
                        Color = "Default",
                        IsUnderline = false
                    }
                }
            ));
            XamlViewModels.Add(new XamlSubSubSectionViewModel(new SlideShowString
                {
                    Text = "SubSubSection",
                    TextStyleObject = new TextStyle
                    {
                        Size = 20,
                        IsItalic = false,
                        IsBold = true,
                        Color = "Default",
                        IsUnderline = false
                    }
                }
            ));
            // A long placeholder paragraph. As a body item, the tree-building loop would skip it
            // even if it were passed to the constructor.
            XamlViewModels.Add(new XamlStringViewModel(new SlideShowString
                {
                    Text =
                        "Lorem ipsum dolor sit amet, consectetur adipiscing elit." +
                        " Curabitur ac diam est. Nulla condimentum aliquet vestibulum." +
                        " Sed et massa in elit auctor sodales. Duis vehicula enim id odio" +
                        " feugiat semper. Nulla ultrices nisl sit amet sem auctor mattis." +
                        " Vivamus leo libero, gravida mollis turpis vel, iaculis ultricies ligula." +
                        " Quisque ullamcorper velit ac porttitor egestas." +
                        " Donec eget rutrum neque. Quisque id leo non erat accumsan cursus eu ac turpis." +
                        " Mauris et facilisis justo, in auctor purus. Donec in odio eu enim lacinia elementum quis sed sapien." +
                        " Vestibulum sed diam sed turpis malesuada consequat vel ut quam." +
                        " Sed quis porttitor lacus. Integer."
                }
            ));
            // A LaTeX formula sample; the backslashes are doubled because this is a regular, not
            // verbatim, string literal.
            XamlViewModels.Add(new XamlLatexFunctionViewModel("\\alpha_{cc} / \\gamma_s"));


            // Only this first branch gets icons; the second and third top-level nodes show headers
            // alone, so the preview has nodes both with and without icons.
            var designViewModel11 = new TreeViewLevelViewModel
            {
                Header = "Section1_1",
                Icon = new IconViewModel(PackIconFontAwesomeKind.TachometerAltSolid)
                {
                    Color = Common.Enum.Color.Unknown
                }
            };
            var designViewModel21 = new TreeViewSubLevelViewModel
            {
                Header = "Section2_1",
                Icon = new IconViewModel(PackIconFontAwesomeKind.TableSolid)
                {
                    Color = Common.Enum.Color.Unknown
                }
            };
            var designViewModel31 = new TreeViewSubLevelViewModel
            {
                Header = "Section3_1",
                Icon = new IconViewModel(PackIconFontAwesomeKind.AmbulanceSolid)
                {
                    Color = Common.Enum.Color.Unknown
                }
            };
            // designViewModel21 is typed as TreeViewSubLevelViewModel, so the add goes into its
            // own hiding collection rather than the base one. The result is the chain Section1_1 >
            // Section2_1 > Section3_1.
            designViewModel11.UserManualTreeView.Add(designViewModel21);
            designViewModel21.UserManualTreeView.Add(designViewModel31);

            var designViewModel12 = new TreeViewLevelViewModel
            {
                Header = "Section1_2"
            };
            var designViewModel22 = new TreeViewSubLevelViewModel
            {
                Header = "Section2_2"
            };
            designViewModel12.UserManualTreeView.Add(designViewModel22);

            // Left without children, so the preview also has a leaf node at the top level.
            var designViewModel13 = new TreeViewLevelViewModel
            {
                Header = "Section1_3"
            };
            // The order of these adds fixes the display order of the three top-level nodes.
            UserManualTreeView.Add(designViewModel11);
            UserManualTreeView.Add(designViewModel12);
            UserManualTreeView.Add(designViewModel13);
        }

        #endregion
    }
}
