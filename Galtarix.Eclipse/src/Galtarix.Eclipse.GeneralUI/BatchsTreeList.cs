namespace Galtarix.Eclipse.GeneralUI
{
    using DevExpress.XtraTreeList;

    /// <summary>
    /// The tree list of the batch list: one row per batch.
    /// </summary>
    public class BatchsTreeList : TreeList
    {
    }
}
