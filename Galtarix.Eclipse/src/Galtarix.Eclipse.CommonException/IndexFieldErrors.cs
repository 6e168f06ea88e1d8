namespace Galtarix.Eclipse.CommonException
{
    /// <summary>
    /// Why an index value, or the values offered for an index field, are refused; the value is
    /// the error code.
    /// </summary>
    public enum IndexFieldErrors
    {
        INDEX_FIELD_VALUE_REQUIRED = 130,

        INDEX_FIELD_VALUE_NOT_A_NUMBER = 131,

        INDEX_FIELD_VALUE_NEEDS_TRIM = 132,

        INDEX_FIELD_CHOICE_LIST_OUT_OF_BOUNDS = 133,

        INDEX_FIELD_VALUE_TOO_SHORT = 134,

        INDEX_FIELD_VALUE_TOO_LONG = 135,

        INDEX_FIELD_VALUE_NOT_IN_CHOICE_LIST = 136,

        INDEX_FIELD_VALUE_NOT_IN_LOOKUP_TABLE = 137,

        INDEX_FIELD_VALUE_NOT_A_CHECK = 138,

        DefaultValueIsInvalid = 139,

        FormatIsInvalid = 140,

        MatchCriteriaIsInvalid = 141,

        IndexSetupBarCodeFormatErr = 142,

        INDEX_FIELD_VALUE_NOT_IN_FORMAT = 143,
    }
}
