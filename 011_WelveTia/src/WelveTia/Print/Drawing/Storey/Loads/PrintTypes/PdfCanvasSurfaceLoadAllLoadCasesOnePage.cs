/*
 * Two thin wrappers around the same PdfStoreySurfaceLoads drawer: one draws surface loads for load
 * cases, the other for load combinations. Each Draw makes exactly one call.
 */
using WelveTia.Print.Drawing.Object.Load.Line;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;

namespace WelveTia.Print.Drawing.Storey.Loads.PrintTypes
{
    public class PdfCanvasSurfaceLoadAllLoadCasesOnePage : PdfLoadBuilder<PdfCanvasSurfaceLoadAllLoadCasesOnePage>
    {
        private readonly PdfStoreySurfaceLoads pdfStoreySurfaceLoads;

        public PdfCanvasSurfaceLoadAllLoadCasesOnePage(PdfStoreySurfaceLoads pdfStoreySurfaceLoads)
        {
            this.pdfStoreySurfaceLoads = pdfStoreySurfaceLoads;
        }

        public void Draw()
        {
            pdfStoreySurfaceLoads.CreateLoadCases();
        }
    }

    /// <summary>
    /// This class also passes PdfCanvasSurfaceLoadAllLoadCasesOnePage as the generic argument of
    /// PdfLoadBuilder.
    /// </summary>
    public class PdfCanvasSurfaceLoadAllLoadCombinationsOnePage : PdfLoadBuilder<PdfCanvasSurfaceLoadAllLoadCasesOnePage>
    {
        private readonly PdfStoreySurfaceLoads pdfStoreySurfaceLoads;

        public PdfCanvasSurfaceLoadAllLoadCombinationsOnePage(PdfStoreySurfaceLoads pdfStoreySurfaceLoads)
        {
            this.pdfStoreySurfaceLoads = pdfStoreySurfaceLoads;
        }

        public void Draw()
        {
            pdfStoreySurfaceLoads.CreateLoadCombinations();
        }
    }
}
