namespace Galtarix.Eclipse.CommonException
{
    using System;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Creates the exception for a member of one of the error enums: its ErrorCode is the member's
    /// value and its message the text kept for it in ExceptionMessages.
    /// </summary>
    public static class ExceptionFactory
    {
        private static readonly ResourceManager m_resourceManager =
            new ResourceManager("Galtarix.Eclipse.CommonException.ExceptionMessages", typeof(ExceptionFactory).Assembly);

        /// <summary>
        /// Creates the exception for the error.
        /// </summary>
        /// <param name="error">Member of an error enum</param>
        /// <param name="args">Values for the placeholders of the message</param>
        public static EclipseCommonException CreateException(Enum error, params object[] args)
        {
            string message = m_resourceManager.GetString(error.GetType().Name + "_" + error, CultureInfo.CurrentUICulture) ?? error.ToString();
            if (args != null && args.Length > 0)
            {
                message = string.Format(message, args);
            }
            return new EclipseCommonException(Convert.ToInt32(error, CultureInfo.InvariantCulture), message);
        }
    }
}
