namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Kinds of super tips.
    /// </summary>
    public enum SupertipType
    {
        /// <summary>
        /// A title and a text, without image or footer.
        /// </summary>
        NoImageNoFooter,
    }
}
