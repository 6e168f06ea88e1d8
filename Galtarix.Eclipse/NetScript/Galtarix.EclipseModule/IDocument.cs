namespace Galtarix.EclipseModule
{
    /// <summary>
    /// A document as a validation script reads it.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// The value the document holds for the index field of the given name; empty when none.
        /// </summary>
        string GetIndexDataValue(string label);
    }
}
