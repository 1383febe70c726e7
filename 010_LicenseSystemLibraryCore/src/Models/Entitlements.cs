/*
 * Holds lists of feature names and limitation names, both starting empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace LicenseSystemLibrary.Core.Models;

public class Entitlements
{
    public ICollection<string> Features { get; set; } = new List<string>();
    public ICollection<string> Limitations { get; set; } = new List<string>();

    /// <summary>
    /// Produces text such as "Features: [a, b], Limitations: []". A collection set to null through
    /// its setter prints as empty brackets.
    /// </summary>
    public override string ToString()
    {
        var featuresString = string.Join(", ", Features ?? new List<string>());
        var limitationsString = string.Join(", ", Limitations ?? new List<string>());

        return $"Features: [{featuresString}], Limitations: [{limitationsString}]";
    }
}
