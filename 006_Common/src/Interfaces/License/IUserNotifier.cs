/*
 * Pairs a UserChanged event with a notify method that takes the same arguments.
 */
namespace Common.Interfaces.License
{
	using System;
	using global::Common.Implementations.License;

	public interface IUserNotifier
	{
		event EventHandler<UserInfoEventArgs> UserChanged;

		void NotifyUserChanged(UserInfoEventArgs args);
	}
}
