namespace Common.Implementations.License
{
    using System;
    using Common.Models;

    /// <summary>
    /// The signed-in user, or an empty user after sign-out.
    /// </summary>
    public class UserInfoEventArgs : EventArgs
    {
        public IAuth0User User { get; set; }
    }
}
