namespace Common.ViewModels.Dialogs.ProgressBox.Builders
{
	/// <summary>
	/// Gives the object size either directly as a number or from an object.
	/// </summary>
	public interface IProgressObjectSizeBuilder
	{
		IProgressIterationsBuilder SetObjectSize(long objectSize);

		IProgressIterationsBuilder SetObjectSize(object objectToFindSizeOf);
	}
}
