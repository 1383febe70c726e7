namespace Common.Interfaces.Styles
{
	using System.Windows.Input;

	/// <summary>
	/// Defines the <see cref="ISaveSettings"/>
	/// </summary>
	public interface ISaveSettings
	{
		/// <summary>
		/// Gets or sets a value indicating whether IsSaveSettingsIconVisible.
		/// </summary>
		bool IsSaveSettingsIconVisible { get; set; }

		/// <summary>
		/// Gets or sets the SaveSettingsCommand.
		/// </summary>
		ICommand SaveSettingsCommand { get; set; }
	}
}
