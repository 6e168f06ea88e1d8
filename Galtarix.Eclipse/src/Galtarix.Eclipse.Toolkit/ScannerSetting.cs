namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The values of the scanner's own settings; each kind of value is a nested enum.
    /// </summary>
    public static partial class ScannerSetting
    {
    }
}
