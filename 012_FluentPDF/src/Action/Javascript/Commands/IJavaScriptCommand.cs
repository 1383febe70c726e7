/*
 * Supplies a single JavaScript command as a string through GetCommand.
 */
namespace FluentPDF.Action.Javascript.Commands
{
    public interface IJavaScriptCommand
    {
        string GetCommand();
    }
}
