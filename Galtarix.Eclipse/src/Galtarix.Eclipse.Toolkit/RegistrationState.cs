namespace Galtarix.Eclipse.Toolkit
{
    using System.Collections.Generic;

    /// <summary>
    /// What a registration is made of: the user's details the registration dialog gathers.
    /// </summary>
    public class RegistrationState
    {
        #region Properties

        /// <summary>Name of the user.</summary>
        public string UserName { get; set; }

        /// <summary>Company of the user.</summary>
        public string Company { get; set; }

        /// <summary>E-mail address of the user.</summary>
        public string Email { get; set; }

        /// <summary>Serial number of the dongle.</summary>
        public string DongleSN { get; set; }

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
                { "DongleSN", DongleSN },
            };
        }

        #endregion
    }
}
