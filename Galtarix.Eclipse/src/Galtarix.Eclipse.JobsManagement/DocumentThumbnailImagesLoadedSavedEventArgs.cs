namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// Arguments of JobsManager.DocumentThumbnailImagesLoaded and DocumentThumbnailImagesSaved.
    /// </summary>
    public class DocumentThumbnailImagesLoadedSavedEventArgs : EventArgs
    {
        private readonly string m_strBatchName;

        /// <summary>
        /// Arguments naming the batch whose thumbnails were loaded or saved.
        /// </summary>
        public DocumentThumbnailImagesLoadedSavedEventArgs(string batchName)
        {
            m_strBatchName = batchName;
        }

        /// <summary>
        /// Name of the batch.
        /// </summary>
        public string BatchName
        {
            get { return m_strBatchName; }
        }
    }
}
