using Domain.DataTransferObject.Enums;
using FluentPDF.Enum;
using System;

namespace WelveTia.Print.Element
{
  /// <summary>
  /// Maps each material type to the colour used for it in printed drawings.
  /// </summary>
  public static class PdfMaterial
  {
    public static Color Color(MaterialType materialType)
    {
      switch (materialType)
      {
        // Types A, T, M and TW all print brown; S and Stainless print orange; Alu prints black.
        case MaterialType.A:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.T:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.M:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.TW:
          {
            return FluentPDF.Enum.Color.Brown;
          }
        case MaterialType.Alu:
          {
            return FluentPDF.Enum.Color.Black;
          }
        case MaterialType.S:
          {
            return FluentPDF.Enum.Color.Orange;
          }
        case MaterialType.Stainless:
          {
            return FluentPDF.Enum.Color.Orange;
          }
        // A material type without a case here throws, so each new MaterialType value needs a
        // colour added.
        default:
          throw new ArgumentOutOfRangeException(nameof(materialType), materialType, null);
      }
    }
  }
}
