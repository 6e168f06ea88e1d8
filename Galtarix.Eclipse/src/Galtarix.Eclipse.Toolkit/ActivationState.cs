namespace Galtarix.Eclipse.Toolkit
{
    using System.Collections.Generic;

    /// <summary>
    /// What an activation is made of: the user's and the product's details the activation dialog
    /// gathers, and whether a licence is active already.
    /// </summary>
    public class ActivationState
    {
        #region Properties

        /// <summary>Name of the user.</summary>
        public string UserName { get; set; }

        /// <summary>Company of the user.</summary>
        public string Company { get; set; }

        /// <summary>E-mail address of the user.</summary>
        public string Email { get; set; }

        /// <summary>Part number of the product, "XX-XXXX-XXXX".</summary>
        public string PartNumber { get; set; }

        /// <summary>Serial number of the product.</summary>
        public string SerialNumber { get; set; }

        /// <summary>Product code.</summary>
        public string ProductCode { get; set; }

        /// <summary>Licence code.</summary>
        public string LicenseCode { get; set; }

        /// <summary>True when a licence is active, so the activation updates it.</summary>
        public bool LicenseActive { get; set; }

        /// <summary>Name of the product, as the dialog's caption shows it.</summary>
        public string OEMName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The fields of the request sent to the licence server.
        /// </summary>
        public IDictionary<string, string> GetFields()
        {
            return new Dictionary<string, string>
            {
                { "UserName", UserName },
                { "Company", Company },
                { "Email", Email },
                { "PartNumber", PartNumber },
                { "SerialNumber", SerialNumber },
                { "ProductCode", ProductCode },
                { "LicenseCode", LicenseCode },
            };
        }

        #endregion
    }
}
