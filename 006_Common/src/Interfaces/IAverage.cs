namespace Common.Interfaces
{
	/// <summary>
	/// Gives an average of the held values and an average of their absolute values.
	/// </summary>
	public interface IAverage
	{
		double GetAverage();

		double GetAverageAbsolute();
	}
}
