using System.Collections.Generic;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.EclipseModule;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Implementation of the Choice List user control.
    /// </summary>
    public partial class ChoiceListUI
    {
        #region IIndexFieldUI related

        /// <summary>
        /// Gets/sets the height of the field instance.
        /// </summary>
        int IIndexFieldUI.Height
        {
            get
            {
                // These explicit interface members pass through to the control's own size,
                // position and coordinate conversion. IIndexFieldUI callers therefore act on the
                // whole user control, not on the inner editor.
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Gets/sets the width of the field instance.
        /// </summary>
        int IIndexFieldUI.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Gets/sets a location of the field.
        /// </summary>
        System.Drawing.Point IIndexFieldUI.Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
            }
        }

        /// <summary>
        /// Returns the client location of the screen.
        /// </summary>
        /// <param name="clientLocation">A value of the client location.
        /// </param>
        System.Drawing.Point IIndexFieldUI.PointToScreen(System.Drawing.Point clientLocation)
        {
            // The conversion is relative to this user control's client area, not to the inner
            // editor.
            return base.PointToScreen(clientLocation);
        }

        #endregion IIndexFieldUI related
    }
}
