/*
 * Builder step that fixes the iteration count and then offers the message options.
 */
namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
    public interface IProgressIterationsBuilder
    {
        IProgressReadingMessage SetIterations(int iterations);
    }
}
