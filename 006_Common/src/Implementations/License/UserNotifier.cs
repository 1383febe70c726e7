namespace Common.Implementations.License
{
    using System;
    using Common.Interfaces.License;

    /// <summary>
    /// Passes a user change (sign-in, sign-out) on to everyone listening to UserChanged.
    /// </summary>
    public class UserNotifier : IUserNotifier
    {
        public event EventHandler<UserInfoEventArgs> UserChanged;

        public void NotifyUserChanged(UserInfoEventArgs args)
        {
            UserChanged?.Invoke(this, args);
        }
    }
}
