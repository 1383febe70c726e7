/*
 * Settable user profile with nickname, email, subject, role, first, last and full names, company,
 * initials and a logged-in flag.
 */
namespace Common.Models
{
	using Newtonsoft.Json;

	public interface IAuth0User
	{
		string NickName { get; set; }

		string Email { get; set; }

		string Subject { get; set; }

		string Role { get; set; }

		string LastName { get; set; }
		
		string FirstName { get; set; }
		
		string FullName { get; set; }

		string CompanyName { get; set; }

		string Initials { get; set; }
		
		bool LoggedIn { get; set; }
	}
}
