/*
 * Drives a fly-out panel that either copies chosen properties from the row held in RowCopied onto
 * other checked rows of the owning ProjectItemsViewModel, or clones the current module from its
 * part number. The mode is fixed at construction. Changing any paste option, or opening the panel,
 * runs UpdateVisibility, which refreshes the panel text and enable flags and marks the rows to be
 * pasted with IsRowCopied = 2. OnPanelCmdExecute then runs "Clone" through AddModuleFromTemplate,
 * or runs "Paste": copied signals go to the rows marked 2, and copied modules go to PasteModule,
 * which matches signals and groups by key and hands each signal pair to PasteSignal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DXGrid = DevExpress.Xpf.Grid;
using DXCharts = DevExpress.Xpf.Charts;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Logs;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;

namespace FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.Paste
{
	public class FlyOutPasteViewModel : FlyOutBaseViewModel
	{
		private ProjectItemsViewModel _vm;
		/// <summary>
		/// True means clone mode and false means paste mode; it selects the title, the command
		/// text, the command parameter and which option section is shown.
		/// </summary>
		private readonly bool _typePasteOrClone;
		private bool _cmdEnableCloneModule;
		public bool CmdEnableCloneModule
		{
			get
			{
				return _cmdEnableCloneModule;
			}
			set
			{
				if (_cmdEnableCloneModule == value)
				{
					return;
				}
				_cmdEnableCloneModule = value;
				OnPropertyChanged("CmdEnableCloneModule");
			}
		}

		private bool _cmdEnablePaste;
		public bool CmdEnablePaste
		{
			get
			{
				return _cmdEnablePaste;
			}
			set
			{
				if (_cmdEnablePaste == value)
				{
					return;
				}
				_cmdEnablePaste = value;
				OnPropertyChanged("CmdEnablePaste");
			}
		}

		private bool _applyPasteEnabled;
		public bool ApplyPasteEnabled
		{
			get
			{
				return _applyPasteEnabled;
			}
			set
			{
				if (_applyPasteEnabled == value)
				{
					return;
				}
				_applyPasteEnabled = value;
				OnPropertyChanged("ApplyPasteEnabled");
			}
		}

		private Visibility _cloneVisibility = Visibility.Collapsed;
		public Visibility CloneVisibility
		{
			get
			{
				return _cloneVisibility;
			}
			set
			{
				if (_cloneVisibility == value)
				{
					return;
				}
				_cloneVisibility = value;
				OnPropertyChanged("CloneVisibility");
			}
		}

		private Visibility _pasteVisibility = Visibility.Collapsed;
		public Visibility PasteVisibility
		{
			get
			{
				return _pasteVisibility;
			}
			set
			{
				if (_pasteVisibility == value)
				{
					return;
				}
				_pasteVisibility = value;
				OnPropertyChanged("PasteVisibility");
			}
		}

		private Visibility _pasteModuleVisibility = Visibility.Collapsed;
		public Visibility PasteModuleVisibility
		{
			get
			{
				return _pasteModuleVisibility;
			}
			set
			{
				if (_pasteModuleVisibility == value)
				{
					return;
				}
				_pasteModuleVisibility = value;
				OnPropertyChanged("PasteModuleVisibility");
			}
		}

		private Visibility _pasteSignalVisibility = Visibility.Collapsed;
		public Visibility PasteSignalVisibility
		{
			get
			{
				return _pasteSignalVisibility;
			}
			set
			{
				if (_pasteSignalVisibility == value)
				{
					return;
				}
				_pasteSignalVisibility = value;
				OnPropertyChanged("PasteSignalVisibility");
			}
		}

		/// <summary>
		/// When on, signal targets must also have the copied row's VarType. Like the other option
		/// setters, an actual change re-runs UpdateVisibility so the marked rows follow the new
		/// choice.
		/// </summary>
		private bool _pasteEqualVarType;
		public bool PasteEqualVarType
		{
			get
			{
				return _pasteEqualVarType;
			}
			set
			{
				if (_pasteEqualVarType != value)
				{
					_pasteEqualVarType = value;
					OnPropertyChanged("PasteEqualVarType");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteEqualVarIndex;
		public bool PasteEqualVarIndex
		{
			get
			{
				return _pasteEqualVarIndex;
			}
			set
			{
				if (_pasteEqualVarIndex != value)
				{
					_pasteEqualVarIndex = value;
					OnPropertyChanged("PasteEqualVarIndex");
					this.UpdateVisibility();
					return;
				}
			}
		}

		/// <summary>
		/// Starts at 1 and is passed as the second argument of AddModuleFromTemplate when the Clone
		/// command runs.
		/// </summary>
		private int _cloneNumber = 1;
		public int CloneNumber
		{
			get
			{
				return _cloneNumber;
			}
			set
			{
				if (_cloneNumber == value)
				{
					return;
				}
				_cloneNumber = value;
				OnPropertyChanged("CloneNumber");
			}
		}

		private bool _pasteModuleProperty;
		public bool PasteModuleProperty
		{
			get
			{
				return _pasteModuleProperty;
			}
			set
			{
				if (_pasteModuleProperty != value)
				{
					_pasteModuleProperty = value;
					OnPropertyChanged("PasteModuleProperty");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteModuleName;
		public bool PasteModuleName
		{
			get
			{
				return _pasteModuleName;
			}
			set
			{
				if (_pasteModuleName != value)
				{
					_pasteModuleName = value;
					OnPropertyChanged("PasteModuleName");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteModuleNote;
		public bool PasteModuleNote
		{
			get
			{
				return _pasteModuleNote;
			}
			set
			{
				if (_pasteModuleNote != value)
				{
					_pasteModuleNote = value;
					OnPropertyChanged("PasteModuleNote");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteModuleSignalCommon;
		public bool PasteModuleSignalCommon
		{
			get
			{
				return _pasteModuleSignalCommon;
			}
			set
			{
				if (_pasteModuleSignalCommon != value)
				{
					_pasteModuleSignalCommon = value;
					OnPropertyChanged("PasteModuleSignalCommon");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteModuleSignalSpecific;
		public bool PasteModuleSignalSpecific
		{
			get
			{
				return _pasteModuleSignalSpecific;
			}
			set
			{
				if (_pasteModuleSignalSpecific != value)
				{
					_pasteModuleSignalSpecific = value;
					OnPropertyChanged("PasteModuleSignalSpecific");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteModuleSignalName;
		public bool PasteModuleSignalName
		{
			get
			{
				return _pasteModuleSignalName;
			}
			set
			{
				if (_pasteModuleSignalName != value)
				{
					_pasteModuleSignalName = value;
					OnPropertyChanged("PasteModuleSignalName");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteModuleSignalNote;
		public bool PasteModuleSignalNote
		{
			get
			{
				return _pasteModuleSignalNote;
			}
			set
			{
				if (_pasteModuleSignalNote != value)
				{
					_pasteModuleSignalNote = value;
					OnPropertyChanged("PasteModuleSignalNote");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteSignalCommon;
		public bool PasteSignalCommon
		{
			get
			{
				return _pasteSignalCommon;
			}
			set
			{
				// Raises a change notification for PasteSignalSpecific as well as its own, so
				// bindings on both re-read their values.
				if (_pasteSignalCommon != value)
				{
					_pasteSignalCommon = value;
					OnPropertyChanged("PasteSignalCommon");
					OnPropertyChanged("PasteSignalSpecific");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteSignalSpecific;
		public bool PasteSignalSpecific
		{
			get
			{
				return _pasteSignalSpecific;
			}
			set
			{
				if (_pasteSignalSpecific != value)
				{
					_pasteSignalSpecific = value;
					OnPropertyChanged("PasteSignalSpecific");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteSignalName;
		public bool PasteSignalName
		{
			get
			{
				return _pasteSignalName;
			}
			set
			{
				if (_pasteSignalName != value)
				{
					_pasteSignalName = value;
					OnPropertyChanged("PasteSignalName");
					this.UpdateVisibility();
					return;
				}
			}
		}

		private bool _pasteSignalNote;
		public bool PasteSignalNote
		{
			get
			{
				return _pasteSignalNote;
			}
			set
			{
				if (_pasteSignalNote != value)
				{
					_pasteSignalNote = value;
					OnPropertyChanged("PasteSignalNote");
					this.UpdateVisibility();
					return;
				}
			}
		}


		public FlyOutPasteViewModel(ProjectItemsViewModel vm, bool pasteOrClone)
		{
			// Both fields must be set before the option setters below, because each option that
			// changes from its default false calls UpdateVisibility, which reads _vm and
			// _typePasteOrClone.
			_vm = vm;
			_typePasteOrClone = pasteOrClone;
			Type = _typePasteOrClone ? "Clone" : "Paste";
			PasteModuleProperty = true;
			PasteModuleName = true;
			PasteModuleNote = true;
			PasteModuleSignalCommon = true;
			PasteModuleSignalSpecific = true;
			PasteModuleSignalName = false;
			PasteModuleSignalNote = false;
			PasteSignalCommon = true;
			PasteSignalSpecific = true;
			PasteSignalName = false;
			PasteSignalNote = false;
		}

		protected override void OnOpenPanel()
		{
			UpdateVisibility();
		}

		public void UpdateVisibility()
		{
			// PanelCmdParameter is the string that OnPanelCmdExecute later switches on, so it must
			// stay "Clone" or "Paste".
			Name = _typePasteOrClone ? "Add modules copying from selected module" : "Copy and paste properties";
			PanelCmdText = _typePasteOrClone ? "Add" : "Apply paste";
			PanelCmdParameter = _typePasteOrClone ? "Clone" : "Paste";
			PanelCmdVisibility = Visibility.Visible;
			CloneVisibility = _typePasteOrClone ? Visibility.Visible : Visibility.Collapsed;
			PasteVisibility = _typePasteOrClone ? Visibility.Collapsed : Visibility.Visible;

			CmdEnableCloneModule = GetCloneEnable();

			// Clears the marks from the previous pass so that only the targets found below stay at
			// 2; rows with other IsRowCopied values are left alone.
			_vm.ModuleList
				.Where(o => o.IsRowCopied == 2)
				.ToList()
				.ForEach(o =>
				{
					o.IsRowCopied = 0;
				});

			// Reset here and turned on again only when a branch below finds targets while at least
			// one matching option is checked.
			ApplyPasteEnabled = false;

			// True when at least one module option is checked; currentPasteSignal does the same
			// for the signal options.
			var currentPasteModule = false;
			currentPasteModule |= PasteModuleProperty;
			currentPasteModule |= PasteModuleName;
			currentPasteModule |= PasteModuleNote;
			currentPasteModule |= PasteModuleSignalCommon;
			currentPasteModule |= PasteModuleSignalSpecific;
			currentPasteModule |= PasteModuleSignalName;
			currentPasteModule |= PasteModuleSignalNote;
			var currentPasteSignal = false;
			currentPasteSignal |= PasteSignalCommon;
			currentPasteSignal |= PasteSignalSpecific;
			currentPasteSignal |= PasteSignalName;
			currentPasteSignal |= PasteSignalNote;
			// A copied module qualifies only if it is not a submaster, and a copied signal
			// qualifies in any case; with no copied row, both are false.
			var pasteModule = _vm.RowCopied != null && _vm.RowCopied.IsModule && !_vm.RowCopied.IsSubmaster;
			var pasteSignal = _vm.RowCopied != null && _vm.RowCopied.IsSignal;

			if (pasteModule)
			{
				// Targets are checked modules, other than the copied row, whose PartNumber equals
				// the copied row's.
				var selectedItems = _vm.ModuleList
					.Where(o => o.GetCheckedNotFalse())
					.Where(o => o.RowId != _vm.RowCopied.RowId)
					.Where(o => o.IsModule)
					.Where(o => o.PartNumber == _vm.RowCopied.PartNumber)
					.ToList();

				// In clone mode the module section depends on finding targets. In paste mode
				// pasteModule stays true even with no targets, so the section is still shown.
				if (_typePasteOrClone)
				{
					pasteModule = selectedItems.Any();
				}

				if (pasteModule && currentPasteModule)
				{
					ApplyPasteEnabled = true;
					selectedItems.ForEach(o => o.IsRowCopied = 2);

					// When any signal option is on, checked rows whose ParProvId is a target's
					// RowId are marked as well.
					if (PasteModuleSignalCommon || PasteModuleSignalSpecific || PasteModuleSignalName || PasteModuleSignalNote)
					{
						foreach (var row in selectedItems)
						{
							_vm.ModuleList
								.Where(o => o.ParProvId == row.RowId)
								.Where(o => o.GetCheckedNotFalse())
								.ToList()
								.ForEach(o => o.IsRowCopied = 2);
						}
					}
				}
			}

			if (pasteSignal)
			{
				List<ProjectItem> selectedItems;
				// Every branch requires a checked signal, other than the copied row, with the same
				// VarName; the two flags add VarType and VarIndex equality. For example, with only
				// PasteEqualVarIndex on and a copied signal of index 3, a checked signal of the
				// same VarName with index 3 qualifies whatever its type, while one with index 4
				// does not.
				if (PasteEqualVarType && PasteEqualVarIndex)
				{
					selectedItems = _vm.ModuleList
						.Where(o => o.GetCheckedNotFalse())
						.Where(o => o.RowId != _vm.RowCopied.RowId)
						.Where(o => o.IsSignal)
						.Where(o => o.VarName == _vm.RowCopied.VarName)
						.Where(o => o.VarType == _vm.RowCopied.VarType)
						.Where(o => o.VarIndex == _vm.RowCopied.VarIndex)
						.ToList();
				}
				else if (PasteEqualVarType && !PasteEqualVarIndex)
				{
					selectedItems = _vm.ModuleList
						.Where(o => o.GetCheckedNotFalse())
						.Where(o => o.RowId != _vm.RowCopied.RowId)
						.Where(o => o.IsSignal)
						.Where(o => o.VarName == _vm.RowCopied.VarName)
						.Where(o => o.VarType == _vm.RowCopied.VarType)
						.ToList();
				}
				else if (!PasteEqualVarType && PasteEqualVarIndex)
				{
					selectedItems = _vm.ModuleList
						.Where(o => o.GetCheckedNotFalse())
						.Where(o => o.RowId != _vm.RowCopied.RowId)
						.Where(o => o.IsSignal)
						.Where(o => o.VarName == _vm.RowCopied.VarName)
						.Where(o => o.VarIndex == _vm.RowCopied.VarIndex)
						.ToList();
				}
				else
				{
					selectedItems = _vm.ModuleList
						.Where(o => o.GetCheckedNotFalse())
						.Where(o => o.RowId != _vm.RowCopied.RowId)
						.Where(o => o.IsSignal)
						.Where(o => o.VarName == _vm.RowCopied.VarName)
						.ToList();
				}

				if (_typePasteOrClone)
				{
					pasteSignal = selectedItems.Any();
				}

				if (pasteSignal && currentPasteSignal)
				{
					ApplyPasteEnabled = true;
					selectedItems.ForEach(o => o.IsRowCopied = 2);
				}
			}

			// The command state and the section visibilities follow the final flags, which in
			// clone mode already reflect whether any targets were found.
			CmdEnablePaste = pasteModule || pasteSignal;
			PasteModuleVisibility = pasteModule ? Visibility.Visible : Visibility.Collapsed;
			PasteSignalVisibility = pasteSignal ? Visibility.Visible : Visibility.Collapsed;
		}

		protected override void OnPanelCmdExecute(string cmd)
		{
			if (string.IsNullOrEmpty(cmd))
			{
				return;
			}

			switch (cmd)
			{
				case "Clone":
				{
					// Eligibility is checked again at run time, because the current item may have
					// changed since the panel was last updated.
					if (GetCloneEnable())
					{
						_vm.AddModuleFromTemplate(_vm.CurrentItem.Module.GetPartNumber(), CloneNumber, true);
					}
					break;
				}
				case "Paste":
				{
					if (_vm.RowCopied != null)
					{
						_vm.IsWorking = true;
						if (_vm.RowCopied.IsSignal)
						{
							// Uses the rows that UpdateVisibility marked with 2, so the marks must
							// be current when the command runs.
							var selectedItem = _vm.ModuleList.Where(o => o.IsSignal && o.IsRowCopied == 2).ToList();
							foreach (var o in selectedItem)
							{
								PasteSignal(_vm.RowCopied, o,
									PasteSignalSpecific, PasteSignalCommon, PasteSignalName, PasteSignalNote);
							}
						}
						else if (_vm.RowCopied.IsModule)
						{
							// With getList set, PasteModule builds its targets again from the
							// checked modules rather than from the marks.
							PasteModule(_vm.RowCopied, true);
						}

						_vm.IsWorking = false;
					}

					break;
				}
			}
		}

		/// <summary>
		/// Returns false when there is no current item, when it is not a module, when it is a
		/// submaster, or when its ObjectType is IEM or SOG; in every other case it returns true.
		/// </summary>
		public bool GetCloneEnable()
		{
			if (_vm.CurrentItem == null)
			{
				return false;
			}

			if (!_vm.CurrentItem.IsModule)
			{
				return false;
			}

			if (_vm.CurrentItem.IsSubmaster)
			{
				return false;
			}

			if (_vm.CurrentItem.Module.ObjectType == Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.IEM)
			{
				return false;
			}

			if (_vm.CurrentItem.Module.ObjectType == Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum.SOG)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// With getList false, targets come from the _vm.NewItems already in place; with true, that
		/// set is first replaced by the checked modules. Each target must have the same part number
		/// as the source.
		/// </summary>
		public void PasteModule(ProjectItem source, bool getList = false)
		{
			if (source == null)
			{
				return;
			}

			if (!source.IsModule)
			{
				return;
			}

			if (getList)
			{
				_vm.NewItems = new HashSet<ProjectItem>(_vm.ModuleList.Where(o => o.IsModule && o.GetCheckedNotFalse()));
			}

			var lstDest = _vm.NewItems.Where(o => o.IsModule && o.Module.GetPartNumber() == source.Module.GetPartNumber())
				.ToList();
			// Returns before the progress bar is started when nothing matches.
			if (!lstDest.Any())
			{
				return;
			}

			// The total is the number of targets, and IncProgressBar runs once per target; three
			// targets give a total of 3 and three increments.
			_vm.SetProgressBarTotal("Pasting properties ...", lstDest.Count(), 0);
			// The source options are serialized once, before the loop, and the result is applied
			// to every target; an empty string skips that update.
			var moduleSerializedObject = string.Empty;
			if (source.AdvanceProperty is ModuleOptionBase sourceModuleOption)
			{
				moduleSerializedObject = sourceModuleOption.GetSerializedObject(null);
			}

			foreach (var destModuleIden in lstDest)
			{
				if (PasteModuleProperty)
				{
					if (destModuleIden.AdvanceProperty is ModuleOptionBase destOpt)
					{
						// For this option type the serial and TCP fields are also copied directly,
						// on top of the serialized update.
						if (destOpt.Identifier.SystemName == "ModbusComSettings")
						{
							destModuleIden.TcpIpAddress = source.TcpIpAddress;
							destModuleIden.SelectedBaudRate = source.SelectedBaudRate;
							destModuleIden.SelectedDataLength = source.SelectedDataLength;
							destModuleIden.SelectedParity = source.SelectedParity;
							destModuleIden.SelectedStopBit = source.SelectedStopBit;
						}

						if (!string.IsNullOrEmpty(moduleSerializedObject))
						{
							destOpt.UpdateFromSerializedObject(moduleSerializedObject, false);
						}
					}
				}

				if (PasteModuleName)
				{
					destModuleIden.Name = source.Name;
				}

				if (PasteModuleNote)
				{
					destModuleIden.Note = source.Note;
				}

				// Signals are paired by the same key in both modules' SignalList, and each row is
				// found by RowId equal to the signal's UId. A missing row gives null, which
				// PasteSignal ignores.
				foreach (var destSignalSet in destModuleIden.Module.SignalList)
				{
					if (source.Module.SignalList.ContainsKey(destSignalSet.Key))
					{
						var destSignal = destSignalSet.Value;
						var sourcSignal = source.Module.SignalList[destSignalSet.Key];
						var sourceSignalIden = _vm.ModuleList.FirstOrDefault(o => o.RowId == sourcSignal.UId);
						var destSignalIden = _vm.ModuleList.FirstOrDefault(o => o.RowId == destSignal.UId);
						PasteSignal(sourceSignalIden, destSignalIden,
							PasteModuleSignalSpecific, PasteModuleSignalCommon, PasteModuleSignalName, PasteModuleSignalNote);
					}
				}

				foreach (var dSrcGrp in destModuleIden.Module.GroupList)
				{
					var destGrp = dSrcGrp.Value;
					if (source.Module.GroupList.ContainsKey(dSrcGrp.Key))
					{
						var sourceGrp = source.Module.GroupList[dSrcGrp.Key];
						var sourceGroupIden = _vm.ModuleList.FirstOrDefault(o => o.RowId == sourceGrp.UId);
						var destGroupIden = _vm.ModuleList.FirstOrDefault(o => o.RowId == destGrp.UId);
						if ((sourceGroupIden != null) && (destGroupIden != null))
						{
							// Enable and phase are copied whenever both group rows exist; name and
							// note are copied only under the module-signal name and note options.
							destGroupIden.GroupEnable = sourceGroupIden.GroupEnable;
							destGroupIden.SelectedPhase = sourceGroupIden.SelectedPhase;
							if (PasteModuleSignalName)
							{
								destGroupIden.Name = sourceGroupIden.Name;
							}

							if (PasteModuleSignalNote)
							{
								destGroupIden.Note = sourceGroupIden.Note;
							}
						}

						// This loop sits outside the null check, so a group's signals are still
						// paired and pasted when the group rows themselves are not found.
						foreach (var grpSignalSet in destGrp.SignalList)
						{
							if (sourceGrp.SignalList.ContainsKey(grpSignalSet.Key))
							{
								var sourceSignal = sourceGrp.SignalList[grpSignalSet.Key];
								var destSignal = grpSignalSet.Value;
								var sourceSignalIden = _vm.ModuleList.FirstOrDefault(o => o.RowId == sourceSignal.UId);
								var destSignalIden = _vm.ModuleList.FirstOrDefault(o => o.RowId == destSignal.UId);
								PasteSignal(sourceSignalIden, destSignalIden,
									PasteModuleSignalSpecific, PasteModuleSignalCommon, PasteModuleSignalName, PasteModuleSignalNote);
							}
						}
					}
				}
				
				_vm.IncProgressBar();
			}

			// Runs once, after all targets have been updated.
			_vm.CreateEditorForCurrentItem();
		}

		/// <summary>
		/// pasteS copies the serialized signal options, pasteC copies the common property values,
		/// and pasteName and pasteNote copy the row's name and note. Nothing is copied unless both
		/// rows exist, both are signals and their VarName values match.
		/// </summary>
		public void PasteSignal(ProjectItem source, ProjectItem dest, bool pasteS, bool pasteC, bool pasteName, bool pasteNote)
		{
			if (source == null)
			{
				return;
			}

			if (dest == null)
			{
				return;
			}

			if (!source.IsSignal)
			{
				return;
			}

			if (!dest.IsSignal)
			{
				return;
			}

			if (source.VarName != dest.VarName)
			{
				return;
			}

			if (pasteS)
			{
				// The option copy happens only when both rows carry a SignalOptionBase; otherwise
				// it is skipped with no error.
				if (source.AdvanceProperty is SignalOptionBase sourceOption && dest.AdvanceProperty is SignalOptionBase destOption)
				{
					destOption.UpdateFromSerializedObject(sourceOption.GetSerializedObject(null), false);
				}
			}

			if (pasteC)
			{
				dest.SignalProperty.LabelUnit.Value = source.SignalProperty.LabelUnit.Value;
				dest.SignalProperty.Resolution.Value = source.SignalProperty.Resolution.Value;
				dest.SignalProperty.ValueMin.Value = source.SignalProperty.ValueMin.Value;
				dest.SignalProperty.ValueMax.Value = source.SignalProperty.ValueMax.Value;
				dest.SignalProperty.ValueDefault.Value = source.SignalProperty.ValueDefault.Value;
				dest.SignalProperty.WhenInvalid.Value = source.SignalProperty.WhenInvalid.Value;
				dest.SignalProperty.ValueOffset.Value = source.SignalProperty.ValueOffset.Value;
				dest.SignalProperty.LogSetting.Value = source.SignalProperty.LogSetting.Value;
				dest.SignalProperty.LogAvgTime.Value = source.SignalProperty.LogAvgTime.Value;
				dest.SignalProperty.LogEventDelta.Value = source.SignalProperty.LogEventDelta.Value;
				dest.SignalProperty.StateLabel.CopyValueFrom(source.SignalProperty.StateLabel);
				dest.SignalProperty.FullAssetsState.CopyFields(source.SignalProperty.FullAssetsState);
				dest.SignalProperty.EnableRealTime.Value = source.SignalProperty.EnableRealTime.Value;

				// WorkMode is assigned only when it differs, and the icon is reloaded only then.
				if (dest.SignalProperty.WorkMode.Value != source.SignalProperty.WorkMode.Value)
				{
					dest.SignalProperty.WorkMode.Value = source.SignalProperty.WorkMode.Value;
					RowHelper.LoadIcon(dest, false);
				}
				// Keeps the row's displayed unit label in step with the LabelUnit value just
				// copied.
				dest.UnitLabel = dest.SignalProperty.LabelUnit.Value;
			}

			if (pasteName)
			{
				dest.Name = source.Name;
			}

			if (pasteNote)
			{
				dest.Note = source.Note;
			}
		}
	}
}
