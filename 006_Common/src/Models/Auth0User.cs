namespace Common.Models
{
	/// <summary>
	/// The signed-in user's profile as the sign-in token gives it. An empty user (no arguments) is
	/// the signed-out state.
	/// </summary>
	public class Auth0User : IAuth0User
	{
		public Auth0User()
		{
		}

		public Auth0User(string nickName, string email, string subject, string role, string lastName, string firstName)
		{
			NickName = nickName;
			Email = email;
			Subject = subject;
			Role = role;
			LastName = lastName;
			FirstName = firstName;
			FullName = $"{firstName} {lastName}".Trim();
			Initials = $"{FirstLetter(firstName)}{FirstLetter(lastName)}".ToUpperInvariant();
		}

		private static string FirstLetter(string name) => string.IsNullOrEmpty(name) ? string.Empty : name[..1];

		public string NickName { get; set; }

		public string Email { get; set; }

		public string Subject { get; set; }

		public string Role { get; set; }

		public string LastName { get; set; }

		public string FirstName { get; set; }

		public string FullName { get; set; }

		public string CompanyName { get; set; }

		public string Initials { get; set; }

		public bool LoggedIn { get; set; }
	}
}
