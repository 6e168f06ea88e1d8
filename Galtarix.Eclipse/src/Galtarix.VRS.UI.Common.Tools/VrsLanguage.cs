namespace Galtarix.VRS.UI.Common.Tools
{
    /// <summary>
    /// Languages of the user interface, in the order of the options' language list.
    /// </summary>
    public enum VrsLanguage
    {
        /// <summary>
        /// No language chosen: the system's.
        /// </summary>
        UI_LANG_NONE = -1,
        UI_LANG_INGLES = 0,
        UI_LANG_FRANCES,
        UI_LANG_ALEMAN,
        UI_LANG_ITALIANO,
        UI_LANG_ESPANOL,
        UI_LANG_PORTUGUES,
        UI_LANG_RUSO,
        UI_LANG_CHINO,
        UI_LANG_JAPONES,
        UI_LANG_COREANO,
        UI_LANG_ARABE,
        UI_LANG_PERSA,
    }
}
