// Stand-in for iText.Licensing.Remote (not served by any registry here): the sign-in answer of the
// reporting servers; the stand-in never receives one.
namespace iText.Licensing.Remote.Auth {
    public class AuthData {
    }
}
