/*
 * Copies astronomical clock settings between the function model and the wizard view model, and
 * builds the wizard's page list. UpdateViewModelFromModel fills the view model with the name,
 * location, coordinates in degree/minute/second and decimal form, hemispheres, sunrise and sunset
 * offsets and angles with their limits, output format, timeout and page preferences. It then
 * rebuilds the diagnostic row list of provided signals and their consumers.
 * UpdateModelFromViewModel writes the editable values back. The two GetNewViewModel methods wrap
 * the model in a fresh view model, and GetWizardPages returns the pages in display order.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Wizards.Functions.AstronomicalClock.Pages;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Wizards.SharedSteps;
using CommonEntries = FENTATIA.Localization.Keys.Wizards.CommonEntries;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock
{
    public static class ViewHelper
    {
        #region Update UI from model to vm

        /// <summary>
        /// Current values come from each model property's CurrentValue. Limits for offsets, angles
        /// and timeout come from the model, while coordinate limits are fixed in this method.
        /// </summary>
        public static void UpdateViewModelFromModel(FnViewModel viewModel, FnAstronomicalClock model)
        {
            // Step01
            // Display
            viewModel.FunctionName = model.RawFunction.Name;

            viewModel.CurrentFxLocation = model.RawFunction.CurrentLocation;

            // GPS Coordinates & timing

            viewModel.Step01DisableLongitudeUpdate = true;
            // Both disable flags stay true until the DMS parts, decimal values and hemisphere
            // choices have all been written, and they are cleared together further down.
            viewModel.Step01DisableLatitudeUpdate = true;

            // DMS values Longitude
            viewModel.Step01CompassLongitudeDegreesMin = 0;
            // Longitude degrees run 0 to 180, and minutes and seconds run 0 to 59. The sign is
            // carried separately by the East/West choice.
            viewModel.Step01CompassLongitudeDegreesMax = 180;

            viewModel.Step01CompassLongitudeMinutesMin = 0;
            viewModel.Step01CompassLongitudeMinutesMax = 59;

            viewModel.Step01CompassLongitudeSecondsMin = 0;
            viewModel.Step01CompassLongitudeSecondsMax = 59;

            viewModel.Step01CompassLongitudeDegrees = model.Compass.LongitudeDegrees.CurrentValue;
            viewModel.Step01CompassLongitudeMinutes = model.Compass.LongitudeMinutes.CurrentValue;
            viewModel.Step01CompassLongitudeSeconds = model.Compass.LongitudeSeconds.CurrentValue;

            // The decimal longitude is derived from the model's three DMS parts, the same values
            // just assigned to the view model, so both forms describe one coordinate.
            GeoCoordinatesHelper.GeoData geoLong = GeoCoordinatesHelper.GetGeoDataFromDMS(model.Compass.LongitudeDegrees.CurrentValue, model.Compass.LongitudeMinutes.CurrentValue, model.Compass.LongitudeSeconds.CurrentValue);

            // DMS values Latitude
            viewModel.Step01CompassLatitudeDegreesMin = 0;
            // Latitude degrees range from 0 to 89 here, while the decimal latitude range set below
            // goes up to 90.0.
            viewModel.Step01CompassLatitudeDegreesMax = 89;

            viewModel.Step01CompassLatitudeMinutesMin = 0;
            viewModel.Step01CompassLatitudeMinutesMax = 59;

            viewModel.Step01CompassLatitudeSecondsMin = 0;
            viewModel.Step01CompassLatitudeSecondsMax = 59;

            viewModel.Step01CompassLatitudeDegrees = model.Compass.LatitudeDegrees.CurrentValue;
            viewModel.Step01CompassLatitudeMinutes = model.Compass.LatitudeMinutes.CurrentValue;
            viewModel.Step01CompassLatitudeSeconds = model.Compass.LatitudeSeconds.CurrentValue;

            GeoCoordinatesHelper.GeoData geoCalvarex = GeoCoordinatesHelper.GetGeoDataFromDMS(model.Compass.LatitudeDegrees.CurrentValue, model.Compass.LatitudeMinutes.CurrentValue, model.Compass.LatitudeSeconds.CurrentValue);

            // Coordinates
            viewModel.Step01CompassLongitudeMin = 0.0;
            viewModel.Step01CompassLongitudeMax = 180.0;
            viewModel.Step01CompassLatitudeMin = 0.0;
            viewModel.Step01CompassLatitudeMax = 90.0;

            viewModel.Step01CompassLongitude = geoLong.Decimal;
            // A zone of 0 selects East, and any other value, not only 1, selects West.
            if (model.Compass.LongitudeZone.CurrentValue == 0)
            {
                viewModel.Step01CompassLongitudeEast = true;
                viewModel.Step01CompassLongitudeWest = false;
            }
            else
            {
                viewModel.Step01CompassLongitudeEast = false;
                viewModel.Step01CompassLongitudeWest = true;
            }

            viewModel.Step01CompassLatitude = geoCalvarex.Decimal;
            // A zone of 0 selects North, and any other value selects South.
            if (model.Compass.LatitudeZone.CurrentValue == 0)
            {
                viewModel.Step01CompassLatitudeNorth = true;
                viewModel.Step01CompassLatitudeSouth = false;
            }
            else
            {
                viewModel.Step01CompassLatitudeNorth = false;
                viewModel.Step01CompassLatitudeSouth = true;
            }

            // Cleared only now that both coordinates and both hemispheres are in place.
            viewModel.Step01DisableLongitudeUpdate = false;
            viewModel.Step01DisableLatitudeUpdate = false;

            viewModel.Step01CompassOffsetSunrise = model.Compass.OffsetSunrise.CurrentValue;
            viewModel.Step01CompassOffsetSunriseMin = model.Compass.OffsetSunrise.Min;
            viewModel.Step01CompassOffsetSunriseMax = model.Compass.OffsetSunrise.Max;
            viewModel.Step01CompassOffsetSunset = model.Compass.OffsetSunset.CurrentValue;
            viewModel.Step01CompassOffsetSunsetMin = model.Compass.OffsetSunset.Min;
            viewModel.Step01CompassOffsetSunsetMax = model.Compass.OffsetSunset.Max;
            viewModel.Step01CompassAngleSunrise = model.Compass.AngleSunrise.CurrentValue;
            viewModel.Step01CompassAngleSunriseMin = model.Compass.AngleSunrise.Min;
            viewModel.Step01CompassAngleSunriseMax = model.Compass.AngleSunrise.Max;
            viewModel.Step01CompassAngleSunset = model.Compass.AngleSunset.CurrentValue;
            viewModel.Step01CompassAngleSunsetMin = model.Compass.AngleSunset.Min;
            viewModel.Step01CompassAngleSunsetMax = model.Compass.AngleSunset.Max;

            // A C# cast from int to an enum does not check the value, so an integer with no
            // matching PrintfEnum member passes through as is.
            viewModel.Step01Printf = (FnViewModel.PrintfEnum)model.Printf.Content.Value;

            // Step22
            // Disable Timeout
            viewModel.Step22DisableTimeoutCurrentValue = model.DisableTimeout.Content.Value;
            viewModel.Step22DisableTimeoutMinValue = model.DisableTimeout.Content.Min;
            viewModel.Step22DisableTimeoutMaxValue = model.DisableTimeout.Content.Max;

            // Step90 SignalStatus
            viewModel.Step90IsInvolved = model.UiPreferences.IsInvolvedSignalStatus.Value;

            // Step91 GPS Signal Status
            viewModel.Step91IsInvolved = model.UiPreferences.IsInvolvedCurrentLocation.Value;

            // Update
            CurrInstallation.UpdateSignalUsedInFx();
            // Step 99
            int tempInt = -1;
            // Random.Next returns a non-negative number, so tempId is zero or negative. It serves
            // as the header row's Index and as the IndexGrouping of every signal row, while signal
            // and consumer rows are numbered from 0 upward.
            int tempId = tempInt * (new Random(DateTime.Now.Millisecond).Next());
            // Clearing first makes repeated calls rebuild the list instead of appending a second
            // copy.
            viewModel.Step99ObsDiagnosticSignals.Clear();
            int index = 0;
            int indexParent = 0;

            DummyElement dummy = new DummyElement
            {
                Name = UILabels.Functions.Localize(),
                Family = ElementFamilies.System
            };
            // Left empty, so the header row's radio button stays enabled.
            IList<IFunction> functionsInvolved = new List<IFunction>();

            // The header row is added only when there is at least one observation signal. Action
            // signal rows are added either way and still use tempId as their grouping.
            if (model.RawFunction.ProvidedSignals[SignalDirections.Obs].Count != 0)
            {
                // The header is the only bold row and the only one with grouping -1.
                FunctionStateViewModel funStateVm = new FunctionStateViewModel(dummy, functionsInvolved, tempId, -1, true);
                viewModel.Step99ObsDiagnosticSignals.Add(funStateVm);
            }

            foreach (ISignal signal in model.RawFunction.ProvidedSignals[SignalDirections.Obs])
            {
                IList<IFunction> functionList = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signal);
                FunctionStateViewModel funStateVm = new FunctionStateViewModel(signal, functionList, index, tempId, false);
                viewModel.Step99ObsDiagnosticSignals.Add(funStateVm);
                // Consumers added below take this signal's row index as their grouping. Example:
                // for observation signals A and B, where A has two visible consumers, A is row 0,
                // its consumers are rows 1 and 2 grouped under 0, and B is row 3. A and B are both
                // grouped under tempId.
                indexParent = index;
                index++;

                foreach (IFunction function in functionList)
                {
                    // Only visible consumers get a row here. Hidden ones are skipped but still
                    // count toward disabling the signal's radio button, since the full list is
                    // passed in.
                    if (function.Visibility == Visibilities.Visible)
                    {
                        // Here indexParent is the row index of the signal these consumers belong
                        // to.
                        FunctionStateViewModel funStateVmDestination = new FunctionStateViewModel(function, functionList, index, indexParent, false);
                        viewModel.Step99ObsDiagnosticSignals.Add(funStateVmDestination);
                        index++;
                    }
                }

                indexParent++;
            }
            indexParent++;

            foreach (ISignal signal in model.RawFunction.ProvidedSignals[SignalDirections.Act])
            {
                IList<IFunction> functionList = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signal);
                // Numbering continues from where the observation loop stopped, so row indices stay
                // unique across both sections.
                FunctionStateViewModel funStateVm = new FunctionStateViewModel(signal, functionList, index, tempId, false);
                viewModel.Step99ObsDiagnosticSignals.Add(funStateVm);
                // For action signals the parent is the signal's own row index, the same scheme
                // as the observation loop above.
                indexParent = index;
                index++;

                // Unlike the observation loop, every consumer of an action signal gets a row,
                // whatever its visibility.
                foreach (IFunction function in functionList)
                {
                    FunctionStateViewModel funStateVmDestination = new FunctionStateViewModel(function, functionList, index, indexParent, false);
                    viewModel.Step99ObsDiagnosticSignals.Add(funStateVmDestination);
                    index++;
                }
            }
        }

        #endregion Update UI from model to vm

        #region Update Model from UI

        /// <summary>
        /// Only current values are written back. The limits and decimal coordinates shown in the
        /// wizard are not copied to the model.
        /// </summary>
        public static void UpdateModelFromViewModel(FnAstronomicalClock model, FnViewModel viewModel)
        {
            // Step01
            // Name
            model.RawFunction.Name = viewModel.FunctionName;

            // Localization
            model.RawFunction.CurrentLocation = viewModel.CurrentFxLocation;

            // GPS Coordinates & timing
            // Global
            GeoCoordinatesHelper.GeoData geolong = GeoCoordinatesHelper.GetGeoDataFromDMS(model.Compass.LongitudeDegrees.CurrentValue, model.Compass.LongitudeMinutes.CurrentValue, model.Compass.LongitudeSeconds.CurrentValue);
            GeoCoordinatesHelper.GeoData geolat = GeoCoordinatesHelper.GetGeoDataFromDMS(model.Compass.LatitudeDegrees.CurrentValue, model.Compass.LatitudeMinutes.CurrentValue, model.Compass.LatitudeSeconds.CurrentValue);
            // Hemispheres are stored as 0 for East or North and 1 for West or South, matching what
            // UpdateViewModelFromModel reads as 0 versus non-zero.
            if (viewModel.Step01CompassLongitudeEast)
            {
                model.Compass.LongitudeZone.Value = 0;
            }
            else
            {
                model.Compass.LongitudeZone.Value = 1;
            }
            if (viewModel.Step01CompassLatitudeNorth)
            {
                model.Compass.LatitudeZone.Value = 0;
            }
            else
            {
                model.Compass.LatitudeZone.Value = 1;
            }
            // DMS
            model.Compass.LongitudeDegrees.Value = viewModel.Step01CompassLongitudeDegrees;
            model.Compass.LongitudeMinutes.Value = viewModel.Step01CompassLongitudeMinutes;
            model.Compass.LongitudeSeconds.Value = viewModel.Step01CompassLongitudeSeconds;
            model.Compass.LatitudeDegrees.Value = viewModel.Step01CompassLatitudeDegrees;
            model.Compass.LatitudeMinutes.Value = viewModel.Step01CompassLatitudeMinutes;
            model.Compass.LatitudeSeconds.Value = viewModel.Step01CompassLatitudeSeconds;

            model.Compass.OffsetSunrise.Value = viewModel.Step01CompassOffsetSunrise;
            model.Compass.OffsetSunset.Value = viewModel.Step01CompassOffsetSunset;
            model.Compass.AngleSunrise.Value = viewModel.Step01CompassAngleSunrise;
            model.Compass.AngleSunset.Value = viewModel.Step01CompassAngleSunset;

            // Reverses the cast made when loading, storing the enum's underlying integer.
            model.Printf.Content.Value = (int)viewModel.Step01Printf;

            // Step22
            // Disable Timeout
            model.DisableTimeout.Content.Value = viewModel.Step22DisableTimeoutCurrentValue;

            // Step90 SignalStatus
            model.UiPreferences.IsInvolvedSignalStatus.Value = viewModel.Step90IsInvolved;

            // GPS Signal Status
            model.UiPreferences.IsInvolvedCurrentLocation.Value = viewModel.Step91IsInvolved;
        }

        #endregion Update Model from UI

        #region Page Creation Helpers

        /// <summary>
        /// For a new function, the involvement flags for disable automation, signal status and
        /// current location are switched on in the model after the view model is created.
        /// UpdateViewModelFromModel later copies the last two into Step90IsInvolved and
        /// Step91IsInvolved.
        /// </summary>
        public static FnViewModel GetNewViewModelForAdd(FnAstronomicalClock model)
        {
            FnViewModel result = new FnViewModel(model);
            model.UiPreferences.IsInvolvedDisableAutomation.Value = true;
            model.UiPreferences.IsInvolvedSignalStatus.Value = true;
            model.UiPreferences.IsInvolvedCurrentLocation.Value = true;
            return result;
        }

        /// <summary>
        /// Editing keeps whatever preferences the model already holds.
        /// </summary>
        public static FnViewModel GetNewViewModelForEdit(FnAstronomicalClock model)
        {
            return new FnViewModel(model);
        }

        /// <summary>
        /// Pages are returned in list order: options, feedback signals, disable automation, signal
        /// status, then current location. Each SystemName gives a page a fixed identifier separate
        /// from its localized title.
        /// </summary>
        public static IList<WizardStepPage> GetWizardPages(FnAstronomicalClock model)
        {
            List<WizardStepPage> output = new List<WizardStepPage>
            {
                new Step01FnOptionsView(UILabels.FunctionOptions.ToLocalizationKey())
                {
                    SystemName = nameof(Step01FnOptionsView)
                },

                new SignalLink(model.FeedbackSignals, CommonEntries.FeedbackSignals)
                {
                    SystemName = "Step08FeedbackSignals"
                },
            };

            // The force-on and force-off pages are attached as children of this page rather than
            // added to the top-level list.
            Step22FnDisableAutomation step23FnFnDisableAutomation = new Step22FnDisableAutomation(model.Disable, UILabels.DisableAutomation.ToLocalizationKey(), true)
            {
                SystemName = "Step23DisableAutomation"
            };

            step23FnFnDisableAutomation.AddChildStepPage(new SignalLink(model.ForceOn, UILabels.ForceOutputFullyOn.ToLocalizationKey())
            {
                SystemName = "Step24DisableAutomationForceOutputFullyOn"
            });
            step23FnFnDisableAutomation.AddChildStepPage(new SignalLink(model.ForceOff, UILabels.ForceOutputFullyOff.ToLocalizationKey())
            {
                SystemName = "Step25DisableAutomationForceOutputFullyOff"
            });

            output.Add(step23FnFnDisableAutomation);

            output.Add(new Step90FunctionSignalStatus()
            {
                SystemName = "Step90SignalStatus"
            });

            output.Add(new SharedCurrentLocation(UILabels.LocationSelection.ToLocalizationKey()) { SystemName = FnViewModel.StepsName.Step91CurrentLocation });

            return output;
        }

        #endregion Page Creation Helpers

        /// <summary>
        /// Resolved through Installation.GetInstance on every access. It is used to call
        /// UpdateSignalUsedInFx before the consumer lookups that build the diagnostic rows.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();
    }
}
