/*
 * Writes the load-combination equilibrium check into the PDF being built, one block of pages for
 * each calculated load combination. Each block starts on a landscape page with headings and the
 * load case table. A portrait page follows with the point and line support reaction tables. A last
 * portrait page holds the sum table, which sets the applied force and moment against those
 * reaction sums. Totals move through context objects: sums are read from each context or table
 * only after its table has been added, so that order must be kept.
 */
using System;
using System.Linq;
using Common.ExtensionMethods;
using Common.Language.Mechanics;
using Domain.Models.Dimension.Loads;
using Domain.Services.LoadCombinations;
using FluentPDF.Enum;
using FluentPDF.File;
using WelveTia.Print.Equilibrium.FullStructure.Tables.Supports;
using WelveTia.Services.LoadCombinations.Equilibrium.LoadTypes;
using WelveTia.Services.Supports.Objects;
using PREFAB.Print.Tables.Equilibrium.FullStructure.Tables.Supports.LineSupport;

namespace WelveTia.Print.Equilibrium.FullStructure.Tables.LoadCombination
{
  public class EquilibriumLoadCombination
  {
    private readonly IPdfBuilder pdfBuilder;
    private readonly ILoadCombinationService loadCombinationService;
    private readonly PointSupportEquilibriumTable pointSupportEquilibriumTable;
    private readonly LineSupportEquilibriumTable lineSupportEquilibriumTable;
    private readonly LoadCombinationEquilibriumSum loadCombinationEquilibriumSum;
    private readonly ForcesMomentAroundOrigo forcesMomentAroundOrigo;

    /// <summary>
    /// Supplies the localized words used for the section headings.
    /// </summary>
    private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
    private readonly LoadCaseEquilibriumTable loadCaseEquilibriumTable;

    public EquilibriumLoadCombination(
      IPdfBuilder pdfBuilder,
      ILoadCombinationService loadCombinationService,
      PointSupportEquilibriumTable pointSupportEquilibriumTable,
      LineSupportEquilibriumTable lineSupportEquilibriumTable,
      LoadCombinationEquilibriumSum loadCombinationEquilibriumSum,
      ForcesMomentAroundOrigo forcesMomentAroundOrigo, LoadCaseEquilibriumTable loadCaseEquilibriumTable)
    {
      this.pdfBuilder = pdfBuilder;
      this.loadCombinationService = loadCombinationService;
      this.pointSupportEquilibriumTable = pointSupportEquilibriumTable;
      this.lineSupportEquilibriumTable = lineSupportEquilibriumTable;
      this.loadCombinationEquilibriumSum = loadCombinationEquilibriumSum;
      this.forcesMomentAroundOrigo = forcesMomentAroundOrigo;
      this.loadCaseEquilibriumTable = loadCaseEquilibriumTable;
    }

    /// <summary>
    /// The force argument is only handed on to the load case table through its context.
    /// </summary>
    public void AddLoadCombinationsEquilibriumCheck(Forces3D force)
    {
      // Support results are fetched once before the loop and are indexed by load-combination Guid
      // inside it.
      var pointSupports = forcesMomentAroundOrigo.PointSupportForces();
      var lineSupports = forcesMomentAroundOrigo.LineSupportForces();
      // Keeps the top-level heading to a single appearance, just before the first combination;
      // with no calculated combinations nothing at all is written.
      bool loadCombination = false;

      foreach (var loadCombinationSelected in loadCombinationService.GetAllCalculated())
      {
        pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsLandScape();

        if (!loadCombination)
        {
          // The reference name lets other parts of the document link to this section.
          pdfBuilder.Add.Section(SectionType.Section).Append(mechanicsLanguage.LoadCombinations.UppercaseFirst()).ReferenceForThis("LoadCombinationControl")
            .AddToDocumentHere();

          loadCombination = true;
        }

        // The subsection links to the combination's Guid and can itself be targeted as "Control"
        // followed by that Guid.
        pdfBuilder.Add.Section(SectionType.SubSection).Append(loadCombinationSelected.Name)
          .Action.ReferenceTo(loadCombinationSelected.Guid.ToString())
          .ReferenceForThis($"Control{loadCombinationSelected.Guid}")
          .AddToDocumentHere();

          pdfBuilder.Add.Section(SectionType.Sub2Section).Append(mechanicsLanguage.LoadCases.UppercaseFirst()).AddToDocumentHere();

        LoadCaseEquilibriumTableContext context = new LoadCaseEquilibriumTableContext
        {
          LoadCombination = loadCombinationSelected, Forces = force
        };

        // SumForce and SumMoment are read from this context only after this call, when the sum
        // table is built.
        loadCaseEquilibriumTable.AddToDocumentHere(context);
        
        pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();
        // Keeps a default-constructed Forces3D when there are no point supports, so the sum table
        // always gets a value.
        Forces3D sumPointSupport = new Forces3D();

        if (pointSupports.Any())
        {
          SupportEquilibriumTableContext pointSupportEquilibriumTableContext = new SupportEquilibriumTableContext
          {
            LoadCombinationGuid = loadCombinationSelected.Guid,
            SupportWithLoadCombinationResults = pointSupports[loadCombinationSelected.Guid]
          };

          pointSupportEquilibriumTable.AddToDocumentHere(pointSupportEquilibriumTableContext);
          // The reaction sum is read from the table's own Context straight after the table is
          // added.
          sumPointSupport = pointSupportEquilibriumTable.Context.SumReactions;
        }

        Forces3D sumLineSupport = new Forces3D();

        if (lineSupports.Any())
        {
          SupportEquilibriumTableContext lineSupportEquilibriumTableContext = new SupportEquilibriumTableContext
          {
            LoadCombinationGuid = loadCombinationSelected.Guid,
            SupportWithLoadCombinationResults = lineSupports[loadCombinationSelected.Guid]
          };

          lineSupportEquilibriumTable.AddToDocumentHere(lineSupportEquilibriumTableContext);
          // Read the same way as the point support sum, from the line support table's Context
          // after it is added.
          sumLineSupport = lineSupportEquilibriumTable.Context.SumReactions;
        }

        pdfBuilder.Add.Page().NewPage(PaperSize.A4).IsPortrait();

        loadCombinationEquilibriumSum.CreateTable(
          loadCombinationSelected.Guid,
          new Forces3D(context.SumForce, context.SumMoment),
          sumPointSupport,
          sumLineSupport);
      }
    }
  }
}
