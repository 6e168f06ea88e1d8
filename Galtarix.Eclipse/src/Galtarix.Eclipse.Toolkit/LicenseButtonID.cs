namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The licence buttons of the ribbon.
    /// </summary>
    public enum LicenseButtonID
    {
        /// <summary>Add-ons to the licence.</summary>
        AddOnID = 0,
        /// <summary>Getting the full-feature version.</summary>
        FullFeatureVersionID = 1,
        /// <summary>Upgrading the licence.</summary>
        UpgradeID = 2,
    }
}
