namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The patch code that separates documents.
    /// </summary>
    public enum PatchCodeType
    {
        /// <summary>No patch code separates.</summary>
        PATCH_OFF = 0,
        /// <summary>Patch T.</summary>
        PATCH_T = 1,
        /// <summary>Patch E.</summary>
        PATCH_E = 2,
        /// <summary>Patch 3.</summary>
        PATCH_3 = 3,
    }
}
