/*
 * Lets the user pick signals or a location from the installation through finder dialogs. The
 * signal methods query the installation with the given criteria and turn each element into a row
 * of a DsFinder dataset or into a sequence item view model. Each row carries display fields, a
 * location and relevance weights. Along the way they collect one location row per distinct
 * location, with an "All" entry at Uid -1. The dataset then goes to a modal window. On OK, the
 * selected rows' Uids are looked up in the installation and appended to OutputUserSelection.
 * GetSelectedLocation builds a location tree the same way, then moves the focused module, function
 * or location under the chosen location.
 */
using System;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NLog;
using FENTATIA.Localization;
using static FENTATIA.Localization.Keys.Configuration.UserMessages.Warnings;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Configurations.ConfigurationModel;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet;
using FENTATIA.Model.Management.Bacnet.Tokens;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Controls.SequenceEditor;
using FENTATIA.UI.Controls.SequenceEditor.Commands;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using Signal = FENTATIA.Localization.Keys.Configuration.UserMessages.Warnings.Signal;
using System.Globalization;

namespace FENTATIA.UI.Finder
{
	/// <summary>
	/// Contains the business logic for signals finder dialog.
	/// </summary>
	public class ElementFinder
	{
		#region Logger

		/// <summary>
		/// One static NLog logger for the class; it records candidates that are not of the expected
		/// signal type and are therefore skipped.
		/// </summary>
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		#endregion Logger

		#region Private members
		/// <summary>
		/// Localized label read once per instance; it is shown as the Subnet text for signals whose
		/// provider is not a module.
		/// </summary>
		private readonly string localizedStringFunction = UILabels.Functions.Localize();
		#endregion


		#region Construction

		/// <summary>
		/// Null default
		/// </summary>
		public ElementFinder()
		{
			// The list is created once and only ever appended to by the finder methods, so
			// selections from earlier calls on the same instance stay in it.
			this.OutputUserSelection = new List<IElement>();
		}

		#endregion


		#region Properties

		/// <summary>
		/// Gets our search criteria.
		/// </summary>
		/// <value>Search criteria.</value>
		private SignalsSearchCriteria Criteria { get; set; }

		/// <summary>
		/// Gets a value indicating whether the search has been actually performed and the user didn't cancel.
		/// </summary>
		/// <value>True is a valid search is performed, false otherwise.</value>
		public bool resultDialog { get; protected set; }

		/// <summary>
		/// Gets a collection containing elements the user has selected in the finder dialog.
		/// </summary>
		/// <value>User selection collection, empty if the user doesn't have selected anything or canceled the dialog.</value>
		public IList<IElement> OutputUserSelection { get; protected set; }

		/// <summary>
		/// Launches the standard signal finder dialog.
		/// </summary>
		/// <param name="sc">Search criteria.</param>
		/// <returns>User selection collection, empty if the user doesn't have selected anything or canceled the dialog.</returns>
		public IList<IElement> GetOutputUserSelection(SignalsSearchCriteria sc, FunctionItemSignal fiSignal, List<int> idToCheck = null, bool isDatabaseFunction = false, bool isMzc = false)
		{
			// The linker singleton is used twice per candidate: for the MZC exclusion check and
			// for the warning icon on signals the owner function already consumes.
			var linker = ConsumedSignalsLinkerManager.Instance;
			this.Criteria = sc;
			Installation i = Installation.GetInstance();

			DsFinder finderDataset = new DsFinder();

			DsFinder.TCandidateDataTable dtCandidate = finderDataset.TCandidate;

			DsFinder.TLocationDataTable dtLocation = finderDataset.TLocation;
			DsFinder.TLocationRow drLocation = null;
			drLocation = dtLocation.NewTLocationRow();
			drLocation.Uid = -1;
			drLocation.LocationName = ElementFamilies.All.Localize();
			dtLocation.AddTLocationRow(drLocation);
			// Signals already present in the criteria are added when the query did not return
			// them, so the current selection can still be shown as checked.
			IList<IElement> candidates = i.GetElement(sc);
			foreach (var item in sc.ActuallyPresent)
			{
				if (!candidates.Contains(item))
				{
					candidates.Add(item);
				}
			}


			DsFinder.TCandidateRow bufferSignal;
			foreach (IElement candidateElement in candidates)
			{
				ISignal signal = candidateElement as ISignal;

				// Elements that are not ISignal are logged and skipped, so they never get a row.
				if (signal == null)
				{
					_logger.Error("ElementFinder: atteso oggetto di tipo ISignal, ricevuto: {0}", candidateElement.GetType());
					continue;
				}

				// Signals provided by a module are skipped when the target function item belongs
				// to the Info, Req, Post or Macro signal families.
				if (signal.Provider.Family == ElementFamilies.Module && (fiSignal.Family == ElementFamilies.SignalInfo || fiSignal.Family == ElementFamilies.SignalReq || fiSignal.Family == ElementFamilies.SignalPost || fiSignal.Family == ElementFamilies.SignalMacro))
				{
					continue;
				}

				if (isMzc)
				{

					// A signal is dropped from an MZC search in two cases. The first is when the
					// linker lists it as consumed by "FN__Mzc001" items of other functions more
					// than once. The second is when it is already consumed by this same function
					// under a different item name. A null response skips the check.
					var response = linker.ProcessGetAllConsumedSignalsLinkerManagerToken();
					if (response != null)
					{
						if (response.ResponseList.Where(s => s.FunctionPartNumber.Equals("FN__Mzc001")
															 && !s.FunctionPartNumber.Equals("FN__Database001")
															 && s.SignalId == candidateElement.UId
															 && s.FuntionId != fiSignal.OwnerFunction.UId).Count() > 1 ||
											response.ResponseList.Where(s => s.FunctionPartNumber.Equals("FN__Mzc001")
											 && !s.FunctionPartNumber.Equals("FN__Database001")
											 && s.SignalId == candidateElement.UId
											 && s.FuntionId == fiSignal.OwnerFunction.UId
											 && !s.FunctionItemName.Equals(fiSignal.Name)).Any())
						{
							continue;
						}
					}
				}

				// The row is only created here; it reaches the table only if it passes the
				// tool-type and provider filters further down.
				bufferSignal = dtCandidate.NewTCandidateRow();

				bufferSignal.IsEnabledCheck = true;
				bufferSignal.IsSelectAllButtonEnabled = sc.AllowMultipleWorkModeResult;
				bufferSignal.Uid = signal.UId;

				// The row starts checked when the signal is already in the criteria's
				// ActuallyPresent list.
				bufferSignal.IsSelected = sc.ActuallyPresent.Contains(signal);

				bufferSignal.SignalDirection = signal.Direction.ToString();
				bufferSignal.SignalForeColor = System.Drawing.Color.Brown.ToString();
				bufferSignal.SignalName = signal.Name;
				bufferSignal.IsEnabled = signal.IsEnabled;
				bufferSignal.IsEnabledCheck = true;
				var signalUsedTimes = signal.UsedTimes;
				// Details stay empty unless one of the MZC or LLP branches below fills them.
				bufferSignal.SignalDetails = String.Empty;

				var candidateSignal = candidateElement as ISignal;

				//MZC Inizio
				if (isMzc)
				{
					if (candidateSignal != null && candidateSignal.Provider is IFunction)
					{
						var fnMzc = candidateSignal.Provider as IFunction;
						// The detail text depends on how many consumed signals each input group of
						// the FnDpo001 provider has. With both groups above zero it reads Signed.
						// With exactly one above zero it reads UnSigned. With neither it stays
						// empty.
						var dpoFunction = PredefinedFunctionHelper.GetAsPredefinedFunction(fnMzc) as FnDpo001;
						if (dpoFunction != null)
						{
							int countFirst = dpoFunction.InputsFirst.ConsumedSignalsCount();
							int countSecond = dpoFunction.InputsSecond.ConsumedSignalsCount();
							if (countFirst > 0 && countSecond > 0)
							{
								bufferSignal.SignalDetails = UILabels.Signed.Localize();
							}
							else if (countFirst > 0)
							{
								bufferSignal.SignalDetails = UILabels.UnSigned.Localize();
							}
							else if (countSecond > 0)
							{
								bufferSignal.SignalDetails = UILabels.UnSigned.Localize();
							}
						}
					}
				}
				else
				{
					//Not mzc
					if (candidateSignal != null && candidateSignal.Provider is IModule)
					{
						IModule module = candidateSignal.Provider as IModule;
						if (module.PartNumber.IsLlpModule())
						{
							// For LLP modules the car park manager is asked for the module's
							// entry. Its lane, line and position are joined with commas, for
							// example "2,1,7".
							GetLlpElementTokenResponse carParkLlp = CarParkLlpManager.Instance.ProcessToken(FENTATIA.Model.Management.CarParkLlpManager.TokenFactory.GetLlpElementTokenRequest(module.UId)) as GetLlpElementTokenResponse;
							if (carParkLlp != null && carParkLlp.CarParkLlpObj != null)
							{
								bufferSignal.SignalDetails = $"{carParkLlp.CarParkLlpObj.Lane},{carParkLlp.CarParkLlpObj.Line},{carParkLlp.CarParkLlpObj.Position}";
							}
						}
					}
				}
				//Fine mzc

				bufferSignal.SignalUsedTimes = signalUsedTimes;
				bufferSignal.LocationName = signal.Provider.CurrentLocation.Name;
				bufferSignal.LocationUId = signal.Provider.CurrentLocation.UId;

				bufferSignal.IGlassInterface = signal.GetIglassDimmerInterface();
				bufferSignal.SimpleDuplineGroupSignal = signal.GetSimpleDuplineGroupSignal();

				// The warning icon marks signals that the owner function of the target item
				// already consumes.
				if (linker.ProcessConsumedSignalsByFunctionToken(fiSignal.OwnerFunction.UId).Consumed.Any(c => c.FuntionId == fiSignal.OwnerFunction.UId && c.SignalId == candidateElement.UId))
					bufferSignal.WarningImagePath = "pack://application:,,,/UWP.UI;component/Resources/warning.png";

				// A location row is added only the first time its Uid appears, so the location
				// list holds each location once beside the "All" row.
				if (dtLocation.SingleOrDefault(l => l.Uid == bufferSignal.LocationUId) == null)
				{
					drLocation = dtLocation.NewTLocationRow();
					drLocation.Uid = bufferSignal.LocationUId;
					drLocation.LocationName = bufferSignal.LocationName;
					dtLocation.AddTLocationRow(drLocation);
				}


				bufferSignal.SignalOwnerId = signal.Provider.UId;
				// Module-provided signals take their subnet from the network that the
				// installation's network repository returns for the module.
				if (signal.Provider is IModule)
				{
					IModule module = (IModule)signal.Provider;
					INetwork network = Installation.GetInstance().NetRepos.GetNetwork(module);

					bufferSignal.SubnetId = network.UId;
					bufferSignal.Subnet = network.SubMaster.OwnedNetwork.LocalizeNetwork();
					bufferSignal.IsModuleDupline = module.IsModuleDupline() || module.IsModuleSimpleDupline();
					bufferSignal.IsFunctionStateSignal = false;
					// Only non-diagnostic module signals count as module signals; the next
					// statement also uses the diagnostic direction to choose the address format.
					bufferSignal.IsModuleSignal = signal.Direction != SignalDirections.Diagnostic;
					if (module.NetFamily == NetworkFamilies.Fastnet)
					{
						if (signal.Direction == SignalDirections.Diagnostic)
						{
							// The three SIN parts are zero-padded to three digits. For example,
							// SinLow 5, SinMed 12 and SinHigh 200 give "005.012.200".
							bufferSignal.FullSinAddress = $"{module.SinLow.ToString().PadLeft(3, '0')}.{module.SinMed.ToString().PadLeft(3, '0')}.{module.SinHigh.ToString().PadLeft(3, '0')}";
						}
						else
						{
							// Fastnet module signals that are not diagnostic show their simple
							// Dupline channel text instead of the SIN triple.
							bufferSignal.FullSinAddress = signal.GetSimpleDuplineChAsText();
						}
					}
					else
					{
						bufferSignal.FullSinAddress = $"{module.SinLow.ToString().PadLeft(3, '0')}.{module.SinMed.ToString().PadLeft(3, '0')}.{module.SinHigh.ToString().PadLeft(3, '0')}";
					}

				}
				else
				{
					// Signals from non-module providers have no address and are flagged as
					// function state signals.
					bufferSignal.FullSinAddress = "";
					bufferSignal.IsFunctionStateSignal = true;
					bufferSignal.IsModuleSignal = false;
					bufferSignal.Subnet = localizedStringFunction;
				}

				bufferSignal.SignalOwnerName = signal.Provider.Name;

				bufferSignal.WorkMode = signal.CurrentWorkMode.ToString();
				bufferSignal.WorkModeImagePath = ImageLoaderHelper.GetImageFileInfo(signal);
				bufferSignal.IsDiagnosticSignal = signal.Direction == SignalDirections.Diagnostic && signal.Provider is IModule;
				bufferSignal.IsSignalUsed = bufferSignal.SignalUsedTimes > 0;
				// A work mode that the criteria list directly ranks with its own priority, and
				// RelevanceWeightB is set to int.MinValue.
				if (sc.SignalCriteria.ContainsKey(signal.CurrentWorkMode))
				{
					int priority = sc.SignalCriteria[signal.CurrentWorkMode].Priority;
					bufferSignal.RelevanceWeightA = priority;

					if (sc.GroupByProvider)
					{
						try
						{
							// When grouping by provider, the weight becomes "providerUId.priority"
							// parsed as a double. For example, provider 42 with priority 3 gives
							// 42.3. If parsing fails, the catch keeps the plain priority.
							string indexText = signal.Provider.UId + "." + priority;
							bufferSignal.RelevanceWeightA = Convert.ToDouble(indexText, CultureInfo.InvariantCulture);
						}
						catch
						{
						}
					}

					bufferSignal.RelevanceWeightB = int.MinValue;
				}
				else
				{
					/*In questo caso il segnale candidato ha modalità diversa da quella ricercata, ma potrebbe ricadere nel caso in cui
					  il sistema dichiara compatibili modalità di caratteristiche ben definite come le root: in questo caso il valore impostato
					  mi permetterà di mantenere il giusto ordine stabilito per le suddette modalità*/
					var roots = sc.SignalCriteria.Values.Where(x => x.IsRootModality).ToList();
					bool added = false;
					// When the mode is not in the criteria, any root modality that IsRootOf it
					// lends its priority. If several roots match, the last one in the loop
					// decides.
					foreach (var rootMod in roots)
					{
						if (rootMod.Modality.IsRootOf(signal.CurrentWorkMode))
						{
							bufferSignal.RelevanceWeightA = sc.SignalCriteria[rootMod.Modality].Priority;
							bufferSignal.RelevanceWeightB = int.MinValue;
							added = true;
						}
					}

					if (!added)
					{
						// Modes that match neither directly nor through a root get int.MaxValue
						// for both weights.
						bufferSignal.RelevanceWeightA = int.MaxValue;
						bufferSignal.RelevanceWeightB = int.MaxValue;
					}

				}
				// A null or empty idToCheck applies no provider filter. Otherwise only signals
				// whose provider UId is in the list are considered.
				if (idToCheck == null || idToCheck.Count == 0 || idToCheck.Contains(signal.Provider.UId))
				{
					bufferSignal.IsEnabledByNetoworkLoad = true;
					if (signal.Provider is IModule)
					{
						INetwork network = Installation.GetInstance().NetRepos.GetNetwork((IModule)signal.Provider);
					}
					// For tool types other than AMI, KNX and Generic, only enabled signals are
					// added.
					if (Installation.GetInstance().CurrentToolVersion.ToolType != ToolVersionType.AMI && Installation.GetInstance().CurrentToolVersion.ToolType != ToolVersionType.KNX && Installation.GetInstance().CurrentToolVersion.ToolType != ToolVersionType.Generic)
					{
						if (bufferSignal.IsEnabled)
						{
							dtCandidate.AddTCandidateRow(bufferSignal);
						}
					}
					else if (signal.Provider is IModule)
					{
						// Under AMI, KNX or Generic, module input and diagnostic signals are
						// always added.
						if (signal.Direction == SignalDirections.Input || signal.Direction == SignalDirections.Diagnostic)
						{
							dtCandidate.AddTCandidateRow(bufferSignal);
						}
						else
						{
							// Other module signals are added only when the BACnet manager returns
							// an object that is not published, or returns a response with no
							// object. A null response leaves the signal out.
							GetBacnetObjectByInstallationIdResponse response = BacnetManager.ProcessToken(FENTATIA.Model.Management.Bacnet.TokenFactory.GetBacnetObjectByInstallationId(signal.UId)) as GetBacnetObjectByInstallationIdResponse;
							if (response != null && response.BacnetObject != null && !response.BacnetObject.IsPublished)
							{
								dtCandidate.AddTCandidateRow(bufferSignal);
							}
							else if (response != null && response.BacnetObject == null)
							{
								dtCandidate.AddTCandidateRow(bufferSignal);
							}
						}
					}
					else if (!(signal.Provider is IModule))
					{
						// Under AMI, KNX or Generic, signals from non-module providers are added
						// only when enabled.
						if (bufferSignal.IsEnabled)
						{
							dtCandidate.AddTCandidateRow(bufferSignal);
						}
					}
					else if (isDatabaseFunction && bufferSignal.IsEnabled)
					{
						dtCandidate.AddTCandidateRow(bufferSignal);
					}
				}
			}

			SignalFinderWindow sf = new SignalFinderWindow(finderDataset, this.Criteria, isMzc);

			// Reset before the dialog so that an empty candidate list or a cancelled dialog leaves
			// it false.
			this.resultDialog = false;

			// The dialog is only opened when the window has at least one candidate; otherwise a
			// "no signal available" warning is shown.
			if (sf.Candidates.Count != 0)
			{
				if (sf.ShowDialog().GetValueOrDefault(false))
				{
					resultDialog = true;
					var selectedElements = sf.Candidates.Where(candidate => candidate.IsSelected).ToList();
					foreach (DsFinder.TCandidateRow selectedElement in selectedElements)
					{
						// Each checked row's Uid is resolved through the installation indexer and
						// appended to OutputUserSelection.
						OutputUserSelection.Add(i[selectedElement.Uid]);
					}
				}
			}
			else
			{
				DialogHelper.ShowDialogWarning(Signal.NoSignalAvaliable, DialogChoices.Ok);
			}

			return this.OutputUserSelection;
		}


		/// <summary>
		/// Shorthand for the BACnet manager singleton used by the publish-state checks.
		/// </summary>
		private BacnetManager BacnetManager => BacnetManager.Instance;


		#endregion Construction


		#region Operations

		/// <summary>
		/// Builds sequence editor items from the ISignalState elements that match the criteria and
		/// opens SequenceFinderWindowV2. The window gets the grid view model. This method adds
		/// nothing to OutputUserSelection and returns it as it stands.
		/// </summary>
		public IList<IElement> GetOutputUserSelectionForSequenceV2(SignalsSearchCriteria sc, Controls.UWPSignalGridViewModel gridViewModel)
		{
			var i = Installation.GetInstance();
			List<SequenceEditorItemViewModel> sequence = new List<SequenceEditorItemViewModel>();
			List<LocationViewModel> vmLocations = new List<LocationViewModel>();
			// The "All" entry uses Id -1 so it cannot collide with a real location id.
			vmLocations.Add(new LocationViewModel() { Id = -1, Name = "All" });
			foreach (var item in i.GetElement(sc))
			{
				var seq = new SequenceEditorItemViewModel();
				ISignalState signalState = item as ISignalState;
				if (signalState == null)
				{
					_logger.Error("ElementFinder: atteso oggetto di tipo ISignal, ricevuto: {0}", item.GetType().ToString());
					continue;
				}
				seq.Name = signalState.Name;
				seq.PartNumber = signalState.Provider.PartNumber;
				seq.Ordinal = -1;
				seq.WorkModeImagePath = ImageLoaderHelper.GetImageFileInfo(signalState);
				seq.LocationName = signalState.Provider.CurrentLocation.Name;
				seq.Uid = signalState.UId;
				seq.LocationId = signalState.Provider.CurrentLocation.UId;
				// The provider is treated as a function so the item's maximum can be read from its
				// InfoEvent state option; the minimum is fixed at 0.
				var func = signalState.Provider as IFunction;
				seq.MinValue = 0;
				seq.MaxValue = func.StateOption.InfoEvent.MaxValue;
				// The label delegate and the current value are passed on so the editor can show
				// and start from the signal's present state.
				seq.GetSequenceEventLabel = signalState.GetLabelEvent;
				seq.Action = signalState.CurrentValue;
				sequence.Add(seq);
				// Location entries are deduplicated by id, keeping the order in which locations
				// are first seen.
				if (!vmLocations.Any(l => l.Id == seq.LocationId))
				{
					var loc = new LocationViewModel();
					loc.Id = seq.LocationId;
					loc.Name = seq.LocationName;
					vmLocations.Add(loc);

				}
			}

			SequenceFinderWindowV2 sf = new SequenceFinderWindowV2(sequence, vmLocations, gridViewModel);
			sf.ShowDialog();

			return this.OutputUserSelection;
		}

		/// <summary>
		/// Older sequence finder: it fills a DsFinder dataset with all signals matching the
		/// criteria, opens SequenceFinderWindow, and appends the checked signals to
		/// OutputUserSelection on OK.
		/// </summary>
		public IList<IElement> GetOutputUserSelectionForSequence(SignalsSearchCriteria sc, Controls.UWPSignalGridViewModel gridViewModel)
		{
			var i = Installation.GetInstance();

			DsFinder finderDataset = new DsFinder();

			DsFinder.TCandidateDataTable dtCandidate = finderDataset.TCandidate;

			DsFinder.TLocationDataTable dtLocation = finderDataset.TLocation;
			DsFinder.TCandidateRow bufferSignal = null;
			DsFinder.TLocationRow drLocation = null;
			drLocation = dtLocation.NewTLocationRow();
			drLocation.Uid = -1;
			drLocation.LocationName = ElementFamilies.All.Localize();
			dtLocation.AddTLocationRow(drLocation);

			foreach (var item in i.GetElement(sc))
			{
				ISignal signal = item as ISignal;

				if (signal == null)
				{
					_logger.Error("ElementFinder: atteso oggetto di tipo ISignal, ricevuto: {0}", item.GetType().ToString());
					continue;
				}

				bufferSignal = dtCandidate.NewTCandidateRow();

				bufferSignal.Uid = signal.UId;

				// The row starts checked when the signal is already in the criteria's
				// ActuallyPresent list.
				bufferSignal.IsSelected = sc.ActuallyPresent.Contains(signal);
				bufferSignal.SignalDirection = bufferSignal.SignalDirection;
				bufferSignal.SignalForeColor = System.Drawing.Color.Brown.ToString();
				bufferSignal.SignalName = signal.Name;
				bufferSignal.SignalUsedTimes = signal.UsedTimes;
				bufferSignal.LocationName = signal.Provider.CurrentLocation.Name;
				bufferSignal.LocationUId = signal.Provider.CurrentLocation.UId;
				// Same location deduplication as in the signal finder: each location Uid gets one
				// row.
				if (dtLocation.SingleOrDefault(l => l.Uid == bufferSignal.LocationUId) == null)
				{
					drLocation = dtLocation.NewTLocationRow();
					drLocation.Uid = bufferSignal.LocationUId;
					drLocation.LocationName = bufferSignal.LocationName;
					dtLocation.AddTLocationRow(drLocation);
				}

				bufferSignal.SignalOwnerId = signal.Provider.UId;
				if (signal.Provider is IModule)
				{
					bufferSignal.Subnet = ((IModule)signal.Provider).GetNetwork().SubMaster.OwnedNetwork.LocalizeNetwork();
					bufferSignal.IsFunctionStateSignal = false;
					bufferSignal.SubnetId = signal.Provider.CurrentLocation.UId;
				}
				else
				{
					bufferSignal.IsFunctionStateSignal = true;
					bufferSignal.Subnet = "Fx state";
				}
				// These two assignments run for every signal, so each row ends with Subnet "Fx
				// state" and IsFunctionStateSignal true.
				bufferSignal.Subnet = "Fx state";
				bufferSignal.IsFunctionStateSignal = true;

				bufferSignal.SignalOwnerName = signal.Provider.Name;

				bufferSignal.WorkModeImagePath = ImageLoaderHelper.GetImageFileInfo(signal);
				bufferSignal.IsSignalUsed = bufferSignal.SignalUsedTimes > 0;
				// Only the directly listed work mode gives a priority here; there is no
				// root-modality fallback, so every other mode gets int.MaxValue for both weights.
				if (sc.SignalCriteria.ContainsKey(signal.CurrentWorkMode))
				{
					int priority = sc.SignalCriteria[signal.CurrentWorkMode].Priority;
					bufferSignal.RelevanceWeightA = priority;
					bufferSignal.RelevanceWeightB = int.MinValue;
				}
				else
				{
					bufferSignal.RelevanceWeightA = int.MaxValue;
					bufferSignal.RelevanceWeightB = int.MaxValue;
				}

				// Outside the AMI tool every signal is added.
				if (Installation.GetInstance().CurrentToolVersion.ToolType != ToolVersionType.AMI)
				{
					dtCandidate.AddTCandidateRow(bufferSignal);
				}
				else if (Installation.GetInstance().CurrentToolVersion.ToolType == ToolVersionType.AMI && signal.Provider is IModule)
				{
					// Under AMI, module input signals are added. Other module signals are added
					// only when the BACnet object exists and is not published.
					if (signal.Direction == SignalDirections.Input)
					{
						dtCandidate.AddTCandidateRow(bufferSignal);
					}
					else
					{
						GetBacnetObjectByInstallationIdResponse response = BacnetManager.ProcessToken(FENTATIA.Model.Management.Bacnet.TokenFactory.GetBacnetObjectByInstallationId(signal.UId)) as GetBacnetObjectByInstallationIdResponse;
						if (response != null && response.BacnetObject != null && !response.BacnetObject.IsPublished)
						{
							dtCandidate.AddTCandidateRow(bufferSignal);
						}
					}
				}
				else if (Installation.GetInstance().CurrentToolVersion.ToolType == ToolVersionType.AMI && !(signal.Provider is IModule))
				{
					// Under AMI, signals from non-module providers are added without further
					// checks.
					dtCandidate.AddTCandidateRow(bufferSignal);
				}
			}

			SequenceFinderWindow sf = new SequenceFinderWindow(finderDataset, gridViewModel);

			// Reset so that an empty list or a cancelled dialog reports no valid search.
			this.resultDialog = false;

			if (sf.Candidates.Count != 0)
			{
				if (sf.ShowDialog().GetValueOrDefault(false))
				{
					resultDialog = true;
					var selectedElements = sf.Candidates.Where(candidate => candidate.IsSelected).ToList();
					foreach (DsFinder.TCandidateRow selectedElement in selectedElements)
					{
						// Checked rows are mapped back to installation elements by Uid and
						// appended.
						OutputUserSelection.Add(i[selectedElement.Uid]);
					}
				}
			}
			else
			{
				DialogHelper.ShowDialogWarning(Signal.NoSignalAvaliable, DialogChoices.Ok);
			}

			return this.OutputUserSelection;
		}

		/// <summary>
		/// Shows the location tree and returns the chosen location, or null when the dialog is
		/// cancelled. On OK it also moves the element with focusedId under the chosen location.
		/// </summary>
		public ILocation GetSelectedLocation(LocationSearchCriteria lsc, int? currentLocationId, int focusedId)
		{
			ILocation selectedLocation = null;
			Installation i = Installation.GetInstance();

			DsFinder finderDataset = new DsFinder();
			DsFinder.TLocationDataTable dtLocation = finderDataset.TLocation;
			DsFinder.TLocationRow drLocation = null;
			// The index counts only non-matching items, so selectedId ends as the position of the
			// current location in the query result. For example, if it is the third item,
			// selectedId is 2. With no match, selectedId stays 0.
			int index = 0;
			int selectedId = 0;
			foreach (var item in i.GetElement(lsc))
			{
				if (item.UId == currentLocationId)
				{
					selectedId = index;
				}
				else
				{
					index++;
				}

				ILocation location = item as ILocation;

				drLocation = dtLocation.NewTLocationRow();

				drLocation.LocationImagePath = ImageLoaderHelper.GetImageFileInfo(location, false);
				drLocation.LocationTooltip = location.Name;
				drLocation.Uid = location.UId;
				drLocation.LocationName = location.Name;
				drLocation.LocationFamily = location.Family.Localize();
				// Locations without a parent get parent Uid -1, which marks them as tree roots in
				// the dataset.
				if (location.Parent != null)
				{
					drLocation.LocationParentUid = location.Parent.UId;
				}
				else
				{
					drLocation.LocationParentUid = -1;
				}

				dtLocation.AddTLocationRow(drLocation);
			}

			LocationFinderWindowTreeList lf;

			// The tree is rooted at the current location when one is given; otherwise it is rooted
			// at the installation's root location.
			int rootId = i.RootLocation.UId;
			if(currentLocationId != null)
			{
				rootId = currentLocationId.Value;
			}

			lf = new LocationFinderWindowTreeList(finderDataset, rootId, selectedId, focusedId);

			if (lf.ShowDialog().GetValueOrDefault())
			{
				// The chosen id is resolved through the installation indexer; if that element is
				// not an ILocation, the result is null.
				selectedLocation = i[lf.SelectedLocationId] as ILocation;

				// A focused module gets the new location and is saved through Installation.Update.
				var el = Installation.GetInstance().GetInstalled(focusedId) as IModule;
				if (el != null)
				{
					el.CurrentLocation = selectedLocation;
					Installation.GetInstance().Update(el);
				}

				// A focused function is handled the same way: its location is set and the
				// installation is updated.
				var fun = Installation.GetInstance().GetInstalled(focusedId) as IFunction;
				if (fun != null)
				{
					fun.CurrentLocation = selectedLocation;
					Installation.GetInstance().Update(fun);
				}

				// A focused location is not reassigned directly; it is moved under the chosen
				// location through the drag-and-drop helper.
				var location = Installation.GetInstance().GetInstalled(focusedId) as ILocation;
				if (location != null)
				{
					CopyPasteHelper.DragAndDropLocation(location, selectedLocation);
				}
			}

			return selectedLocation;
		}
		#endregion Operations
	}
}
