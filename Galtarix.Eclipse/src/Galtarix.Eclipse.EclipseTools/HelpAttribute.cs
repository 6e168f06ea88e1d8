namespace Galtarix.Eclipse.EclipseTools
{
    using System;

    /// <summary>
    /// Names the help topic of a form, which F1 opens.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HelpAttribute : Attribute
    {
        private readonly HelpID m_helpID;

        /// <summary>
        /// The form's help topic.
        /// </summary>
        public HelpAttribute(HelpID helpID)
        {
            m_helpID = helpID;
        }

        /// <summary>
        /// The help topic.
        /// </summary>
        public HelpID HelpID
        {
            get { return m_helpID; }
        }
    }
}
