/*
 * Maps a material type to the color it is drawn with in PDF output, as an extension method so
 * callers can write materialType.Color().
 */
using Domain.DataTransferObject.Enums;
using FluentPDF.Enum;
using System;

namespace WelveTia.Print.Element
{
  public static class PdfMaterial
  {
    public static Color Color(this MaterialType materialType)
    {
      switch (materialType)
      {
        // Concrete, timber, cross-laminated timber and orthotropic shells print brown; the steel kinds print orange; an unknown material prints black.
        case MaterialType.Concrete:
          {
            // The full namespace is written because, inside this class, the bare name Color
            // resolves to this method rather than to the enum.
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.Timber:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.CrossLaminatedTimber:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.OrthotropicShell:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.Unknown:
          {
            return FluentPDF.Enum.Color.Black;
          }
        case MaterialType.Steel:
        case MaterialType.SteelRolled:
        case MaterialType.SteelWelded:
          {
            return FluentPDF.Enum.Color.Orange;
          }
        case MaterialType.SteelColdWorked:
          {
            return FluentPDF.Enum.Color.Orange;
          }
        default:
          // Any value matched by no case, such as an integer cast to MaterialType, throws with
          // that value attached.
          throw new ArgumentOutOfRangeException(nameof(materialType), materialType, null);
      }
    }
  }
}
