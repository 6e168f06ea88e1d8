namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.VRS.UI.Common.VRSCorrections;

    /// <summary>
    /// The image corrections, by CorrectionsSettingsID, and the image engine that applies them and
    /// the image settings of the scan profile to page images.
    /// </summary>
    public class ECorrectionsManager
    {
        #region Fields

        private static readonly CorrectionsSettingsID[] s_BlackAndWhiteCorrections = new CorrectionsSettingsID[]
        {
            CorrectionsSettingsID.BlackWhite, CorrectionsSettingsID.ConvertBW, CorrectionsSettingsID.BlackAndWhite,
            CorrectionsSettingsID.BlackAndWhiteScale, CorrectionsSettingsID.BlackAndWhiteScaleDynamicThreshold,
            CorrectionsSettingsID.BlackAndWhiteAdaptiveBinarization, CorrectionsSettingsID.BlackAndWhiteCustomLookupTable,
            CorrectionsSettingsID.BlackAndWhiteDynamicDithering, CorrectionsSettingsID.BlackAndWhiteOtsuAutomaticThreshold,
            CorrectionsSettingsID.BlackAndWhiteOrdinaryDithering,
        };

        private static readonly Dictionary<CorrectionsSettingsID, int[]> s_Ranges = new Dictionary<CorrectionsSettingsID, int[]>
        {
            // The default value, the least and the greatest.
            { CorrectionsSettingsID.DeskewMode, new int[] { 0, 0, 2 } },
            { CorrectionsSettingsID.DeskewDirection, new int[] { 0, 0, 3 } },
            { CorrectionsSettingsID.DeskewMarginTop, new int[] { 0, 0, 1000 } },
            { CorrectionsSettingsID.DeskewMarginRight, new int[] { 0, 0, 1000 } },
            { CorrectionsSettingsID.DeskewMarginBottom, new int[] { 0, 0, 1000 } },
            { CorrectionsSettingsID.DeskewMarginLeft, new int[] { 0, 0, 1000 } },
            { CorrectionsSettingsID.DeskewBlackLevel, new int[] { 128, 0, 255 } },
            { CorrectionsSettingsID.DeskewRange, new int[] { 10, 0, 45 } },
            { CorrectionsSettingsID.DeskewRejectAngle, new int[] { 45, 0, 90 } },
            { CorrectionsSettingsID.DespeckleMode, new int[] { 0, 0, 2 } },
            { CorrectionsSettingsID.DespeckleMinSize, new int[] { 1, 1, 100 } },
            { CorrectionsSettingsID.DespeckleMaxSize, new int[] { 3, 1, 100 } },
            { CorrectionsSettingsID.CompressionHeight, new int[] { 0, 0, 100 } },
        };

        private readonly Dictionary<CorrectionsSettingsID, Controller> m_Controllers = new Dictionary<CorrectionsSettingsID, Controller>();
        private readonly VrsImageManager m_VrsImageManager = new VrsImageManager();
        private readonly EScanSettingsManager m_EScanSettingsManager;
        private bool m_bEnabled = true;
        private int m_nTransactionDepth;
        private bool m_bChangedInTransaction;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the corrections, all off, for the given scan settings.
        /// </summary>
        public ECorrectionsManager(EScanSettingsManager eScanSettingsManager)
        {
            m_EScanSettingsManager = eScanSettingsManager;
            foreach (CorrectionsSettingsID id in Enum.GetValues(typeof(CorrectionsSettingsID)))
            {
                if (id == CorrectionsSettingsID.None)
                {
                    continue;
                }
                string name = SettingTexts.GetNameText(id.ToString());
                Controller controller;
                int[] range;
                if (id == CorrectionsSettingsID.ESetUnSetTransformation)
                {
                    controller = new ButtonController();
                    controller.Name = name;
                }
                else if (s_Ranges.TryGetValue(id, out range))
                {
                    controller = new RangeSetting(name, range[0], range[1], range[2]);
                }
                else
                {
                    controller = new ToggleSetting(name, false);
                }
                m_Controllers[id] = controller;
                controller.AddControl(new EclipseController<CorrectionsSettingsID>(id), OnControllerChanged);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when a correction changed; ChangedEventArgs.Control is the
        /// EclipseController&lt;CorrectionsSettingsID&gt; of the correction.
        /// </summary>
        public event EventHandler<ChangedEventArgs> ControllerChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The image engine.
        /// </summary>
        public VrsImageManager VrsImageManager
        {
            get { return m_VrsImageManager; }
        }

        /// <summary>
        /// Whether the corrections can be changed now.
        /// </summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        #endregion

        #region Settings

        /// <summary>
        /// The controller of a correction; null for None.
        /// </summary>
        public Controller GetController(CorrectionsSettingsID id)
        {
            Controller controller;
            return m_Controllers.TryGetValue(id, out controller) ? controller : null;
        }

        /// <summary>
        /// The kind of controller of a correction.
        /// </summary>
        public ToolkitControllerType GetControllerType(CorrectionsSettingsID id)
        {
            Controller controller = GetController(id);
            if (controller is Setting)
            {
                return ((Setting)controller).ControllerType;
            }
            return controller is ButtonController ? ToolkitControllerType.Button : ToolkitControllerType.None;
        }

        /// <summary>
        /// Turns a correction on or off, or sets its value; the current page is processed again.
        /// </summary>
        /// <param name="id">The correction.</param>
        /// <param name="value">Its value.</param>
        /// <param name="bAddToUndoList">True when the change is one the user can undo: a change of
        /// the value is recorded in the undo list of the open batch.</param>
        /// <exception cref="Galtarix.Eclipse.CommonException.EclipseCommonException">The correction
        /// is not capable of the value; nothing changes.</exception>
        public void SetValue(CorrectionsSettingsID id, object value, bool bAddToUndoList)
        {
            Setting setting = GetController(id) as Setting;
            if (setting != null)
            {
                object before = setting.BoxedValue;
                setting.SetBoxedValue(value);
                object after = setting.BoxedValue;
                if (bAddToUndoList && !Equals(before, after))
                {
                    EclipseScanManager.GetInstance().AddToUndoList(string.Format("{0}: {1}", GetController(id).Name, SettingTexts.GetValueText(after)),
                        () => setting.SetBoxedValue(before), () => setting.SetBoxedValue(after));
                }
            }
        }

        /// <summary>
        /// Pushes the button of a correction; a correction without a button is left alone.
        /// </summary>
        public void PushController(CorrectionsSettingsID id, bool bAddToUndoList)
        {
            ButtonController button = GetController(id) as ButtonController;
            if (button != null)
            {
                button.Push();
            }
        }

        /// <summary>
        /// Enables or disables every correction, with the message that tells why.
        /// </summary>
        public void SetEnable(bool enable, string disabledMessage)
        {
            m_bEnabled = enable;
            foreach (Controller controller in m_Controllers.Values)
            {
                controller.DisabledMessage = enable ? string.Empty : (disabledMessage ?? string.Empty);
                controller.Enabled = enable;
            }
        }

        /// <summary>
        /// Runs changes together: the current page is processed again once, after the last.
        /// </summary>
        public void Transaction(Action action)
        {
            m_nTransactionDepth++;
            try
            {
                action();
            }
            finally
            {
                m_nTransactionDepth--;
                if (m_nTransactionDepth == 0 && m_bChangedInTransaction)
                {
                    m_bChangedInTransaction = false;
                    m_VrsImageManager.PageUpdated();
                }
            }
        }

        #endregion

        #region Processing

        /// <summary>
        /// A page image with the corrections that are on applied to it.
        /// </summary>
        public Bitmap ProcessImage(Image image)
        {
            VrsCmdSettings settings = m_VrsImageManager.VrsCmdSettings.Clone();
            settings.Rotation = 0;
            settings.Brightness = 0;
            settings.Contrast = 0;
            settings.ColorMode = s_BlackAndWhiteCorrections.Any(IsOn) ? VrsColorMode.BlackWhite : VrsColorMode.Unchanged;
            settings.AutoCrop = IsOn(CorrectionsSettingsID.FindPages);
            return m_VrsImageManager.Process(image, settings);
        }

        /// <summary>
        /// A scanned page image processed as the scan profile says: turned as the front or back
        /// rotation says (a back side half a turn more when the profile rotates the duplex back
        /// side), brightness and contrast applied, converted to the output colour mode.
        /// </summary>
        public Bitmap ProcessScannedImage(Image image, bool backSide)
        {
            VrsCmdSettings settings = m_VrsImageManager.VrsCmdSettings.Clone();
            settings.Rotation = GetDegrees(backSide ? m_EScanSettingsManager.RotateBack.Value : m_EScanSettingsManager.RotateFront.Value)
                + (backSide && (bool)m_EScanSettingsManager.GetValue(ScanSettingsID.RotateDuplexBackSide) ? 180 : 0);
            settings.Brightness = (int)m_EScanSettingsManager.GetValue(ScanSettingsID.Brightness);
            settings.Contrast = (int)m_EScanSettingsManager.GetValue(ScanSettingsID.Contrast);
            settings.ColorMode = GetVrsColorMode(m_EScanSettingsManager.OutputColorMode.Value);
            settings.AutoCrop = false;
            return m_VrsImageManager.Process(image, settings);
        }

        /// <summary>
        /// True when the page image counts as blank at the scan profile's strictness.
        /// </summary>
        public bool IsBlankPage(Image image)
        {
            m_VrsImageManager.VrsCmdSettings.BlankPageThreshold = (int)m_EScanSettingsManager.GetValue(ScanSettingsID.DeleteBlankPageStrictness);
            return m_VrsImageManager.IsBlankPage(image);
        }

        /// <summary>
        /// True when the page image is a patch sheet.
        /// </summary>
        public bool IsPatchSheet(Image image)
        {
            return m_VrsImageManager.IsPatchSheet(image);
        }

        #endregion

        #region Private methods

        private bool IsOn(CorrectionsSettingsID id)
        {
            ToggleSetting toggle = GetController(id) as ToggleSetting;
            return toggle != null && toggle.Value;
        }

        private static int GetDegrees(Rotation rotation)
        {
            switch (rotation)
            {
                case Rotation.Clockwise:
                    return 90;
                case Rotation.Flip:
                    return 180;
                case Rotation.Counterclockwise:
                    return 270;
                default:
                    return 0;
            }
        }

        private static VrsColorMode GetVrsColorMode(ColorMode colorMode)
        {
            switch (colorMode)
            {
                case ColorMode.BlackAndWhite:
                    return VrsColorMode.BlackWhite;
                case ColorMode.Grayscale:
                    return VrsColorMode.Gray;
                default:
                    return VrsColorMode.Unchanged;
            }
        }

        private void OnControllerChanged(object sender, ChangedEventArgs e)
        {
            if (e.Changes.ValueChanged)
            {
                if (m_nTransactionDepth > 0)
                {
                    m_bChangedInTransaction = true;
                }
                else
                {
                    m_VrsImageManager.PageUpdated();
                }
            }
            EventHandler<ChangedEventArgs> controllerChanged = ControllerChanged;
            if (controllerChanged != null)
            {
                controllerChanged(this, e);
            }
        }

        #endregion
    }
}
