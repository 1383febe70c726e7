/*
 * Wraps one element category as a tree node. Its label comes from a localized text set fetched
 * through the IoC container, and its only child is an ElementDataListViewModel holding one leaf
 * per element of the category. The label is computed inside the base constructor call, so it is
 * resolved before ElementType is stored.
 */
using Common.InversionOfControl.Base;
using Domain.Language.ElementTypes;
using System;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.TreeBrowserData;
using PribeDex.Eyeshot.ViewModels.TreeBrowser.Enums;

namespace PribeDex.Eyeshot.ViewModels.TreeBrowser
{
	public class ElementCategoryDataViewModel : BaseDataViewModel
	{
	    public ElementCategoryDataViewModel(ElementCategoryData elementCategoryData, BaseDataViewModel parent) : base(parent, ElementTypeToNameConverter(elementCategoryData.ElementType), NodeType.ElementType)
		{
			ElementType = elementCategoryData.ElementType;
			Children.Add(new ElementDataListViewModel(elementCategoryData.Elements, this));
		}

		/// <summary>
		/// Fixed at construction; the node never changes category.
		/// </summary>
		public Domain.DataTransferObject.Enums.ElementType ElementType { get; }

        /// <summary>
        /// Maps each listed enum value to its label in ElementTypesLanguage. Any value outside the
        /// ten cases, such as an undefined integer cast to the enum, throws
        /// ArgumentOutOfRangeException, which aborts construction of this node and of the tree
        /// being built around it.
        /// </summary>
        private static string ElementTypeToNameConverter(Domain.DataTransferObject.Enums.ElementType elementType)
        {
            var et = IoC.Get<ElementTypesLanguage>();
            switch (elementType)
            {
                case Domain.DataTransferObject.Enums.ElementType.Unknown:
                    return et.Unknown;
                case Domain.DataTransferObject.Enums.ElementType.Cover:
                    return et.Covers;
                case Domain.DataTransferObject.Enums.ElementType.Wall:
                    return et.Walls;
                case Domain.DataTransferObject.Enums.ElementType.Plate:
                    return et.Plates;
                case Domain.DataTransferObject.Enums.ElementType.ProfiledPlate:
                    return et.ProfiledPlate;
                case Domain.DataTransferObject.Enums.ElementType.Beam:
                    return et.Beams;
                case Domain.DataTransferObject.Enums.ElementType.Column:
                    return et.Columns;
                case Domain.DataTransferObject.Enums.ElementType.Truss:
                    return et.Trusses;
                case Domain.DataTransferObject.Enums.ElementType.FictitiousBar:
                    return et.FictitiousBar;
                case Domain.DataTransferObject.Enums.ElementType.FictitiousShell:
                    return et.FictitiousShell;
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
            }
        }
    }
}
