using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.Toolkit;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class PerformanceUI : UserControl
    {
        private const int  ValueCount = 22;

        private string[] m_Text = new string[0];
        private TreeListNode[] m_ValueNodes;
        private BatchPerformance m_batchPerformance;

        public bool Advanced
        {
            set
            {
                RefreshLabels(value);
            }
        }

        public string[] Texts
        {
            get
            {
                return m_Text;
            }
        }

        public string[] Labels
        {
            get
            {
                return new string[]
                                     {
                                     Resources.Performance_Label_CountPages,
                                     Resources.Performance_Label_CountImages,
                                     Resources.Performance_Label_PagesPerMinute,
                                     Resources.Performance_Label_ImagesPerMinute,
                                     Resources.Performance_Label_SecondsPerPage,
                                     Resources.Performance_Label_SecondsPerImage,
                                     Resources.Performance_Label_ElapsedTime,
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.Resolution),
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.Sides),
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.OutputColorMode),
                                     EScanSettingsManager.EffectiveRawImageColorModeSettingsName,
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.ScannerPaperSize),
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.PaperOrientation),
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.FrontSideRotation),
                                     EScanSettingsManager.GetSettingsName(ScanSettingsID.BackSideRotation),
                                     Resources.Performance_Label_CPUTime,
                                     Resources.Performance_Label_PercentCPU,
                                     Resources.Performance_Label_Processors,
                                     Resources.Performance_Label_VRSServers,
                                     Resources.Performance_Label_VRSServers_TotalTime,
                                     Resources.Performance_Label_VRSServers_CPUTime,
                                     Resources.Performance_Label_VRSServers_PercentCPU
                                     };
            }
        }

        public PerformanceUI() : base()
        {
            InitializeComponent();

            Galtarix.Eclipse.EclipseTools.ShortcutHelper.SetMissingShortCut(this);
        }

        public void ClearStatistics()
        {
            this.xtraTreeListPerformance.BeginUpdate();
            try
            {
                foreach (TreeListNode node in this.xtraTreeListPerformance.Nodes)
                {
                    node[1] = string.Empty;
                }
            }
            finally
            {
                this.xtraTreeListPerformance.EndUpdate();
            }
        }

        public BatchPerformance BatchPerformance
        {
            set
            {
                m_batchPerformance = value;
                EclipseScanManager scanManager = EclipseScanManager.GetInstance();
                m_Text = new string[]
                             {
                             value.SheetCount.ToString(),
                             value.PageCount.ToString(),
                             string.Format("{0:f0}", value.SheetsPerMinute),
                             string.Format("{0:f0}", value.PagesPerMinute),
                             string.Format("{0:f3}", value.SecondsPerSheet),
                             string.Format("{0:f3}", value.SecondsPerPage),
                             string.Format("{0:f1}", value.TotalTime),
                             value.ScanDPI.ToString(),
                             SidesLabel(value.Sides),
                             scanManager.EScanSettingsManager.GetValueText(ScanSettingsID.OutputColorMode, value.OutputColorMode),
                             scanManager.EScanSettingsManager.GetValueText(ScanSettingsID.RawImageColorMode, value.MasterImageColorMode),
                             scanManager.EScanSettingsManager.GetValueText(ScanSettingsID.ScannerPaperSize, value.PaperSize),
                             scanManager.EScanSettingsManager.GetValueText(ScanSettingsID.PaperOrientation, value.PaperOrientation),
                             scanManager.EScanSettingsManager.GetValueText(ScanSettingsID.FrontSideRotation, value.FrontSideRotation),
                             scanManager.EScanSettingsManager.GetValueText(ScanSettingsID.BackSideRotation, value.BackSideRotation),
                             string.Format("{0:f1}", value.TotalCpuTime),
                             string.Format("{0:f1}%", value.PercentCPU),
                             value.ProcessorCores.ToString(),
                             value.ServerCount.ToString(),
                             string.Format("{0:f1}", value.ServerTotalTime),
                             string.Format("{0:f1}", value.ServerTotalCpuTime),
                             string.Format("{0:f1}%", value.ServerPercentCPU)
                             };
                RefreshValues();
            }
        }

        private void RefreshLabels(bool advanced)
        {
            bool[] mask = new bool[]
                        {
                        true, // count pages
                        true, // count images
                        true, // pages per minute
                        true, // images per minute
                        advanced, // seconds per page
                        advanced, // seconds per image
                        true, // elapsed time
                        true, // scan dpi
                        true, // sides
                        true, // output color mode
                        advanced, // master image color mode
                        true, // paper size
                        true, // paper orientation
                        advanced, // front side rotation
                        advanced, // back side rotation
                        advanced, // CPU Time
                        advanced, // Percent CPU
                        advanced, // Processors
                        advanced, // VRS Servers
                        advanced, // VRS Servers - Total Time
                        advanced, // VRS Servers - CPU Time
                        advanced, // VRS Servers - Percent CPU
                        };
                        
            this.xtraTreeListPerformance.BeginUpdate();
            try
            {
                m_ValueNodes = new TreeListNode[ValueCount];
                this.xtraTreeListPerformance.Nodes.Clear();

                int index = 0;
                foreach (bool display in mask)
                {
                    m_ValueNodes[index] = (display ? this.xtraTreeListPerformance.AppendNode(new object[] { Labels[index], "" }, -1) : null);
                    index++;
                }
                RefreshValues();
            }
            finally
            {
                this.xtraTreeListPerformance.EndUpdate();
            }
        }

        private void UpdateValue(int index, string value)
        {
            if (m_ValueNodes[index] != null)
            {
                m_ValueNodes[index][1] = value;
            }
        }

        private void RefreshValues()
        {
            if (m_ValueNodes != null)
            {
                this.xtraTreeListPerformance.BeginUpdate();
                try
                {
                    if (m_batchPerformance != null && this.xtraTreeListPerformance.Nodes.Count == ValueCount)
                    {
                        bool backSideRotationVisible = true;
                        string backSideRotationLabel = EScanSettingsManager.GetSettingsName(ScanSettingsID.BackSideRotation);
                        
                        if (m_batchPerformance.Sides == ScannerSetting.Sides.OneSide)
                        {
                            backSideRotationVisible = false;
                        }                    
                        
                        foreach (TreeListNode node in this.xtraTreeListPerformance.Nodes)
                        {
                            if (node[0].ToString() == backSideRotationLabel)
                            {
                                node.Visible = backSideRotationVisible;
                            }
                        }
                    }

                    int index = 0;
                    foreach (string s in m_Text)
                    {
                        UpdateValue(index++, s);
                    }
                }
                finally
                {
                    this.xtraTreeListPerformance.EndUpdate();
                }
            }
        }

        private string SidesLabel(ScannerSetting.Sides sides)
        {
            switch (sides)
            {
                case ScannerSetting.Sides.OneSide:
                    return Resources.Performance_Sides_One;
                case ScannerSetting.Sides.BothSides:
                    return Resources.Performance_Sides_Both;
                default:
                    return string.Empty;
            }
        }

        #region Keyboard support
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (m_shortcuts.ContainsKey(keyData))
            {
                EclipseTools.EclipseShortcutKeysMappingAction action = m_shortcuts[keyData];
                switch (action)
                {
                    case EclipseTools.EclipseShortcutKeysMappingAction.HelpHowToUseHelp:
                        if (KeyboardActionRequested != null)
                        {
                            KeyboardActionRequested(this, new EclipseTools.KeyboardActionEventArgs(action));
                        }
                        break;

                    case EclipseTools.EclipseShortcutKeysMappingAction.PerformanceDropDownList:
                        Rectangle boundsRect = this.Bounds;
                        Point pt = new Point();
                        pt.X = (boundsRect.X + boundsRect.Right) / 2;
                        pt.Y = boundsRect.Y;
                        this.popupPerformanceMenu.ShowPopup(PointToScreen(pt));
                        break;
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Events

        internal event EventHandler<Galtarix.Eclipse.EclipseTools.KeyboardActionEventArgs> KeyboardActionRequested;

        #endregion

        private SortedList<System.Windows.Forms.Keys, Galtarix.Eclipse.EclipseTools.EclipseShortcutKeysMappingAction> m_shortcuts = new SortedList<Keys, Galtarix.Eclipse.EclipseTools.EclipseShortcutKeysMappingAction>();

        internal void SetShorcutsList(SortedList<Keys, Galtarix.Eclipse.EclipseTools.EclipseShortcutKeysMappingAction> shortcuts)
        {
            m_shortcuts = shortcuts;
        }
        #endregion

        private void PerformanceUI_Leave(object sender, EventArgs e)
        {
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(btnPerformanceTitle.LookAndFeel);
            btnPerformanceTitle.ForeColor = skin.Colors[DevExpress.Skins.CommonColors.DisabledText];
        }

        internal void SetColumnWidth(int columnIndex, int width)
        {
            this.xtraTreeListPerformance.Columns[columnIndex].Width = width;
        }
    }
}
