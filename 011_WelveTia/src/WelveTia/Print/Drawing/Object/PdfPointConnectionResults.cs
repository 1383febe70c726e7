/*
 * Draws the reactions of the selected shells as point loads and moments, either for the current
 * load combination or for every calculated combination marked for printing. AllLoadCombinations
 * sets the building selector to each combination in turn before drawing, so each pass runs with
 * that combination selected. Each drawing pass keeps only the bar-shell results whose shell
 * belongs to the selection, registers layer memberships, and passes each reaction's force and
 * moment to PdfCanvasPointLoad.
 */
using System;
using System.Linq;
using System.Text;
using Common.Interfaces.Common;
using Domain.Language.PrintElements;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork.Repository.Loads;
using FluentPDF.File;
using WelveTia.Items.Reactions;
using Common.Language.Mechanics;
using WelveTia.Print.Drawing.Object.Load.Point;


namespace WelveTia.Print.Drawing.Object
{
    public class PdfPointConnectionResults : IPrintLoadCombination<PdfPointConnectionResults>, IClear<PdfPointConnectionResults>
    {
        private readonly IBuildingSelector buildingSelector;
        private readonly IPdfBuilder pdfBuilder;
        private readonly ILoadCombinationService loadCombinationService;
        /// <summary>
        /// Set for each combination in AllLoadCombinations and reset to Guid.Empty by Clear.
        /// </summary>
        private Guid loadCombinationGuid;
        private readonly PrintElementsLanguage printElementsLanguage = new PrintElementsLanguage();
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly PointResultsShellSelector pointResultsShellSelector;
        private readonly PdfCanvasPointLoad pdfCanvasPointLoad;


        public PdfPointConnectionResults(IBuildingSelector buildingSelector, ILoadCombinationService loadCombinationService,
            PointResultsShellSelector pointResultsShellSelector, PdfCanvasPointLoad pdfCanvasPointLoad, IPdfBuilder pdfBuilder)
        {
            this.buildingSelector = buildingSelector;
            this.loadCombinationService = loadCombinationService;
            this.pointResultsShellSelector = pointResultsShellSelector;
            this.pdfCanvasPointLoad = pdfCanvasPointLoad;
            this.pdfBuilder = pdfBuilder;
        }

        /// <summary>
        /// Draws with whichever load combination the building selector holds at the time of the
        /// call.
        /// </summary>
        public void SingleLoadCombination()
        {
            Clear();
            CreateLoadsNormalToAxis();
        }

        public void AllLoadCombinations()
        {
            Clear();
            var loadCombinations = loadCombinationService.GetAllCalculatedToPrint();

            foreach (var loadCombination in loadCombinations)
            {
                loadCombinationGuid = loadCombination.Guid;
                // The selector is set before CreateLoadsNormalToAxis, so the reactions for this
                // pass are read with this combination selected.
                buildingSelector.Loads.Set.LoadCombination(loadCombinationGuid);
                CreateLoadsNormalToAxis();
            }
        }

        public PdfPointConnectionResults Clear()
        {
            loadCombinationGuid = Guid.Empty;
            return this;
        }

        private void CreateLoadsNormalToAxis()
        {
            // Collects the Guids of the elements behind the FEM marks of the selected shells. A
            // reaction is kept only if its shell's element Guid is among them.
            var shellsOnPlane = buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid);


            var reactions = pointResultsShellSelector.Convert(buildingSelector.GetReactions.GetAllBarShellResults()).Where(x =>
                shellsOnPlane.Any(femGuid => femGuid == x.Shell.Element.Guid));

            var pointLoadLayer = "PointLoads";
            var momentLayer = "Moments";
            
            // Two membership groups, PointLoadsTags and MomentsTags, each tie one drawing layer to
            // the shared ForceValues layer and are switched on with AllOn.
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name($"{pointLoadLayer}Tags").AllOn().AddLayer(pointLoadLayer).AddLayer("ForceValues").Build();
            pdfBuilder.ContinueCanvas().Layer.AddLayerMembership().Name($"{momentLayer}Tags").AllOn().AddLayer(momentLayer).AddLayer("ForceValues").Build();
            
            foreach (var reaction in reactions)
            {
                var legend = new StringBuilder();

                legend.Append(printElementsLanguage.From).AppendLine(":")
                    .Append(string.Join(", ", reaction.GetConnectedBarNames()));

                // Force and moment are drawn with the same call on different layers and membership
                // names. Both pass empty strings and false flags and use the MultiLeaderReactions
                // setting.
                pdfCanvasPointLoad.Create(reaction.Force, "", pointLoadLayer, $"{pointLoadLayer}Tags", false, false, false, "", "MultiLeaderReactions");
                pdfCanvasPointLoad.Create(reaction.Moment, "", momentLayer, $"{momentLayer}Tags", false, false, false, "", "MultiLeaderReactions");
            }
        }
    }
}
