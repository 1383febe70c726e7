// Stand-in for iText.Licensing.Remote (not served by any registry here): the answer of the licence
// and reporting servers.
using System;

namespace iText.Licensing.Remote.Apigateway {
    public class ApiGatewayResponse {
        private readonly int status;
        private readonly String body;

        public ApiGatewayResponse(int status, String body) {
            this.status = status;
            this.body = body;
        }

        public int GetStatus() {
            return status;
        }

        public String GetBody() {
            return body;
        }
    }
}
