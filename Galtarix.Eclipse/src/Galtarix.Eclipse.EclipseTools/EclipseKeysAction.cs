/*
 * Lists the commands ShortcutKeysManager maps keys to in each scope. Values count up from 0 in
 * declared order.
 */
namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Commands that shortcut keys are mapped to. Two spellings of one command have one value.
    /// </summary>
    public enum EclipseKeysAction
    {
        /// <summary>
        /// First member, so it is the default value; GetAction returns it when no key matches.
        /// </summary>
        None,
        Create,
        Rename,
        Copy,
        Paste,
        Undo,
        EndOfBatch,
        FirstPage,
        PrevPage,
        NextPage,
        LastPage,
        PrevDocument,
        NextDocument,
        Execute,
        GoTo,
        Help,
        F1Key,
        HelpManual,
        OptionSetup,
        PageProperties,
        KEY_ESCAPE,
        ADD_IMAGE_ZOOM_IN,
        ADD_IMAGE_ZOOM_OUT,
        KEY_MULTIPLY,
        KEY_DIVIDE,
        KEY_INDEX_VALUES_DOCUMENT_REVIEW_MODE,
        KEY_ONE_SIDE_MODE,
        KEY_BOTH_SIDE_MODE,
        /// <summary>
        /// JOB1 to JOB9 must stay consecutive and in order, because ShortcutKeysManager reaches
        /// them by adding 0 to 8 to KEY_OPEN_SCAN_JOB1.
        /// </summary>
        KEY_OPEN_SCAN_JOB1,
        KEY_OPEN_SCAN_JOB2,
        KEY_OPEN_SCAN_JOB3,
        KEY_OPEN_SCAN_JOB4,
        KEY_OPEN_SCAN_JOB5,
        KEY_OPEN_SCAN_JOB6,
        KEY_OPEN_SCAN_JOB7,
        KEY_OPEN_SCAN_JOB8,
        KEY_OPEN_SCAN_JOB9,
    }
}
