using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// The loads that covers pass on to their elements in one load case (files 500 and 501).
/// </summary>
public class LoadCaseResult
{
    public Guid LoadCase { get; set; }

    public List<CoverResult> CoverResults { get; set; } = new();
}

/// <summary>
/// The load sections one cover puts on one element.
/// </summary>
public class CoverResult
{
    public Guid ShellBarId { get; set; }

    public Guid CoverOriginatedGuid { get; set; }

    public List<SectionResult> SectionResults { get; set; } = new();
}
