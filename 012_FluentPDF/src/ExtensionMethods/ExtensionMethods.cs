/*
 * Numeric rounding helpers, a reflection field reader, and mappings of the alignment enums to the
 * fractions 0, 0.5 and 1.
 */
using System;
using System.Linq;
using System.Reflection;
using FluentPDF.Enum;

namespace FluentPDF.ExtensionMethods
{
	public static class ExtensionMethods
	{

		public static double Round(this double value, int decimalNumbers)
		{
			return Math.Round(value, decimalNumbers);
		}

		/// <summary>
		/// Rounds to a count of significant digits by subtracting the digit count of the rounded
		/// integer part from the decimals. For example, 123.456 with 5 gives 2 decimals, so 123.46.
		/// Below 1 no integer digits count, so 0.12345 with 3 gives 0.123. The decimals never drop
		/// below 0.
		/// </summary>
		public static double RoundToDecisive(this double value, int decisiveNumbers)
		{
			double integerPart = Math.Abs(value).Round(0);
			int numberIntegerPart = 0;
			if (Math.Abs(value) >= 1)
			{
				numberIntegerPart = integerPart.ToString().Length;
			}

			
			return Math.Round(value, Math.Max(0, decisiveNumbers - numberIntegerPart));
		}

		/// <summary>
		/// Finds an instance field, public or not, on the runtime type. A missing field gives null
		/// when T is a reference type.
		/// </summary>
		public static T GetFieldValue<T>(this object obj, string name)
		{
			// Set the flags so that private and public fields from instances will be found
			var bindingFlags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public;
			var field = obj.GetType().GetField(name, bindingFlags);
			return (T)field?.GetValue(obj);
		}

		public static double ToValue(this FluentPDF.Enum.HorizontalAlignment horizontalAlignment)
		{
			switch (horizontalAlignment)
			{
				case HorizontalAlignment.Left:
					return 0;
				case HorizontalAlignment.Center:
					return 0.5;
				case HorizontalAlignment.Right:
					return 1;
				default:
					throw new ArgumentOutOfRangeException(nameof(horizontalAlignment), horizontalAlignment, null);
			}
		}

		public static double ToValue(this FluentPDF.Enum.VerticalAlignment verticalAlignment)
		{
			switch (verticalAlignment)
			{
				case VerticalAlignment.Bottom:
					return 0;
				case VerticalAlignment.Middle:
					return 0.5;
				case VerticalAlignment.Top:
					return 1;
				default:
					throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
			}
		}

	}

}
