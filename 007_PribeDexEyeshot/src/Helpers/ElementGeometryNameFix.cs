/*
 * Makes element marks unique by grouping geometries on their mark, ignoring case, and suffixing
 * every member of a shared group with its 1-based position in input order. For example, "B1",
 * "b1", "C2" become "B1.1", "b1.2", "C2".
 */
using System;
using System.Collections.Generic;
using PribeDex.Eyeshot.ModelBuilderData;

namespace PribeDex.Eyeshot.Helpers
{
  public class ElementGeometryNameFix
  {
    public void FixNames(IEnumerable<ElementGeometry> elements)
    {
      if (elements == null) throw new ArgumentNullException(nameof(elements));
      Dictionary<string, List<ElementGeometry>> dict = new Dictionary<string, List<ElementGeometry>>(StringComparer.OrdinalIgnoreCase);
      foreach (var e in elements)
      {
        // Null entries are skipped, and a null mark is grouped with empty marks.
        if (e == null) continue;
        var key = e.ElementMark ?? string.Empty;
        if (!dict.TryGetValue(key, out var list))
        {
          list = new List<ElementGeometry>(4);
          dict.Add(key, list);
        }
        list.Add(e);
      }
      foreach (var group in dict.Values)
      {
        if (group.Count <= 1) continue;
        for (int i = 0; i < group.Count; i++)
        {
          var baseName = group[i].ElementMark ?? string.Empty;
          group[i].ElementMark = $"{baseName}.{i + 1}";
        }
      }
    }
  }
}
