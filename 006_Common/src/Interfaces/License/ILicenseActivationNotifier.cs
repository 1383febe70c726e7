/*
 * Pairs a LicenseChanged event with a notify method that takes the same event arguments the event
 * carries.
 */
namespace Common.Interfaces.License
{
	using System;
	using global::Common.Implementations.License;

	public interface ILicenseActivationNotifier
	{
		event EventHandler<LicenseActivationEventArgs> LicenseChanged;

		void NotifyLicenseChanged(LicenseActivationEventArgs args);
	}
}
