namespace Galtarix.Eclipse.JobsManagement
{
    /// <summary>
    /// How the form marks where hand-printed characters go, in the order the zonal OCR options list
    /// them.
    /// </summary>
    public enum FieldMarkingType
    {
        Boxes,
        SimpleText,
        Underline,
        Frame,
        GreyBoxes,
        CharFrames,
        CombLetters,
        PartitionedFrame,
    }
}
