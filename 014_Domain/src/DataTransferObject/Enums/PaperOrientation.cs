/*
 * Paper orientation: best-fitted smallest size, best-fitted orientation, landscape or portrait.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum PaperOrientation
    {
        BestFittedSmallestPaperSize = 1,

        PaperOrientationBestFitted = 2,
        
        Landscape = 3,
        
        Portrait = 4,
    }
}
