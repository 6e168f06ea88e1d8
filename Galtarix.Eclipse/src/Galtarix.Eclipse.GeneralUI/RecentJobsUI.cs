/*
 * Maintains the recent-jobs labels inside a scrollable container, together with RecentJobsList, a
 * newest-first list of their names. Inserting a name first removes any existing label for it. When
 * the list is at MaximumMRUJobs, the oldest unpinned label is dropped to make room; then a new
 * label is added and the captions are renumbered. Label clicks and check changes are raised again
 * as LabelClicked and LabelChecked for RecentJobsManager. Hover colors come from the current
 * theme's skin, with fallbacks when the skin lacks them. MyAppMenuFileLabel adds a mouse-leave
 * event that restores the normal text color.
 */
namespace Galtarix.Eclipse.GeneralUI
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Skins;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// Represents the recent jobs UI.
    /// </summary>
    public class RecentJobsUI
    {
        #region Fields

        /// <summary>
        /// Holds one MyAppMenuFileLabel per entry in insertion order, oldest at index 0. Every
        /// child is expected to be one, since the loops cast without checking. RecentJobsManager
        /// also reads it to count pinned labels and to marshal calls to its thread.
        /// </summary>
        protected internal XtraScrollableControl container;

        private Image imgChecked;
        private Image imgUncheked;

        private AppSettingsManager m_AppSettingsManager;
        private ThemesManager m_themesManager;
        /// <summary>
        /// Normal text color, cached by ThemeUpdated and reapplied when the mouse leaves a label.
        /// </summary>
        private Color currentControlTextColor;
        private Color currentAppMenuFilelabeColorHot;

        #endregion

        #region Public fields

        /// <summary>
        /// Names of the entries, newest first. Its Count, not the control count, is what gets
        /// checked against MaximumMRUJobs.
        /// </summary>
        public ArrayList RecentJobsList = new ArrayList();

        #endregion

        #region Events

        public event EventHandler LabelClicked;
        public event EventHandler LabelChecked;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RecentJobsUI" /> class.
        /// </summary>
        /// <param name="scrollableContainer">The container of the labels.</param>
        /// <param name="checkedImage">The checked image.</param>
        /// <param name="uncheckedImage">The unchecked image.</param>
        public RecentJobsUI(XtraScrollableControl scrollableContainer, Image checkedImage, Image uncheckedImage,
            ThemesManager themesManager)
        {
            m_AppSettingsManager = AppSettingsManager.GetInstance();
            imgChecked = checkedImage;
            imgUncheked = uncheckedImage;
            container = scrollableContainer;

            m_themesManager = themesManager;
        }

        #endregion

        /// <summary>
        /// Reads the ControlText color of the skin named after the current theme. Any failure, such
        /// as no skin by that name, falls back to Control.DefaultForeColor.
        /// </summary>
        private Color GetControlTextColor()
        {
            try
            {
                string skinName = UserLookAndFeel.Default.ActiveLookAndFeel.ActiveSkinName;
                return SkinManager.Default.Skins[m_themesManager.CurrentTheme.Name].CommonSkin.Colors[CommonColors.ControlText];
            }
            catch
            {
                return Control.DefaultForeColor;
            }
        }

        /// <summary>
        /// Returns the skin's custom hover color, or Color.Empty when the skin lacks that entry or
        /// the lookup throws. Callers treat Empty as "leave the color unchanged".
        /// </summary>
        private Color GetAppMenuFilelabeColorHot()
        {
            try
            {
                SkinColors skinColors = SkinManager.Default.Skins[m_themesManager.CurrentTheme.Name].CommonSkin.Colors;
                if (skinColors.Contains("AppMenuFilelabeColorHot"))
                {
                    return skinColors["AppMenuFilelabeColorHot"];
                }
                else
                {
                    return Color.Empty;
                }
            }
            catch
            {
                return Color.Empty;
            }
        }

        #region Internal methods

        /// <summary>
        /// Inserts the item.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        internal void InsertItem(string name, string toolTip)
        {
            // Empty names are dropped, which also discards the trailing empty entry of a split pin
            // list. Unlike the three-argument overload, this one carries the old label's pinned
            // state over to the new label.
            if (string.Empty == name)
            {
                return;
            }

            bool isChecked = false;
            // first check to see if the lable is existed already, then get the checkbox value
            // and remove this item to move it to the top.
            bool itemExisted = false;
            // Stops at the first label with this tag. Disposing the label takes it out of the
            // container, so the loop breaks at once instead of going on over a changed collection.
            foreach (MyAppMenuFileLabel oldLabel in container.Controls)
            {
                if (oldLabel.Tag.Equals(name))
                {
                    itemExisted = true;
                    isChecked = oldLabel.Checked;
                }

                if (itemExisted)
                {
                    RecentJobsList.Remove(name);
                    oldLabel.LabelClick -= new EventHandler(OnLabelClick);
                    oldLabel.MouseEnter -= new EventHandler(ml_MouseEnter);
                    oldLabel.MyMouseLeave -= new EventHandler(ml_MyMouseLeave);
                    oldLabel.Dispose();
                    break;
                }
            }

            // the new item will be inserted only if the recent jobs do not exceed the maximum limit
            // or there is one item that can be removed without impact the pinned items
            bool IsJobReady = true;
            // At the limit, the oldest unpinned label makes room; if every label is pinned, the
            // name is not added. Example: with a maximum of 5 and five pinned entries, a sixth
            // name is dropped.
            if (RecentJobsList.Count >= m_AppSettingsManager.MaximumMRUJobs)
            {
                IsJobReady = RemoveLastItem();
            }

            // add it to the top
            if (IsJobReady)
            {
                RecentJobsList.Insert(0, name);
                MyAppMenuFileLabel label = new MyAppMenuFileLabel();
                label.ForeColor = GetControlTextColor();
                label.Tag = name;
                label.Text = name;
                // Checked is set before CheckedChanged is wired, so restoring the pin does not
                // raise LabelChecked.
                label.Checked = isChecked;
                label.CheckedChanged += new EventHandler(OnLabelCheck);
                label.AutoHeight = true;
                label.Dock = DockStyle.Top;
                label.Image = imgUncheked;
                label.SelectedImage = imgChecked;
                label.ToolTip = toolTip;
                label.ShowToolTips = true;
                label.ToolTipTitle = toolTip;
                label.LabelClick += new EventHandler(OnLabelClick);
                label.MouseEnter += new EventHandler(ml_MouseEnter);
                label.MyMouseLeave += new EventHandler(ml_MyMouseLeave);

                // Added at the end of the control collection, so it is the newest entry and gets
                // caption &1 from SetItemsRange.
                container.Controls.Add(label);
                SetItemsRange();
            }

        }

        /// <summary>
        /// Restores the cached theme text color when the pointer leaves a label.
        /// </summary>
        private void ml_MyMouseLeave(object sender, EventArgs e)
        {
            AppMenuFileLabel label = (AppMenuFileLabel)sender;
            label.ForeColor = currentControlTextColor;
        }

        /// <summary>
        /// Re-reads the hover color on each entry so that a theme switch takes effect; an empty
        /// color leaves the label as it is.
        /// </summary>
        private void ml_MouseEnter(object sender, EventArgs e)
        {
            AppMenuFileLabel label = (AppMenuFileLabel)sender;
            currentAppMenuFilelabeColorHot = GetAppMenuFilelabeColorHot();
            
            if (currentAppMenuFilelabeColorHot != Color.Empty)
            {
                label.ForeColor = currentAppMenuFilelabeColorHot;
            }
        }

        /// <summary>
        /// Inserts the item.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public void InsertItem(string name, string toolTip, bool isChecked)
        {
            // Same flow as the internal overload, except that the pinned state comes from the
            // caller and the label is added to the container before it is configured.
            if (string.Empty == name)
            {
                return;
            }

            // first check to see if the lable is existed already
            // and remove this item to move it to the top.
            bool itemExisted = false;
            foreach (MyAppMenuFileLabel oldLabel in container.Controls)
            {
                if (oldLabel.Tag.Equals(name))
                {
                    itemExisted = true;
                }

                if (itemExisted)
                {
                    RecentJobsList.Remove(name);
                    oldLabel.LabelClick -= new EventHandler(OnLabelClick);
                    oldLabel.MouseEnter -= new EventHandler(ml_MouseEnter);
                    oldLabel.MyMouseLeave -= new EventHandler(ml_MyMouseLeave);
                    oldLabel.Dispose();
                    break;
                }
            }

            // the new item will be inserted only if the recent jobs do not exceed the maximum limit
            // or there is one item that can be removed without impact the pinned items
            bool isJobReady = true;
            if (RecentJobsList.Count >= m_AppSettingsManager.MaximumMRUJobs)
            {
                isJobReady = RemoveLastItem();
            }

            // add it to the top
            if (isJobReady)
            {
                RecentJobsList.Insert(0, name);

                MyAppMenuFileLabel label = new MyAppMenuFileLabel();
                container.Controls.Add(label);
                label.ForeColor = GetControlTextColor();
                label.Tag = name;
                label.Text = name;
                // Set before CheckedChanged is wired, so inserting a pinned entry does not raise
                // LabelChecked.
                label.Checked = isChecked;
                label.CheckedChanged += new EventHandler(OnLabelCheck);
                label.AutoHeight = true;
                label.Dock = DockStyle.Top;
                label.Image = imgUncheked;
                label.SelectedImage = imgChecked;
                label.ToolTip = toolTip;
                label.ShowToolTips = true;
                label.ToolTipTitle = toolTip;
                label.LabelClick += new EventHandler(OnLabelClick);
                label.MouseEnter += new EventHandler(ml_MouseEnter);
                label.MyMouseLeave += new EventHandler(ml_MyMouseLeave);

                SetItemsRange();
            }
        }


        private void OnLabelClick(object sender, EventArgs e)
        {
            // Clicks are ignored while the container is missing or disabled.
            if ((container == null) || !container.Enabled)
            {
                return;
            }

            // fire the event to let the outside world know
            if (LabelClicked != null)
            {
                LabelClicked(sender, e);
            }
        }

        private void OnLabelCheck(object sender, EventArgs e)
        {
            if (LabelChecked != null)
            {
                LabelChecked(sender, e);
            }
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="name">The job name.</param>
        /// <returns>Bool. True if the item was removed, false otherwise.</returns>
        public bool RemoveItem(string name)
        {
            // Removes the first label whose tag matches, along with its name in RecentJobsList.
            // Returns false, changing nothing, when no label matches.
            for (int cInx = 0; cInx < container.Controls.Count; cInx++)
            {
                MyAppMenuFileLabel label = container.Controls[cInx] as MyAppMenuFileLabel;
                if (name == label.Tag.ToString())
                {
                    // The tag holds the name string, so this removes the matching entry from the
                    // list.
                    RecentJobsList.Remove(label.Tag);
                    label.LabelClick -= new EventHandler(OnLabelClick);
                    label.MouseEnter -= new EventHandler(ml_MouseEnter);
                    label.MyMouseLeave -= new EventHandler(ml_MyMouseLeave);
                    label.Dispose();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the first unpinned item.
        /// </summary>
        /// <returns>Bool. True if an item was removed, false otherwise.</returns>
        public bool RemoveLastItem()
        {
            // Walks from index 0, the oldest label, so the oldest unpinned entry is removed.
            // Returns false when all labels are pinned, and InsertItem then refuses the new name.
            for (int cInx = 0; cInx < container.Controls.Count; cInx++)
            {
                MyAppMenuFileLabel label = container.Controls[cInx] as MyAppMenuFileLabel;
                if (!(label.Checked))
                {
                    RecentJobsList.Remove(label.Tag);
                    label.LabelClick -= new EventHandler(OnLabelClick);
                    label.MouseEnter -= new EventHandler(ml_MouseEnter);
                    label.MyMouseLeave -= new EventHandler(ml_MyMouseLeave);
                    label.Dispose();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Numbers labels from newest to oldest: index i gets Count - i, and only values 1 to 9
        /// become mnemonic captions. Example: with 12 labels, indexes 0 to 2 (values 12 to 10) show
        /// blanks and index 11 shows &amp;1.
        /// </summary>
        public void SetItemsRange()
        {
            int cInx = 0;
            foreach (AppMenuFileLabel label in container.Controls)
            {
                if (10 > container.Controls.Count - cInx)
                {
                    label.Caption = string.Format("&{0}", container.Controls.Count - cInx);
                }
                else
                {
                    label.Caption = "  ";
                }

                cInx++;
            }
        }

        /// <summary>
        /// Returns the pinned names, each followed by a comma, such as "A,B,", or an empty string
        /// when none is pinned. RecentJobsManager splits this on commas.
        /// </summary>
        public string GetItemsChecked()
        {
            string strList = string.Empty;
            foreach (AppMenuFileLabel label in container.Controls)
            {
                if (label.Checked)
                {
                    strList += label.Tag.ToString() + ",";
                }
            }
            return strList;
        }

        /// <summary>
        /// Pins every label whose tag matches a non-empty name; names without a label are skipped.
        /// </summary>
        internal void CheckItems(string[] names)
        {
            foreach (string name in names)
            {
                if (string.Empty != name)
                {
                    foreach (AppMenuFileLabel label in container.Controls)
                    {
                        if (name == label.Tag.ToString())
                        {
                            label.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes both cached colors from the current skin and applies the normal text color to
        /// all labels.
        /// </summary>
        public void ThemeUpdated()
        {
            currentControlTextColor = GetControlTextColor();
            currentAppMenuFilelabeColorHot = GetAppMenuFilelabeColorHot();
            foreach (object c in container.Controls)
            {
                AppMenuFileLabel label = c as AppMenuFileLabel;
                if (label != null)
                {
                    label.ForeColor = currentControlTextColor;
                }
            }
        }

        public void ChangeFont(Font newFont)
        {
            foreach (object c in container.Controls)
            {
                AppMenuFileLabel label = c as AppMenuFileLabel;
                if (label != null)
                {
                    label.Font = newFont;
                }
            }
        }
        #endregion
    }

    #region MyAppMenuFileLabel
    /// <summary>
    /// Adds MyMouseLeave, raised with the label as sender before the base mouse-leave handling
    /// runs.
    /// </summary>
    public class MyAppMenuFileLabel : AppMenuFileLabel
    {
        public event EventHandler MyMouseLeave;

        protected override void OnMouseLeave(EventArgs e)
        {
            if (MyMouseLeave != null)
            {
                MyMouseLeave(this, e);
            }

            base.OnMouseLeave(e);
        }
    }
    #endregion
}
