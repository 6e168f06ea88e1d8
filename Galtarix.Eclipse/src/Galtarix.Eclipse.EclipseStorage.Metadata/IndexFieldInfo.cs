namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// What the storage keeps about the kinds of index fields.
    /// </summary>
    public class IndexFieldInfo
    {
        /// <summary>
        /// The kind of an index field: the values it takes and how they are keyed.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Any text, keyed in a text box.
            /// </summary>
            Regular,

            /// <summary>
            /// A decimal number.
            /// </summary>
            Decimal,

            /// <summary>
            /// A value looked up in a database table, which fills the fields taking the columns of
            /// its row.
            /// </summary>
            Database,

            /// <summary>
            /// True or False.
            /// </summary>
            Check,

            /// <summary>
            /// A value the program gives from the field's default value; not keyed.
            /// </summary>
            Auto,

            /// <summary>
            /// One of the values of the field's choice list.
            /// </summary>
            ChoiceList,
        }
    }
}
