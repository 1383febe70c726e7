/*
 * Builder step that gives an estimate's size, either as a number or from an object.
 */
namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
    public interface IProgressObjectSizeBuilder 
    {
        IProgressIterationsBuilder SetObjectSize(long inputObjectSize);
        IProgressIterationsBuilder SetObjectSize(object objectToFindSizeOf);
    }
}
