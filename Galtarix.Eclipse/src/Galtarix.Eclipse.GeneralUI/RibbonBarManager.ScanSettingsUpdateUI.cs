/*
 * Refreshes the scan-settings ribbon items from the toolkit setting controllers held by
 * EScanSettingsManager. Each UpdateUI_ method reads a controller's current Value and its Enabled
 * flag, and often its per-value ValueCapable or ValueEnabled answers. It then checks the matching
 * ribbon items, sets their availability through UpdateUI_SetAvailableForRibbonItem, and refreshes
 * the supertip tail, usually through CheckToUpdateDisabledMessageFromToolkit. Settings shown as
 * several buttons use ScanSettings_GetRibbonItemIdList and
 * ScanSettings_MapRibbonItemToSettingsValue to pair each ribbon item with the setting value it
 * stands for. Several methods copy the selected item's image and text onto a parent button, so
 * that button shows the current choice.
 */
using System;
using System.Collections.Generic;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using ToolkitSetting = Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
  /// <summary>
  /// Handles ribbon bar commands both by setting UI state and calling business
  /// </summary>
  public partial class RibbonBarManager : IUndoableManager
  {
    #region BarcodeMinLength

    /// <summary>
    /// Updates UI state for barcode min length.
    /// </summary>
    private void UpdateUI_BarcodeMinLength()
    {
      // The validator supplies both the value shown in the combo box and the Enabled flag that
      // decides availability below.
      var eclipseValidator = EScanSettingsManager.BarcodeMinLength;
      int settingValue = eclipseValidator.Value;

      RibbonForm.SetValue(EclipseRibbonItemID.BarcodeMinLength_ComboBox, settingValue);

      // Update super tip tail
      CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.BarcodeMinLength_ComboBox);

      // Availability follows only the validator's Enabled flag; unlike the discrete settings, no
      // per-value capability is checked here.
      UpdateUI_SetAvailableForRibbonItem(
          EclipseRibbonItemID.BarcodeMinLength_ComboBox,
          eclipseValidator.Enabled);
    }
    /// <summary>
    /// Common ribbon item setter method for DiscreteSetting<> toolkit settings.
    /// </summary>
    private void UpdateUI_OnToolkitScanSettingsDiscreteSettingChanged(
      EclipseRibbonItemID ribbonItemID,
      Setting setting,
      ChangedEventArgs e)
    {
      // The first switch handles items whose state does not depend on a mapped setting value, and
      // returns before ScanSettings_MapRibbonItemToSettingsValue is called for them.
      switch (ribbonItemID)
      {
        case EclipseRibbonItemID.ScanSettings_Smoothing:
          {
            // Smoothing is a single toggle: it is checked only when the value is COLOR, and any
            // other SmoothingColor leaves it unchecked.
            SmoothingColor SetterValue = ((DiscreteSetting<SmoothingColor>)setting).Value;
            this.RibbonForm.SetCheck(ribbonItemID, SetterValue == SmoothingColor.COLOR);
            this.CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
            this.UpdateUI_SetAvailableForRibbonItem(ribbonItemID, setting.Enabled);
            return;
          }
        // The settings drop-down only mirrors the setting's Enabled flag here; its image and text
        // are set by the feeder speed case below.
        case EclipseRibbonItemID.Settings_DropDownButton:
          {
            this.UpdateUI_SetAvailableForRibbonItem(ribbonItemID, setting.Enabled);
            this.CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
            return;
          }
      }

      // Maps the ribbon item to the setting value it represents. Each case below casts both this
      // object and the setting to one specific type, so a mismatched item and setting throws
      // InvalidCastException.
      object itemValue = ScanSettings_MapRibbonItemToSettingsValue(ribbonItemID);

      // Item IDs that are not listed in either switch reach the end of the method without any
      // change to the UI.
      switch (ribbonItemID)
      {
        case EclipseRibbonItemID.DropoutColor_Large_ToggleButton:
        case EclipseRibbonItemID.DropoutColor_Small_ToggleButton:
        case EclipseRibbonItemID.DropoutColor_Custom_ToggleButton:
        case EclipseRibbonItemID.ColorDropoutColor_None:
        case EclipseRibbonItemID.ColorDropoutColor_Red:
        case EclipseRibbonItemID.ColorDropoutColor_Green:
        case EclipseRibbonItemID.ColorDropoutColor_Blue:
        case EclipseRibbonItemID.DropoutColor_Auto_ToggleButton:
          {
            // The eight dropout items share one setting. Each item is checked only when the
            // setting's value equals that item's own mapped value.
            var setterController = (DiscreteSetting<ToolkitSetting.ColorDropout>)setting;
            var setterValue = (ToolkitSetting.ColorDropout)itemValue;
            bool currentValue = setterController.Value == setterValue;
            this.RibbonForm.SetCheck(ribbonItemID, currentValue);

            bool capable = setterController.ValueCapable(setterValue);
            // Availability combines whether the scanner can do this particular colour with the
            // enabled state of this setting.
            this.UpdateUI_SetAvailableForRibbonItem(ribbonItemID, capable && setterController.Enabled);
            this.CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);
            return;
          }

        // Feeder Speed
        case EclipseRibbonItemID.ScanSettings_FeederSpeed_Slow:
        case EclipseRibbonItemID.ScanSettings_FeederSpeed_Fast:
      {
        // Feeder speed items follow the same check pattern as the dropout items. Capability
        // decides visibility here, where the dropout items use it only for availability.
        var setterController = (DiscreteSetting<ToolkitSetting.FeederSpeed>)setting;

        var setterValue = (ToolkitSetting.FeederSpeed)itemValue;
        bool currentValue = setterController.Value == setterValue;
        this.RibbonForm.SetCheck(ribbonItemID, currentValue);

        // Handle Enabled and disabled messages
        var newEnabled = setterController.ValueEnabled(setterValue);
        // Both flags are needed: the setting as a whole must be enabled, and so must this
        // particular speed.
        this.UpdateUI_SetAvailableForRibbonItem(ribbonItemID, setting.Enabled & newEnabled);
        this.CheckToUpdateDisabledMessageFromToolkit(ribbonItemID);

        // Handle capability.  Only "Auto" should be On, but w/e
        bool capable = setterController.ValueCapable(setterValue);
        // Speeds the scanner cannot do are hidden, not just disabled.
        this.RibbonForm.SetVisible(ribbonItemID, capable);

        // Set the settings image to the etlFeederSpeed on the Settings options button if it is relevant
        if (currentValue)
        {
          // Only the checked speed copies its image and text onto the Settings drop-down. For
          // example, with Slow checked and Fast unchecked, the drop-down shows Slow's image.
          RibbonForm.SetImageAndTextFromRibbonItem(EclipseRibbonItemID.Settings_DropDownButton,
                                                   ribbonItemID, true, false);
        }
      }
                return;
      }
    }
    #endregion

    #region Paper

    private void UpdateUI_PaperSize()
    {
      var setting = this.EScanSettingsManager.PaperSize;

      // Only enabled sizes are offered. If the current value is not among them, no item matches
      // and selectedItem stays null.
      var paperSizes = setting.EnabledValues;

      // Put them in a sorted list.  They're ordered roughly in the core too, but w/e
      SortedList<string, ComboBoxItem> sortedList = new SortedList<string, ComboBoxItem>();
      // SortedList orders the entries by display text with the default string comparer, so the
      // combo lists sizes alphabetically by their text and not in enumeration order.
      foreach (var paperSize in paperSizes)
      {
        var text = this.EScanSettingsManager.GetValueText(ScanSettingsID.PaperSize, paperSize);
        var cachedItem = new ComboBoxItem(paperSize, text);
        // Assigning through the indexer replaces any entry that has the same display text, so for
        // duplicated texts the size enumerated last is the one kept.
        sortedList[cachedItem.DisplayText] = cachedItem;
      }

      // Get the items
      List<object> itemList = new List<object>();
      var settingValue = setting.Value;
      ComboBoxItem selectedItem = null;
      foreach (var pair in sortedList)
      {
        // Note... in case there ever are two duplicately named entries,
        // this will show the first one it finds.
        itemList.Add(pair.Value);
        var item = (ToolkitSetting.PaperSize)pair.Value.Value;
        // The match is made on the toolkit value, not the text. If nothing matches, null is passed
        // to SetValue below.
        if (item == settingValue)
        {
          selectedItem = pair.Value;
        }
      }

      // The item list is replaced first and the selection is set afterwards, so the selected item
      // is one of the items just supplied.
      RibbonForm.ComboBox_SetItems(EclipseRibbonItemID.ScanSettings_PaperSize, itemList.ToArray());
      RibbonForm.SetValue(EclipseRibbonItemID.ScanSettings_PaperSize, selectedItem);
      
      UpdateUI_SetAvailableForRibbonItem(
        EclipseRibbonItemID.ScanSettings_PaperSize,
        setting.Enabled);
      // Update our controls disabled message
      CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.ScanSettings_PaperSize);
    }

    private void UpdateUI_DPI()
    {

      var setting = this.EScanSettingsManager.ActiveDPI;
      // Only enabled DPI values are offered, as with paper size.
      var dpis = setting.EnabledValues;
      var itemList = new List<object>();
      foreach (var dpi in dpis)
      {
        itemList.Add(dpi);
      }
      // Sort uses the default comparer on the boxed values, so they must be mutually comparable.
      // Numeric DPIs end up in ascending order, for example 300 before 600.
      itemList.Sort();
      var id = EclipseRibbonItemID.ScanSettings_DPI;
      RibbonForm.ComboBox_SetItems(id, itemList.ToArray());
      var settingValue = setting.Value;

      // The selection is made by the raw value itself, since DPI items are not wrapped in
      // ComboBoxItem as paper sizes are.
      RibbonForm.ComboBox_SetSelectedItem(EclipseRibbonItemID.ScanSettings_DPI, settingValue);
      UpdateUI_SetAvailableForRibbonItem(
        id,
       setting.Enabled);

      // Update our controls disabled message
      CheckToUpdateDisabledMessageFromToolkit(id);

    }

    #endregion Paper

    #region Feeder
    #region Sides
    private void UpdateUI_Sides()
    {
      var id = ScanSettingsID.Sides;


      // The controller is looked up by ID and cast. A controller of another type would throw here.
      var controller = (DiscreteSetting<ToolkitSetting.Sides>)EScanSettingsManager.GetController(id);

      var idList = this.ScanSettings_GetRibbonItemIdList(id);
      foreach (var itemID in idList)
      {
        var setterValue = (ToolkitSetting.Sides)ScanSettings_MapRibbonItemToSettingsValue(itemID);
        // Check state and disabled messages are refreshed only in Scanning mode. In any other mode
        // only availability changes, and earlier checks and tips stay as they were.
        if (EclipseScanManager.CurrentScanSettingsMode == ScanSettingsMode.Scanning )
        {
          // Handle Checked
          var currentValue = controller.Value == setterValue;
          RibbonForm.SetCheck(itemID, currentValue);
        }
        // Handle Enabled and disabled messages
        var newEnabled = controller.ValueEnabled(setterValue);
        // An item is available only when the Sides setting is enabled and this side value is
        // enabled too.
        this.UpdateUI_SetAvailableForRibbonItem(itemID, controller.Enabled & newEnabled);
        if (EclipseScanManager.CurrentScanSettingsMode == ScanSettingsMode.Scanning)
        {
          this.CheckToUpdateDisabledMessageFromToolkit(itemID);
        }
      }
    }
    #endregion
    #region Feeder

    /// <summary>
    /// Updates Feeder ComboBox& buttons Bound items based their external Controllers
    /// </summary>
    private void UpdateUI_Feeder()
    {
      #region check value part
      // Any value other than ADF checks the flatbed item.
      if (EScanSettingsManager.Feeder.Value == ToolkitSetting.Feeder.ADF)
      {
        RibbonForm.SetCheck(EclipseRibbonItemID.ScanSettings_Feeder_Automatic, true);
      }
      else
      {//FB
        RibbonForm.SetCheck(EclipseRibbonItemID.ScanSettings_Feeder_Flatbed, true);
      }
      // The CurrentFeeder items reflect RescanFeeder, which is separate from the Feeder setting
      // checked above.
      if (EScanSettingsManager.RescanFeeder.Value == ToolkitSetting.Feeder.ADF)
      {
        RibbonForm.SetCheck(EclipseRibbonItemID.ScanSettings_CurrentFeeder_Automatic, true);
      }
      else
      {//FB
        RibbonForm.SetCheck(EclipseRibbonItemID.ScanSettings_CurrentFeeder_Flatbed, true);
      }
      #endregion

      var feeders = new EclipseRibbonItemID[]{
        EclipseRibbonItemID.ScanSettings_Feeder_Automatic,
        EclipseRibbonItemID.ScanSettings_Feeder_Flatbed,
        EclipseRibbonItemID.ScanSettings_CurrentFeeder_Automatic,
        EclipseRibbonItemID.ScanSettings_CurrentFeeder_Flatbed
  };
      // Availability and messages for all four items come from the Feeder controller, including
      // the CurrentFeeder items whose check state comes from RescanFeeder.
      var feederController = EScanSettingsManager.Feeder;

      foreach (var idRibbon in feeders)
      {
        // Every ID in the array is handled by the switch, so ADF here is only the starting value.
        var feederValue = ToolkitSetting.Feeder.ADF;

        switch (idRibbon)
        {
          case EclipseRibbonItemID.ScanSettings_CurrentFeeder_Automatic:
            feederValue = ToolkitSetting.Feeder.ADF;
            break;
          case EclipseRibbonItemID.ScanSettings_CurrentFeeder_Flatbed:
            feederValue = ToolkitSetting.Feeder.FB;
            break;
          case EclipseRibbonItemID.ScanSettings_Feeder_Automatic:
            feederValue = ToolkitSetting.Feeder.ADF;
            break;
          case EclipseRibbonItemID.ScanSettings_Feeder_Flatbed:
            feederValue = ToolkitSetting.Feeder.FB;
            break;
        }

        //Handle capability
        var capable = feederController.ValueCapable(feederValue);
        // Availability combines the setting's Enabled flag with capability, not with ValueEnabled
        // as the sides and orientation items do.
        this.UpdateUI_SetAvailableForRibbonItem(idRibbon, feederController.Enabled & capable);

        //Handle enabled and disabled messages
        var newMessage = feederController.ValueDisabledMessage(feederValue);
        // The supertip tail is set directly from the controller's per-value message, not through
        // CheckToUpdateDisabledMessageFromToolkit.
        RibbonForm.SetSuperTipTail(idRibbon, newMessage);
      }
    }
    #endregion Feeder
    #region Paper Orientation

    /// <summary>
    /// Updates UI state for paper orientation items on edit scan settings ribbon form.
    /// </summary>
    private void UpdateUI_PaperOrientation()
    {
      var id = ScanSettingsID.PaperOrientation;

      // Same pattern as Sides, but check state and messages are refreshed in every scan settings
      // mode.
      var setterController = (DiscreteSetting<ToolkitSetting.PaperOrientation>)EScanSettingsManager.GetController(id);

      var idList = this.ScanSettings_GetRibbonItemIdList(id);
      foreach (var itemID in idList)
      {
        var setterValue = (ToolkitSetting.PaperOrientation)ScanSettings_MapRibbonItemToSettingsValue(itemID);

        //Handle Checked
        var currentValue = setterController.Value == setterValue;
        RibbonForm.SetCheck(itemID, currentValue);

        var newEnabled = setterController.ValueEnabled(setterValue);
        this.UpdateUI_SetAvailableForRibbonItem(itemID, setterController.Enabled & newEnabled);
        this.CheckToUpdateDisabledMessageFromToolkit(itemID);
      }
    }
    #endregion
    #endregion

    #region Color
    #region Output Color Mode

    /// <summary>
    /// Updates UI state for output color mode items on edit scan settings ribbon form.
    /// </summary>
    private void UpdateUI_OutputColor()
    {
      var setting = EScanSettingsManager.OutputColorMode;
      // Only these three modes map to a button. Any other value throws InvalidOperationException
      // before availability and tips are updated.
      switch (setting.Value)
      {
        case ColorMode.BlackAndWhite:
          RibbonForm.SetCheck(EclipseRibbonItemID.ColorMode_BlackWhite, true);
          break;

        case ColorMode.Grayscale:
          RibbonForm.SetCheck(EclipseRibbonItemID.ColorMode_Gray, true);
          break;

        case ColorMode.Color:
          RibbonForm.SetCheck(EclipseRibbonItemID.ColorMode_Color, true);
          break;

        default:
          throw new InvalidOperationException();
      }

      // Availability is read from EOutputColorMode, a separate member from the OutputColorMode
      // whose value chose the check above.
      this.UpdateUI_SetAvailableForRibbonItem(
        EclipseRibbonItemID.ColorMode_BlackWhite,
        EScanSettingsManager.EOutputColorMode.Enabled &&
        EScanSettingsManager.EOutputColorMode.ValueCapable(ColorMode.BlackAndWhite));
      
      this.UpdateUI_SetAvailableForRibbonItem(
        EclipseRibbonItemID.ColorMode_Gray,
        EScanSettingsManager.EOutputColorMode.Enabled &&
        EScanSettingsManager.EOutputColorMode.ValueCapable(ColorMode.Grayscale));
      
      this.UpdateUI_SetAvailableForRibbonItem(
        EclipseRibbonItemID.ColorMode_Color,
        EScanSettingsManager.EOutputColorMode.Enabled &&
        EScanSettingsManager.EOutputColorMode.ValueCapable(ColorMode.Color));

      
      // Set message, if present
      var disabledMessage = string.Empty;
      // When colour detection is on, one formatted message goes on all three items. Otherwise the
      // empty string is set, which replaces any earlier message.
      if (EScanSettingsManager.EColorDetect.Value)
      {
        disabledMessage = string.Format(Properties.Resources.RibbonBarManager_OutputColorDisableIfDetectColorTurnOnFormat,
          EScanSettingsManager.GetSettingsName(ScanSettingsID.Resolution),
          EScanSettingsManager.GetSettingsName(ScanSettingsID.ExtendedColorAuto));
      }
      this.RibbonForm.SetSuperTipTail(EclipseRibbonItemID.ColorMode_BlackWhite, disabledMessage);
      this.RibbonForm.SetSuperTipTail(EclipseRibbonItemID.ColorMode_Gray, disabledMessage);
      this.RibbonForm.SetSuperTipTail(EclipseRibbonItemID.ColorMode_Color, disabledMessage);
    }
    #endregion

    #region Raw Image Mode

    private void UpdateUI_RawImageColor()
    {

      // The raw image controller supplies availability. Its value is used for the check only when
      // no job is loaded.
      var controller = (DiscreteSetting<ColorMode>)EScanSettingsManager.GetController(ScanSettingsID.ERawImageColorMode);

      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.RawImageColor_Color,
                                              controller.Enabled && controller.ValueCapable(ColorMode.Color));
      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.RawImageColor_Gray,
                                              controller.Enabled && controller.ValueCapable(ColorMode.Grayscale));
      // Mixed is offered whenever the setting is enabled; unlike Color and Gray, it has no
      // capability check.
      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.RawImageColor_Mixed, controller.Enabled);

      // With a job loaded the value comes from ERawImageColorMode, otherwise from the controller
      // looked up by ID.
      var colorModeValue = (JobsManager.CurrentJob != null) ? this.EScanSettingsManager.ERawImageColorMode.Value : controller.Value;
      EclipseRibbonItemID itemToCheck;
      // BlackAndWhite and every value other than Grayscale or Color check the Mixed item.
      switch (colorModeValue)
      {
        case ColorMode.BlackAndWhite:
          itemToCheck = EclipseRibbonItemID.RawImageColor_Mixed;
          break;

        case ColorMode.Grayscale:
          itemToCheck = EclipseRibbonItemID.RawImageColor_Gray;
          break;

        case ColorMode.Color:
          itemToCheck = EclipseRibbonItemID.RawImageColor_Color;
          break;

        default:
          itemToCheck = EclipseRibbonItemID.RawImageColor_Mixed;
          break;
      }
      // SetCheck is called only when the item is not already checked.
      if (!this.RibbonForm.IsChecked(itemToCheck))
      {
        RibbonForm.SetCheck(itemToCheck, true);
      }

      // The menu button is refreshed afterwards so its image and text match the item just checked.
      UpdateUI_RawImageMenu();
    }

    private void UpdateUI_RawImageMenu()
    {
      var newRibbonID = EclipseRibbonItemID.Invalid;
      var controller = (DiscreteSetting<ColorMode>)EScanSettingsManager.GetController(ScanSettingsID.ERawImageColorMode);
      // The controller's value is used unless a job is loaded, in which case it is replaced below.
      var colorModeValue = controller.Value;
      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.RawImageSetting_MenuButton, controller.Enabled);

      if (this.JobsManager.CurrentJob != null)
      {
        // Raw Image mode may only be changed when no job is loaded
        colorModeValue = this.EScanSettingsManager.ERawImageColorMode.Value;
      }

      switch (colorModeValue)
      {
        // AutoColor, B/W, and Mixed that the B/W button writes, show the B/W button's image and
        // text, as the checks above do.
        case ColorMode.AutoColor:
        case ColorMode.BlackAndWhite:
        case ColorMode.Mixed:
          newRibbonID = EclipseRibbonItemID.RawImageColor_Mixed;
          break;
        case ColorMode.Grayscale:
          newRibbonID = EclipseRibbonItemID.RawImageColor_Gray;
          break;
        case ColorMode.Color:
          newRibbonID = EclipseRibbonItemID.RawImageColor_Color;
          break;
        // Invalid and unlisted values return early, leaving the menu button's previous image and
        // text in place.
        case ColorMode.Invalid:
          return;
        default:
          return;
      }


      // The menu button takes the image and text of the item that matches the current mode.
      this.RibbonForm.SetImageAndTextFromRibbonItem(EclipseRibbonItemID.RawImageSetting_MenuButton,
                                                    newRibbonID, true, true);
    }
    #endregion Raw Image Mode


    #endregion

    #region Multifeed Detect UI
    private void UpdateUI_MultifeedDetect()
    {
      var id = EclipseRibbonItemID.MultiFeedDetection_Checked;
      var setterController = EScanSettingsManager.MultiFeedDetect;

      this.RibbonForm.SetCheck(id, setterController.Value);

      this.UpdateUI_SetAvailableForRibbonItem(id, setterController.Enabled);
      this.CheckToUpdateDisabledMessageFromToolkit(id);

      var currentErrorAction = this.EScanSettingsManager.MultiFeedAction.Value;
      var doubleFeedController = this.EScanSettingsManager.MultiFeedAction;
      // Whether the scanner supports the MultiSheet action. Together with DoubleFed capability,
      // this chooses the caption below.
      var isMS = doubleFeedController.ValueCapable(ToolkitSetting.ErrorAction.MultiSheet);


      // The ID stays Invalid when detection is disabled, or when the action is neither MultiSheet
      // nor DoubleFed, and is passed on unchanged.
      EclipseRibbonItemID ribbonID = EclipseRibbonItemID.Invalid;

      if (setterController.Enabled)
      {
        // Make sure it's the right icon visible for Piggy Back
        switch (currentErrorAction)
        {
          case ToolkitSetting.ErrorAction.MultiSheet:
            ribbonID = EclipseRibbonItemID.MultiFeedActions_StopPrinterLight;
            break;

          case ToolkitSetting.ErrorAction.DoubleFed:
            ribbonID = EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage;
            break;

          default:
            break;
        }
      }
      // The SetText calls below run after this, so the caption they choose is the last text
      // applied to the toggle.
      this.RibbonForm.SetImageAndTextFromRibbonItem(id, ribbonID, true, false);



      if (setterController.Enabled)
      {
        // When only MultiSheet (stop) is possible, the caption reads Caption_StopOnMultifeed.
        // When only DoubleFed (beep) is possible, it reads Caption_BeepOnMultifeed. In every other
        // case it reads the generic caption.
        if (isMS && !doubleFeedController.ValueCapable(ToolkitSetting.ErrorAction.DoubleFed))
        {
          this.RibbonForm.SetText(EclipseRibbonItemID.MultiFeedDetection_Checked,
                                  Properties.Resources.Caption_StopOnMultifeed);
        }
        else if (!isMS &&
          doubleFeedController.ValueCapable(ToolkitSetting.ErrorAction.DoubleFed))
        {
          this.RibbonForm.SetText(EclipseRibbonItemID.MultiFeedDetection_Checked,
                                  Properties.Resources.Caption_BeepOnMultifeed);
        }
        else
        {
          this.RibbonForm.SetText(EclipseRibbonItemID.MultiFeedDetection_Checked,
                                  Properties.Resources.Caption_MultifeedDetect);
        }
      }
      else
      {
        // While detection is disabled the generic caption is shown, whatever actions the scanner
        // supports.
        this.RibbonForm.SetText(EclipseRibbonItemID.MultiFeedDetection_Checked,
                                    Properties.Resources.Caption_MultifeedDetect);

      }
    }
    /// <summary>
    /// Update UI state for double feed items on edit scan settings ribbon form
    /// </summary>
    private void UpdateUI_MultiFeedAction()
    {
      // Handle error action here
      var setterController = this.EScanSettingsManager.MultiFeedAction;
      // Sensitivity is read only to decide whether the option menu is available at the end.
      var sensitivityController = this.EScanSettingsManager.MultiFeedSensitivityRange;

      var currentValue = this.EScanSettingsManager.MultiFeedAction.Value;
      var hasStopOnErrorValue = setterController.ValueCapable(ToolkitSetting.ErrorAction.MultiSheet);

      // Both action items are visible only when the scanner supports both actions. If it supports
      // only one, both are hidden, and UpdateUI_MultifeedDetect names that single action in the
      // toggle's caption instead.
      this.RibbonForm.SetVisible(EclipseRibbonItemID.MultiFeedActions_StopPrinterLight, hasStopOnErrorValue && setterController.ValueCapable(ToolkitSetting.ErrorAction.DoubleFed));
      // Availability uses ValueEnabled for each action and does not depend on visibility.
      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.MultiFeedActions_StopPrinterLight, setterController.ValueEnabled(ToolkitSetting.ErrorAction.MultiSheet));

      this.RibbonForm.SetVisible(EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage, hasStopOnErrorValue && setterController.ValueCapable(ToolkitSetting.ErrorAction.DoubleFed));
      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage, setterController.ValueEnabled(ToolkitSetting.ErrorAction.DoubleFed));

      EclipseRibbonItemID newSelectedComboItem = EclipseRibbonItemID.Invalid;
      switch (currentValue)
      {
        case ToolkitSetting.ErrorAction.MultiSheet:
          newSelectedComboItem = EclipseRibbonItemID.MultiFeedActions_StopPrinterLight;
          break;
        case ToolkitSetting.ErrorAction.DoubleFed:
          newSelectedComboItem = EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage;
          break;
        default:
          break;
      }

      // For any action other than these two, no item's check is changed.
      if (newSelectedComboItem != EclipseRibbonItemID.Invalid)
      {
        this.RibbonForm.SetCheck(newSelectedComboItem, true);
      }
      this.CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.MultiFeedActions_StopPrinterLight);
      this.CheckToUpdateDisabledMessageFromToolkit(EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage);

      // Relies on the SetVisible calls above having run first. For example, a scanner that can
      // only stop, and whose sensitivity is not capable, leaves both items hidden, so the menu is
      // unavailable.
      this.UpdateUI_SetAvailableForRibbonItem(EclipseRibbonItemID.MultifeedDetect_OptionMenu, 
        this.RibbonForm.IsVisible(EclipseRibbonItemID.MultiFeedActions_StopPrinterLightAndMessage) ||
        this.RibbonForm.IsVisible(EclipseRibbonItemID.MultiFeedActions_StopPrinterLight) ||
        sensitivityController.Capable);

    }
    #endregion
  }
}
