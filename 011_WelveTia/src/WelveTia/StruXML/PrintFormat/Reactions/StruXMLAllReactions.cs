/*
 * Writes one reaction file. It collects the load combinations calculated for printing and passes
 * them, with every stored load case, point support, line support, grid line and storey, through a
 * builder chain. The chain opens by setting the output path and closes with BuildStruXMLResults.
 */
using System.Linq;
using Common.Interfaces.Document;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.Services.LoadCombinations;
using Domain.Services.StruXML;
using Domain.UnitOfWork;

namespace WelveTia.StruXML.PrintFormat.Reactions;

public class StruXMLAllReactions
{
    private readonly IUnitOfWork unitOfWork;
    private readonly ILoadCombinationService loadCombinationService;
    private readonly IStruXMLBuilder struXMLBuilder;

    public StruXMLAllReactions(IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService, IStruXMLBuilder struXMLBuilder)
    {
        this.unitOfWork = unitOfWork;
        this.loadCombinationService = loadCombinationService;
        this.struXMLBuilder = struXMLBuilder;
    }

    public void Convert(string filePath)
    {
        // ToList fixes the combination set once before it enters the chain.
        var allLoadCombinations = this.loadCombinationService.GetAllCalculatedToPrint().ToList();
        this.struXMLBuilder
            .SetPath(filePath)
            .AddLoadCombinations(allLoadCombinations)
            .AddLoadCases(this.unitOfWork.LoadCaseRepository.GetAll())
            .AddPointSupportsAsLoads(this.unitOfWork.PointSupportRepository.GetAll())
            .AddLineSupportsAsLoads(this.unitOfWork.LineSupportRepository.GetAll())
            .AddAxis(this.unitOfWork.GridLineRepository.GetAll())
            .AddStorey(this.unitOfWork.StoreyRepository.GetAll())
            .BuildStruXMLResults();
    }
}
