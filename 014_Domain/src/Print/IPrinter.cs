/*
 * Offers two ways to start printing a file, one named for the current thread, and a query for
 * whether printing is under way.
 */
namespace Domain.Print
{
    public interface IPrinter
    {
        void CurrentThreadPrintFile();
        void PrintFile();
        bool IsPrinting();
    }
}
