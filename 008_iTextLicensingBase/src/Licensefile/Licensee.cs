using System;
using Newtonsoft.Json;

namespace iText.Licensing.Base.Licensefile {
    /// <summary>Class that corresponds to the Licensee object in the license file.</summary>
    public sealed class Licensee {
//\cond DO_NOT_DOCUMENT
        [JsonProperty("company")]
        private readonly String company;

        [JsonProperty("name")]
        private readonly String name;

        [JsonProperty("email")]
        private readonly String email;
//\endcond

        public Licensee(string company, string name, string email) {
            this.company = company;
            this.name = name;
            this.email = email;
        }

        /// <summary>Getter for the company field.</summary>
        /// <returns>the company field</returns>
        public string GetCompany() {
            return company;
        }

        /// <summary>Getter for the name field.</summary>
        /// <returns>the name field</returns>
        public string GetName() {
            return name;
        }

        /// <summary>Getter for the email field.</summary>
        /// <returns>the email field</returns>
        public string GetEmail() {
            return email;
        }

//\cond DO_NOT_DOCUMENT
        public override bool Equals(object o) {
            if (this == o) {
                return true;
            }
            if (o == null || GetType() != o.GetType()) {
                return false;
            }

            Licensee licensee = (Licensee) o;

            // A null field equals only another null field, and strings are compared ordinally, so
            // the comparison is case-sensitive.
            if (GetCompany() != null? !GetCompany().Equals(licensee.GetCompany()) : licensee.GetCompany() != null) {
                return false;
            }
            if (GetName() != null? !GetName().Equals(licensee.GetName()) : licensee.GetName() != null) {
                return false;
            }
            return GetEmail() != null? GetEmail().Equals(licensee.GetEmail()) : licensee.GetEmail() == null;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public override int GetHashCode() {
            // The hash combines the same three fields that Equals compares, so equal licensees
            // always get the same hash.
            int result = GetCompany() != null ? GetCompany().GetHashCode() : 0;
            result = 31 * result + (GetName() != null ? GetName().GetHashCode() : 0);
            result = 31 * result + (GetEmail() != null ? GetEmail().GetHashCode() : 0);
            return result;
        }
//\endcond

//\cond DO_NOT_DOCUMENT
        public Licensee Copy() {
            // Strings are immutable, so a shallow copy of the fields gives a fully independent
            // Licensee.
            return new Licensee(company, name, email);
        }
//\endcond
    }
}
