namespace Common.InversionOfControl
{
	using Common.Interfaces;
	using Common.Math;


    /// <summary>
    /// Builds LaTeX strings for showing values.
    /// </summary>
    public interface ILatexMathFunctions
	{
		/// <summary>
		/// Create the string for a variable with a given value.
		/// Example: "a = 2.641 \frac{mm}{s^2}".
		/// </summary>
		/// <param name="variableName">This is the name of the variable is shown. Example is "F_{xd}".</param>
		/// <param name="value">This is the value of the variable showen.</param>
		/// <param name="numberOfDecimals">This should be a positive number specifying th numbers of decimals showen in the presentation of the value.</param>
		/// <param name="unit">This is the physical unit of the variable. </param>
		/// <param name="maximumValueFromExponential">
		///		When the value of the variable configures, while the show in the presentation changes around the maximum value
		///		the presentation is changed to exponential showing. <example> 1110 => 1,11*10^{3}</example>
		///	</param>
		/// <param name="exponentialPower">
		///		This is the exponential power that the the value is configured with.
		///		<example>1110 =>1,11*10^{3}, then exponentialPower = 3</example>
		/// </param>
		/// <returns>The latex string creted.</returns>
		string CreateVariable(string variableName, double value, int numberOfDecimals = 0, string unit = "",
			int maximumValueFromExponential = 10, int exponentialPower = 3, double? infinity = null);

		/// <summary>
		/// Formats a circle centre (x, y) with the given number of decimals.
		/// </summary>
		string CenterCircle(string variableName, double x, double y, int numberOfDecimals = 0);
	}
}
