/*
 * Extension helpers for strings, number text and rounding, an assembly's link time, sequences,
 * reflection by dotted property path and WPF list scrolling. They keep no state between calls. The
 * tolerance Round defers to the decimal Round, the three property methods share GetTargetProperty,
 * and ScrollToLast goes through ScrollIntoView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Controls;
using Common.FileManagement;
using Common.Interfaces;
using Common.Interfaces.Math;

namespace Common.ExtensionMethods {
	using Math = System.Math;
	public static class ExtensionMethods {
		/// <summary>
		/// Null or empty input gives an empty string, never null; otherwise "abc" becomes "Abc",
		/// upper-cased under the current culture.
		/// </summary>
		public static string UppercaseFirst(this string stringToSetFirstCharacterToUpperCase) {
			if (string.IsNullOrEmpty(stringToSetFirstCharacterToUpperCase)) {
				return string.Empty;
			}

			char[] characters = stringToSetFirstCharacterToUpperCase.ToCharArray();
			characters[0] = char.ToUpper(characters[0]);
			return new string(characters);
		}

		/// <summary>
		/// Longer strings keep maxLength characters plus "...", so "abcdef" with 3 gives "abc...",
		/// six characters in all.
		/// </summary>
		public static string AbbreviationLongString(this string stringToCheckForAbbreviation, int maxLength) {
			if (maxLength >= stringToCheckForAbbreviation.Length) {
				return stringToCheckForAbbreviation;
			}

			return stringToCheckForAbbreviation.Substring(0, maxLength) + "...";
		}

		/// <summary>
		/// The int fills the first four of sixteen bytes in BitConverter's byte order and the other
		/// twelve stay zero, so distinct integers give distinct Guids.
		/// </summary>
		public static Guid ToGuid(this int value) {
			byte[] bytes = new byte[16];
			BitConverter.GetBytes(value).CopyTo(bytes, 0);
			return new Guid(bytes);
		}

		/// <summary>
		/// Offset 60 of the PE file holds where the PE header starts, and eight bytes past that
		/// lies the link timestamp in seconds since 1970 UTC. Both reads must fall within the 2048
		/// bytes loaded. A null target means local time.
		/// </summary>
		public static DateTime GetLinkerTime(this Assembly assembly, TimeZoneInfo target = null) {
			string filePath = assembly.Location;
			const int c_pe_header_offset = 60;
			const int c_linker_timestamp_offset = 8;

			byte[] buffer = new byte[2048];
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
				stream.Read(buffer, 0, 2048);
			}

			int headerOffset = BitConverter.ToInt32(buffer, c_pe_header_offset);
			int secondsSince1970 = BitConverter.ToInt32(buffer, headerOffset + c_linker_timestamp_offset);
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			DateTime linkTimeUtc = epoch.AddSeconds(secondsSince1970);
			TimeZoneInfo timeZone = target ?? TimeZoneInfo.Local;
			return TimeZoneInfo.ConvertTimeFromUtc(linkTimeUtc, timeZone);
		}

		/// <summary>
		/// Zero counts as positive, so 0 and 5 share a sign while 0 and -1 do not; NaN fails both
		/// tests and gives false.
		/// </summary>
		public static bool SameSign(this double num1, double num2) {
			return (num1 >= 0 && num2 >= 0) ||
			       (num1 < 0 && num2 < 0);
		}

		public static string ToCommaPointString(this double value) {
			return string.Format("{0}", value).Replace(".", ",");
		}

		/// <summary>
		/// Dots are swapped for the current culture's decimal separator before parsing, so "1.5"
		/// reads as 1.5 in a comma culture too; the input must use dots only as the decimal mark.
		/// </summary>
		public static double StringValueDotParser(this string stringToConvertToDouble) {
			string decimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			return double.Parse(stringToConvertToDouble.Replace(".", decimalSeparator));
		}

		/// <summary>
		/// Without a count of decimals it keeps one, as the report's load tables print their loads.
		/// </summary>
		public static double Round(this double value, int decimalNumbers = 1) {
			// Midpoints round to even, so 2.25 gives 2.2 with the default one decimal.
			return Math.Round(value, decimalNumbers);
		}

		public static double Round(this double value, double tolerance) {
			// The decimal count is the digit count of the rounded inverse minus one: 0.01 gives
			// 100, so two decimals, and 0.05 gives 20, so one. Tolerances of one or more give zero
			// decimals.
			double inverse = Math.Round(1 / tolerance, 0);
			if (inverse < 1) {
				return Round(value, 0);
			}

			int decimals = inverse.ToString(CultureInfo.InvariantCulture).Length - 1;
			return Round(value, decimals);
		}

		/// <summary>
		/// Integer digits use up decisiveNumbers first: 12.345 keeps one decimal and gives 12.3,
		/// while 12345.6 rounds to 12346. Below 1 no integer digits count, so 0.01234 keeps three
		/// decimals and gives 0.012.
		/// </summary>
		public static double RoundToDecisive(this double value, int decisiveNumbers = 3) {
			double roundedValue = Math.Floor(Math.Abs(value));

			int valuePlace = 0;
			if (1 <= Math.Abs(value)) {
				valuePlace = roundedValue.ToString().Length;
			}

			return Math.Round(value, Math.Max(0, decisiveNumbers - valuePlace));
		}

		/// <summary>
		/// Each element is held back until another follows, so the last is never yielded. Empty and
		/// single-element sources yield nothing, and the source is read once, lazily.
		/// </summary>
		public static IEnumerable<T> SkipLast<T>(this IEnumerable<T> source) {
			using (IEnumerator<T> iterator = source.GetEnumerator()) {
				if (!iterator.MoveNext()) {
					yield break;
				}

				T previous = iterator.Current;
				while (iterator.MoveNext()) {
					yield return previous;
					previous = iterator.Current;
				}
			}
		}

		public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable) {
			return enumerable == null || !enumerable.Any();
		}

		/// <summary>
		/// OfType drops null elements of first, but nulls passed in second are kept.
		/// </summary>
		public static IEnumerable Append(this IEnumerable first, params object[] second) {
			return first.OfType<object>().Concat(second);
		}

		public static IEnumerable<T> Append<T>(this IEnumerable<T> first, params T[] second) {
			return first.Concat(second);
		}

		public static IEnumerable Prepend(this IEnumerable first, params object[] second) {
			return second.Concat(first.OfType<object>());
		}

		public static IEnumerable<T> Prepend<T>(this IEnumerable<T> first, params T[] second) {
			return second.Concat(first);
		}

		public static IList<T> DeepCopy<T>(this IList<T> listToClone)
			where T : ICloneable<T> {
			return listToClone.Select(item => item.DeepCopy()).ToList();
		}

		/// <summary>
		/// Null or empty input gives 0, where Max alone would throw on an empty sequence; otherwise
		/// the true largest maximum, which may be negative.
		/// </summary>
		public static double GetMaximum<T>(this IEnumerable<T> enumerable)
			where T : IMinMax<double> {
			if (enumerable == null) {
				return 0;
			}

			List<T> list = enumerable.ToList();
			if (!list.Any()) {
				return 0;
			}

			T first = list.First();
			return list.Select(o => o.GetMaximum()).Concat(new[] { first.GetMaximum() }).Max();
		}

		public static double GetMinimum<T>(this IEnumerable<T> enumerable)
			where T : IMinMax<double> {
			if (enumerable == null) {
				return 0;
			}

			List<T> list = enumerable.ToList();
			if (!list.Any()) {
				return 0;
			}

			T first = list.First();
			return list.Select(o => o.GetMinimum()).Concat(new[] { first.GetMinimum() }).Min();
		}

		/// <summary>
		/// A null sequence or a null first element gives ""; otherwise the first element formats
		/// the table for the whole list.
		/// </summary>
		public static string GetStringMessage<T>(this IEnumerable<T> elements)
			where T : ITextTableBuilder<T> {
			if (elements == null) {
				return "";
			}

			List<T> list = elements.ToList();
			if (list.FirstOrDefault() != null) {
				return list.First().GetStringTable(list);
			}

			return "";
		}

		private class TargetProperty {
			public object Target { get; set; }
			public PropertyInfo Property { get; set; }

			public bool IsValid {
				get { return Target != null && Property != null; }
			}
		}

		/// <summary>
		/// For "Size.Width" it finds Size on source, reads source.Size, then looks up Width on that
		/// value's runtime type. A missing property or a null value along the way leaves both
		/// fields null, so IsValid is false. Empty segments, as in "A..B", are skipped.
		/// </summary>
		private static TargetProperty GetTargetProperty(object source, string propertyName) {
			if (!propertyName.Contains(".")) {
				return new TargetProperty {
					Target = source,
					Property = source.GetType().GetProperty(propertyName)
				};
			}

			string[] parts = propertyName.Split('.');
			TargetProperty result = new TargetProperty {
				Target = source,
				Property = source.GetType().GetProperty(parts[0])
			};

			for (int i = 1; i < parts.Length; i++) {
				propertyName = parts[i];
				if (string.IsNullOrEmpty(propertyName)) {
					continue;
				}

				result.Target = result.Property?.GetValue(result.Target, null);
				result.Property = result.Target?.GetType()
					.GetProperty(propertyName);
			}

			return result;
		}

		public static bool HasProperty(this object source, string propertyName) {
			TargetProperty target = GetTargetProperty(source, propertyName);
			return target.Property != null;
		}

		/// <summary>
		/// Null means either an unresolved path or a property whose value is null; SetPropertyValue
		/// likewise ignores a path that does not resolve.
		/// </summary>
		public static object GetPropertyValue(this object source, string propertyName) {
			TargetProperty target = GetTargetProperty(source, propertyName);
			if (!target.IsValid) {
				return null;
			}

			return target.Property.GetValue(target.Target, null);
		}

		public static void SetPropertyValue(this object source, string propertyName, object value) {
			TargetProperty target = GetTargetProperty(source, propertyName);
			if (target.IsValid) {
				target.Property.SetValue(target.Target, value, null);
			}
		}

		private class StructEqualityComparer<T, TKey> : IEqualityComparer<T>
			where TKey : struct {
			private readonly Func<T, TKey> lookup;

			public StructEqualityComparer(Func<T, TKey> lookup) {
				this.lookup = lookup;
			}

			public bool Equals(T x, T y) {
				return lookup(x)
					.Equals(lookup(y));
			}

			public int GetHashCode(T obj) {
				return lookup(obj)
					.GetHashCode();
			}
		}

		public static IEnumerable<T> Distinct<T, TKey>(
			this IEnumerable<T> list, Func<T, TKey> lookup)
			where TKey : struct {
			return list.Distinct(new StructEqualityComparer<T, TKey>(lookup));
		}

		/// <summary>
		/// Returns quietly when the item has no FrameworkElement container yet. Because instance
		/// methods win over extensions, a variable typed as ListBox calls that class's own
		/// ScrollIntoView instead.
		/// </summary>
		public static void ScrollIntoView(this ItemsControl control, object item) {
			if (!(control.ItemContainerGenerator.ContainerFromItem(item) is System.Windows.FrameworkElement container)) {
				return;
			}

			container.BringIntoView();
		}

		public static void ScrollToLast(this ItemsControl control) {
			int count = control.Items.Count;
			if (count == 0) {
				return;
			}

			object lastItem = control.Items[count - 1];
			control.ScrollIntoView(lastItem);
		}
	}
}
