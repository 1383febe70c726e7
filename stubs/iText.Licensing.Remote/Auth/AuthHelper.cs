// Stand-in for iText.Licensing.Remote (not served by any registry here): what 008 supplies for the
// sign-in to the reporting servers.
using System;

namespace iText.Licensing.Remote.Auth {
    public interface AuthHelper {
        String GetBodyForAuthRequest();

        AuthData ParseAuthData(String toParse);
    }
}
