/*
 * Drives the editor panel for one DALI T8 gateway module. It lists the module's control gear and
 * group signals as rows, sends gateway, broadcast, group and device commands through CtrlManager,
 * and updates the rows and a progress bar from the replies. Load builds ProjectRows and GroupRows
 * from the module's signals. User commands build CommandData lists, and each one records a
 * feedback mode and a count in _cmdToDo before the list is queued. OnDaliT8MessageEvent then
 * updates the progress bar, merges returned Tab3 records into rows according to
 * _sourceControlGear, and applies diagnostic nibbles. Save writes row data back to the signals and
 * releases the module; every other member assumes _iMod was set by SetModule or Load.
 */
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.DaliT8;
using FENTATIA.Model.CtrlManager.DaliT8.Events;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.ProjectItems;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using FENTATIA.Events;
using FENTATIA.ObjectModel.OptionModels.Signals;
using ResourceLoader.Images;
using static FENTATIA.Localization.Keys.ModuleManager.DaliT8;
using static FENTATIA.Model.CtrlManager.CtrlEnum;
using FENTATIA.Model.WorkSpace.Dialog;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;


namespace FENTATIA.UI.ModuleManager.DaliT8
{
	public class DaliT8ViewModel : BaseViewModel
	{
		#region --- Fields ---

		/// <summary>
		/// The module being edited. SetModule assigns it and Save clears it. Command builders pass
		/// it to every CommandData.
		/// </summary>
		private IModule? _iMod;
		/// <summary>
		/// True while Load fills the row collections, so that UpdateEnableCommands skips work on
		/// half-built data.
		/// </summary>
		private bool _loading = false;
		/// <summary>
		/// Progress mode chosen by InitProgressBar. UpdateProgress switches on it to decide how
		/// each reply maps to a percentage.
		/// </summary>
		private FeedbackEnum _feedbackType;
		/// <summary>
		/// Discovery cycle number last seen in a DiscoveryStatus reply. InitProgressBar resets it
		/// to 0, so the first non-zero cycle counts as a new cycle.
		/// </summary>
		private int _lastCycle;
		/// <summary>
		/// Number of commands in the list last queued. Commands and WriteAll progress compare it
		/// with the remaining count that each reply carries.
		/// </summary>
		private int _cmdToDo;
		/// <summary>
		/// Decides what LoadTab3Record does with incoming records. Project means replies are
		/// ignored, while Field and Gateway let them be merged into rows. Commands set it before
		/// they queue their list.
		/// </summary>
		private ControlGearSourceEnum _sourceControlGear = ControlGearSourceEnum.Project;

		#endregion

		#region --- Constructor ---

		/// <summary>
		/// Builds the command objects, default slider values and empty collections. Event
		/// subscriptions are skipped in the designer, so design-time instances never react to
		/// controller traffic.
		/// </summary>
		public DaliT8ViewModel(ModuleManagerViewModel mmvm, ProjectItemsViewModel pivm)
		{
			Mmvm = mmvm;
			Pivm = pivm;

			CmdGateway = new GatewayCommand(this);
			CmdBroadcast = new BroadcastCommand(this);
			CmdGroup = new GroupCommand(this);
			CmdSelected = new SelectedCommand(this);
			CmdAddToName = new AddToNameCommand(this);
			CmdAddToNameGroup = new AddToNameGroupCommand(this);
			CmdLink = new LinkCommand(this);
			CmdLinkRow = new LinkRowCommand(this);

			// Keys 0, 1 and 2 are the values a row's Booked can take; LinkCommand's unlink
			// branches act only on key 0.
			BookedList = new Dictionary<int, string>
			{
				{ 0, Booked.Not },
				{ 1, Booked.Standard },
				{ 2, Booked.Tc },
            };

			ProjectRows = new AsyncObservableCollection<ProjectRow>();
			GroupRows = new AsyncObservableCollection<GroupRow>();

			ProjectRowsSelected = new ObservableCollection<ProjectRow>();
			// Every add or remove in the grid selection re-evaluates command availability, because
			// the selected-command buttons depend on the selected rows.
			ProjectRowsSelected.CollectionChanged += ProjectRowsSelectedCollectionChanged;
			GroupRowsSelected = new List<GroupRow>();

            BroadcastLevel = 100;
			BroadcastTc = 100;
			GroupAdd = 1;
			GroupLevel = 100;
			GroupTc = 100;

			// The designer check comes after all defaults, so bound properties still have values
			// in design mode.
			if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject())) 
				return;

			//Events
			EvtService.Subscribe(OnDaliT8MessageEvent, DaliT8MessageEvent.Name);
			// Controller state changes such as connection or task changes re-enable or disable
			// commands through UpdateEnableCommands.
			EvtService.Subscribe(OnCtrlDataEvent, CtrlDataEvent.Name);

			UpdateEnableCommands();
		}

		#endregion

		#region --- Properties ---

		public ModuleManagerViewModel Mmvm { get; }
		public ProjectItemsViewModel Pivm { get; }

		/// <summary>
		/// Visibility of the whole T8 panel. SetModule shows it for a matching module type and
		/// hides it for any other type.
		/// </summary>
		public Visibility DaliT8UcVisibility
		{
			get => _daliT8UcVisibility;
			set
			{
				if (_daliT8UcVisibility == value)
					return;

				_daliT8UcVisibility = value;
				OnPropertyChanged(nameof(DaliT8UcVisibility));
			}
		}
		private Visibility _daliT8UcVisibility = Visibility.Hidden;
		#endregion

		#region --- SetModule, Load, Save, Close ---

		/// <summary>
		/// Accepts only modules whose object type is SB2DALIT8230 and returns whether the panel is
		/// now shown. _iMod is assigned only on success; null or another type just hides the panel.
		/// </summary>
		public bool SetModule(IModule? iMod)
		{
			if (iMod != null && iMod.ObjectType == ObjEnum.SB2DALIT8230)
			{
				_iMod = iMod;
				DaliT8UcVisibility = Visibility.Visible;
				return true;
			}

			DaliT8UcVisibility = Visibility.Hidden;
			return false;
		}

		/// <summary>
		/// Rebuilds both row lists from the module's signal list. Notifications are turned off
		/// during the rebuild, and the lists are refreshed once at the end.
		/// </summary>
		public void Load(IModule? iMod)
		{
			SetModule(iMod);

			// Uses the field, not the return value of SetModule, so Load continues whenever some
			// module is already held.
			if (_iMod == null) 
				return;

			_loading = true;

			DaliT8UcVisibility = Visibility.Visible;
			GatewayFwRevision = string.Empty;
			GatewayVisibility = Visibility.Hidden;
			ProgressVisibility = Visibility.Hidden;

			// Turns off per-item notifications so that the Clear and AddRange below do not update
			// the grid once per row.
			ProjectRows.IsNotificationEnabled = false;
			GroupRows.IsNotificationEnabled = false;

			ProjectRows.Clear();
			GroupRows.Clear();

			IList<ProjectRow> prTmpList = new List<ProjectRow>();
			IList<GroupRow> grTmpList = new List<GroupRow>();

			foreach (var iSig in _iMod.SignalList)
			{
				var signalOption = iSig.Value.GetSignalAdvanceProperty();

				if (signalOption is DaliT8Signal daliT8)
				{
					// The row index is the signal's offset from the first T8 signal type. For
					// example, a signal typed Sig00 + 5 gets index 5.
					var index = iSig.Value.ObjectType - ObjEnum.SB2DALIT8230Sig00; 
					var pr = new ProjectRow(iSig.Value, daliT8, index,this);
					prTmpList.Add(pr);
				}
				else if (signalOption is DaliT8Group)
				{
					grTmpList.Add(new GroupRow(iSig.Value, (DaliT8Group)signalOption, this));
				}
			}

            // Rows are sorted by Index, so GroupRows order matches the group bit positions that
            // UpdateDaliGroupState relies on.
            ProjectRows.AddRange(prTmpList.OrderBy(o => o.Index).ToList());
            GroupRows.AddRange(grTmpList.OrderBy(o => o.Index).ToList());

			// Group link state and matching status are computed before notifications return, so
			// the first refresh already shows them.
			UpdateDaliGroupState();
			UpdateMatching();

			//Display
			ProjectRows.IsNotificationEnabled = true;
			ProjectRows.RefreshBoundData();

			GroupRows.IsNotificationEnabled = true;
			GroupRows.RefreshBoundData();

			// _loading is cleared before UpdateEnableCommands, which would otherwise return at
			// once.
			_loading = false;

			UpdateEnableCommands();
		}

		/// <summary>
		/// With save true, copies each control gear row's edited values into its signal record and
		/// tells the project item list about changed names. In every case it clears the rows, drops
		/// _iMod and hands the active state back to the module manager.
		/// </summary>
		public void Save(bool save)
		{
			if (_iMod == null) 
				return;

			ProjectRows.IsNotificationEnabled = false;
			GroupRows.IsNotificationEnabled = false;

			if (save)
			{
				foreach (var pr in ProjectRows)
				{
					// Only signals whose advanced property is still a DaliT8Signal are written;
					// other rows are skipped without error.
					if (pr.Signal.GetSignalAdvanceProperty() is DaliT8Signal daliT8)
					{
						pr.Field.Save1(daliT8.DaliT8.Record);
						Pivm?.UpdateDaliT8ControlGearRow(pr.Signal, pr.Name);
					}
				}

				foreach (var dg in GroupRows)
				{
					Pivm?.PanelEditorDataChanged(dg.Signal.UId, dg.Name);
				}
			}

			ProjectRows.Clear();
			GroupRows.Clear();

			ProjectRows.IsNotificationEnabled = true;
			ProjectRows.RefreshBoundData();

			GroupRows.IsNotificationEnabled = true;
			GroupRows.RefreshBoundData();

			// After this, command builders that use _iMod! and Save itself find no module until
			// Load runs again.
			_iMod = null;

			Mmvm.DaliT8UcIsActive = false;
			Mmvm.ModuleIsActive = true;
		}

		/// <summary>
		/// Closing is a Save with the caller's choice of keeping or discarding edits.
		/// </summary>
		public void Close(bool save)
		{
			Save(save);
		}

		#endregion

		#region --- Properties ---

		#region --- Rows ---
		public AsyncObservableCollection<ProjectRow> ProjectRows
		{
			get => _projectRows;
			set
			{
				if (Equals(_projectRows, value))
					return;
				_projectRows = value;
				OnPropertyChanged(nameof(ProjectRows));
			}
		}
		private AsyncObservableCollection<ProjectRow> _projectRows = new AsyncObservableCollection<ProjectRow>();

		public ObservableCollection<ProjectRow> ProjectRowsSelected
		{
			get => _projectRowsSelected;
			set
			{
				if (Equals(_projectRowsSelected, value))
					return;
				_projectRowsSelected = value;
				OnPropertyChanged(nameof(ProjectRowsSelected));
			}
		}
		private ObservableCollection<ProjectRow> _projectRowsSelected = new ObservableCollection<ProjectRow>();
		/// <summary>
		/// Bound to the selection collection in the constructor. Any selection change re-evaluates
		/// which commands are enabled.
		/// </summary>
		private void ProjectRowsSelectedCollectionChanged(object sender,
			System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			UpdateEnableCommands();
		}

		/// <summary>
		/// Current grid row. Setting it also sets ProjectRowSelected, and a change refreshes
		/// command availability and the detail panel.
		/// </summary>
		public ProjectRow? ProjectRowCurrent
		{
			get => _projectRowCurrent;
			set
			{
				if (Equals(_projectRowCurrent, value))
					return;

				ProjectRowSelected = value;

				if (_projectRowCurrent != value)
				{
					_projectRowCurrent = value;
					OnPropertyChanged(nameof(ProjectRowCurrent));
					UpdateEnableCommands();
				}
			}
		}
		private ProjectRow? _projectRowCurrent;

		/// <summary>
		/// Mirror of the current row, assigned only through ProjectRowCurrent's setter.
		/// </summary>
		public ProjectRow? ProjectRowSelected
		{
			get => _projectRowSelected;
			set
			{
				if (Equals(_projectRowSelected, value))
					return;
				_projectRowSelected = value;
				OnPropertyChanged(nameof(ProjectRowSelected));
			}
		}
		private ProjectRow? _projectRowSelected;

		public AsyncObservableCollection<GroupRow> GroupRows
		{
			get => _groupRows;
			set
			{
				if (Equals(_groupRows, value))
					return;
				_groupRows = value;
				OnPropertyChanged(nameof(GroupRows));
			}
		}
		private AsyncObservableCollection<GroupRow> _groupRows = new AsyncObservableCollection<GroupRow>();

		public IList<GroupRow> GroupRowsSelected
		{
			get => _groupRowsSelected;
			set
			{
				if (Equals(_groupRowsSelected, value))
					return;
				_groupRowsSelected = value;
				OnPropertyChanged(nameof(GroupRowsSelected));
			}
		}
		private IList<GroupRow> _groupRowsSelected = default!;

		/// <summary>
		/// Selected group row. A change re-evaluates EnableNoTaskConfigurationDaliGroupSeleted
		/// through UpdateEnableCommands.
		/// </summary>
		public GroupRow? GroupRowSelected
		{
			get => _groupRowSelected;
			set
			{
				if (_groupRowSelected != value)
				{
					_groupRowSelected = value;
					OnPropertyChanged(nameof(GroupRowSelected));
					UpdateEnableCommands();
				}
			}
		}
		private GroupRow? _groupRowSelected;


		#endregion

		#region --- Editor Details ---

		/// <summary>
		/// Shown only when the current row's field holds a valid short address;
		/// UpdateEnableCommands sets it.
		/// </summary>
		public Visibility FieldRowDetailVisibility
		{
			get => _fieldRowDetailVisibility;
			set
			{
				if (_fieldRowDetailVisibility == value)
					return;
				_fieldRowDetailVisibility = value;
				OnPropertyChanged(nameof(FieldRowDetailVisibility));
			}
		}
		private Visibility _fieldRowDetailVisibility = Visibility.Hidden;

		/// <summary>
		/// Heading of the detail panel, built from the current row index, or empty when no valid
		/// row is current.
		/// </summary>
		public string FieldRowTitle
		{
			get => _fieldRowTitle;
			set
			{
				if (string.Equals(_fieldRowTitle, value))
					return;
				_fieldRowTitle = value;
				OnPropertyChanged(nameof(FieldRowTitle));
			}
		}
		private string _fieldRowTitle = string.Empty;

		public IDictionary<int, string> BookedList
		{
			get => _bookedList;
			set
			{
				if (Equals(_bookedList, value)) return;
				_bookedList = value;
				OnPropertyChanged(nameof(BookedList));
			}
		}
		private IDictionary<int, string> _bookedList = default!;

		#endregion

		#region --- Enable Commands ---
		/// <summary>
		/// True only when the controller runs no task.
		/// </summary>
		public bool EnableNoTask
		{
			get => _enableNoTask;
			set
			{
				if (_enableNoTask == value)
					return;
				_enableNoTask = value;
				OnPropertyChanged(nameof(EnableNoTask));
			}
		}
		private bool _enableNoTask = false;

		/// <summary>
		/// True when the installation is connected and no task runs. UpdateEnableCommands also
		/// copies this value onto each row's field.
		/// </summary>
		public bool EnableConnectedNoTask
		{
			get => _enableConnectedNoTask;
			set
			{
				if (_enableConnectedNoTask == value)
					return;
				_enableConnectedNoTask = value;
				OnPropertyChanged(nameof(EnableConnectedNoTask));
			}
		}
		private bool _enableConnectedNoTask = false;

		/// <summary>
		/// True when connected and the running task includes the DaliT8 flag. The background brush
		/// is computed from it, so both properties are raised together.
		/// </summary>
		public bool EnableConnectedTask
		{
			get => _enableConnectedTask;
			set
			{
				if (_enableConnectedTask == value)
					return;
				_enableConnectedTask = value;
				// ColorBackGroundCommunication has no setter of its own, so it must be raised here
				// whenever this flag changes.
				OnPropertyChanged(nameof(ColorBackGroundCommunication));
				OnPropertyChanged(nameof(EnableConnectedTask));
			}
		}
		private bool _enableConnectedTask = false;

		public Visibility VisibilityConnectedNoTaskSelected
		{
			get => _visibilityConnectedNoTaskSelected;
			set
			{
				if (_visibilityConnectedNoTaskSelected == value)
					return;
				_visibilityConnectedNoTaskSelected = value;
				OnPropertyChanged(nameof(VisibilityConnectedNoTaskSelected));
			}
		}
		private Visibility _visibilityConnectedNoTaskSelected = Visibility.Hidden;

		/// <summary>
		/// True whenever a current row exists, whether or not it has a valid short address.
		/// </summary>
		public bool EnableNoTaskSelected
		{
			get => _enableNoTaskSelected;
			set
			{
				if (_enableNoTaskSelected == value)
					return;
				_enableNoTaskSelected = value;
				OnPropertyChanged(nameof(EnableNoTaskSelected));
			}
		}
		private bool _enableNoTaskSelected = false;

		/// <summary>
		/// Requires a current row, at least one selected row with a valid short address, and no
		/// running task.
		/// </summary>
		public bool EnableNoTaskGatewayRowSelected
		{
			get => _enableNoTaskGatewayRowSelected;
			set
			{
				if (_enableNoTaskGatewayRowSelected == value)
					return;
				_enableNoTaskGatewayRowSelected = value;
				OnPropertyChanged(nameof(EnableNoTaskGatewayRowSelected));
			}
		}
		private bool _enableNoTaskGatewayRowSelected = false;

		public bool EnableNoTaskConfigurationDaliGroupSeleted
		{
			get => _enableNoTaskConfigurationDaliGroupSeleted;
			set
			{
				if (_enableNoTaskConfigurationDaliGroupSeleted == value)
					return;
				_enableNoTaskConfigurationDaliGroupSeleted = value;
				OnPropertyChanged(nameof(EnableNoTaskConfigurationDaliGroupSeleted));
			}
		}
		private bool _enableNoTaskConfigurationDaliGroupSeleted = false;
		#endregion

		#region --- Selection/MultiSelect ---

		public MultiSelectMode SelectionMode
		{
			get => _selectionMode;
			set
			{
				if (_selectionMode == value) return;
				_selectionMode = value;
				OnPropertyChanged(nameof(SelectionMode));
            }
		}
		private MultiSelectMode _selectionMode = MultiSelectMode.Row;

		public Visibility DragDropModeVisibility
		{
			get => _dragDropModeVisibility;
			set
			{
				if (_dragDropModeVisibility == value) return;
				_dragDropModeVisibility = value;
				OnPropertyChanged(nameof(DragDropModeVisibility));
			}
		}
		private Visibility _dragDropModeVisibility = Visibility.Hidden;

		/// <summary>
		/// Drag-drop mode and row multi-selection exclude each other. Turning drag-drop on sets
		/// SelectionMode to None, and turning it off restores Row.
		/// </summary>
		public bool DragDropMode
		{
			get => _dragDropMode;
			set
			{
				if (_dragDropMode != value)
				{
					_dragDropMode = value;
					OnPropertyChanged(nameof(DragDropMode));
					SelectionMode = DragDropMode ? MultiSelectMode.None : MultiSelectMode.Row;
				}
			}
		}
		private bool _dragDropMode = default!;

		#endregion
		#region --- UpdateEnableCommands ---
		/// <summary>
		/// Central refresh of all enable flags, the detail panel and the drag-drop switch, based on
		/// controller state and the current selection. Called after selection changes, controller
		/// events and Load.
		/// </summary>
		public void UpdateEnableCommands()
		{
			if (_loading) return;

			// Each call reads the controller singleton anew, so the flags follow any task that
			// starts or ends between calls.
			EnableNoTask = CtrlManager.ToolTask == ToolTaskEnum.None;
			EnableConnectedNoTask = CtrlManager.GetInstallationStateConnected() && CtrlManager.ToolTask == ToolTaskEnum.None;
			EnableConnectedTask = CtrlManager.GetInstallationStateConnected() &&
									CtrlManager.ToolTask.HasFlag(ToolTaskEnum.DaliT8);

			// Counts selected rows whose field has a valid short address. For example, three
			// selected rows of which one is unaddressed give 2.
			int total = ProjectRowsSelected.Count(o => o.Field != null && o.Field.ValidSa());
            
			if (ProjectRowCurrent != null && total > 0)
			{
				EnableNoTaskGatewayRowSelected = EnableNoTask;
				VisibilityConnectedNoTaskSelected = EnableConnectedNoTask ? Visibility.Visible : Visibility.Hidden;
			}
			else 
			{
				EnableNoTaskGatewayRowSelected = false;
				VisibilityConnectedNoTaskSelected = Visibility.Hidden;
			}

			EnableNoTaskSelected = ProjectRowCurrent != null;
			EnableNoTaskConfigurationDaliGroupSeleted = GroupRowSelected != null;

			// selected cg
			if (ProjectRowCurrent != null && 
				ProjectRowCurrent.Field != null &&
				ProjectRowCurrent.Field.ValidSa())
			{
				// Example: a current row with index 7 gives the title TabDevice=7, using the
				// localized header text.
				FieldRowTitle = $"{Header.TabDevice}={ProjectRowCurrent.Index}";
                FieldRowDetailVisibility = Visibility.Visible;
                // The colour temperature controls appear only for type 8 gear, and TcVisibility
                // also decides whether broadcast and group commands send a Tc value.
                TcVisibility = ProjectRowCurrent.Field.IsType8() ? Visibility.Visible : Visibility.Hidden;
            }
			else
			{
				TcVisibility = Visibility.Hidden;
				FieldRowDetailVisibility = Visibility.Hidden;
				FieldRowTitle = string.Empty;
			}

			// Drag-drop needs at least one addressed row to move. Without one, the mode is forced
			// off before its switch is hidden.
			if (ProjectRows.Any(o => o.Field != null && o.Field.ValidSa()))
			{
				DragDropModeVisibility = Visibility.Visible;
			}
			else
			{
				DragDropMode = false;
				DragDropModeVisibility = Visibility.Hidden;
			}



			// Only rows whose flag differs are written, so unchanged rows raise no property
			// change.
			var lstToUpdate = ProjectRows.Where(o => o.Field != null && o.Field.EnableConnectedNoTask != EnableConnectedNoTask).ToList();
			foreach (var ob in lstToUpdate)
			{
				ob.Field.EnableConnectedNoTask = EnableConnectedNoTask;
			}

		}
		#endregion

		/// <summary>
		/// Grey while a DaliT8 task runs on a connected installation, white otherwise; recomputed
		/// on every read.
		/// </summary>
		public SolidColorBrush ColorBackGroundCommunication
		{
			get
			{
				if (EnableConnectedTask)
				{
					return CustomColor.GetColor($"{CustomColor.CalmetoGrey1}");
				}
				else
				{
					return CustomColor.GetColor($"{CustomColor.CalmetoWhite}");
				}
			}
		}

		#region --- Progress Bar ---

		/// <summary>
		/// Red after an error reply flagged by ProgressError, green otherwise.
		/// </summary>
		public SolidColorBrush ProgressColor
		{
			get
			{
				if (ProgressError)
				{
					return CustomColor.GetColor($"{CustomColor.CalmetoRed}");
				}
				else
				{
					return CustomColor.GetColor($"{CustomColor.CalmetoGreen}");
				}
			}
		}

		/// <summary>
		/// Text shown for the gateway. Load resets it to empty, and OnDaliT8MessageEvent fills it
		/// when a reply carries a gateway string.
		/// </summary>
		public string GatewayFwRevision
		{
			get => _gatewayFwRevision;
			set
			{
				if (string.Equals(_gatewayFwRevision, value))
					return;
				_gatewayFwRevision = value;
				OnPropertyChanged(nameof(GatewayFwRevision));
			}
		}
		private string _gatewayFwRevision = "---";

		public Visibility GatewayVisibility
		{
			get => _gatewayVisibility;
			set
			{
				if (_gatewayVisibility == value)
					return;
				_gatewayVisibility = value;
				OnPropertyChanged(nameof(GatewayVisibility));
			}
		}
		private Visibility _gatewayVisibility = Visibility.Hidden;

		public int ProgressVal
		{
			get => _progressVal;
			set
			{
				if (_progressVal == value)
					return;
				_progressVal = value;
				OnPropertyChanged(nameof(ProgressVal));
			}
		}
		private int _progressVal;

		public int ProgressMax
		{
			get => _progressMax;
			set
			{
				if (_progressMax == value)
					return;
				_progressMax = value;
				OnPropertyChanged(nameof(ProgressMax));
			}
		}
		private int _progressMax;

		public string ProgressTxt
		{
			get => _progressTxt;
			set
			{
				if (string.Equals(_progressTxt, value))
					return;
				_progressTxt = value;
				OnPropertyChanged(nameof(ProgressTxt));
			}
		}
		private string _progressTxt = default!;

		public Visibility ProgressVisibility
		{
			get => _progressVisibility;
			set
			{
				if (_progressVisibility == value)
					return;
				_progressVisibility = value;
				OnPropertyChanged(nameof(ProgressVisibility));
			}
		}
		private Visibility _progressVisibility = Visibility.Hidden;

		/// <summary>
		/// Error flag for the progress bar. UpdateProgress clears it on every reply, so only
		/// TestGateway failures make it true. Changing it raises ProgressColor as well.
		/// </summary>
		private bool ProgressError
		{
			get => _progressError;
			set
			{
				if (_progressError == value)
					return;
				_progressError = value;
				OnPropertyChanged(nameof(ProgressColor));
				OnPropertyChanged(nameof(ProgressError));
			}
		}
		private bool _progressError = false;

		private string _progressCmd = string.Empty;

		/// <summary>
		/// Prepares the bar for a new command: stores its label and feedback mode, shows the bar at
		/// 0 of 100, and resets the discovery cycle memory. Call it before queuing, because replies
		/// are interpreted with the mode stored here.
		/// </summary>
		private void InitProgressBar(string cmd, FeedbackEnum feedback)
		{
			_progressCmd = cmd;
			_feedbackType = feedback;
			ProgressVisibility = Visibility.Visible;
			ProgressVal = 0;
			ProgressMax = 100;
			ProgressTxt = _progressCmd;
			_lastCycle = 0;
		}

		/// <summary>
		/// Turns one controller reply into a bar value and label according to _feedbackType.
		/// Parameters P1 to P6 are read once and interpreted per mode and per message name; modes
		/// without a case leave the bar unchanged.
		/// </summary>
		public void UpdateProgress(DaliT8MessageEvent evt)
		{
			if (evt == null) return;
			if (evt.Notify == null) return;

			int p1 = evt.Notify.GetP1();
			int p2 = evt.Notify.GetP2();
			int p3 = evt.Notify.GetP3();
			int p4 = evt.Notify.GetP4(); 
			int p5 = evt.Notify.GetP5(); 
			int p6 = evt.Notify.GetP6();

			ProgressError = false;

			switch (_feedbackType)
			{
				default:
					break;

				// Share of commands done. For example, with _cmdToDo 4 and 1 still to do in the
				// reply, executed is 3 and the bar reads 75.
				case FeedbackEnum.Commands:
					int executed = _cmdToDo - evt.CmdToDo;
					ProgressVal = (executed * 100) / _cmdToDo;
					ProgressTxt = _progressCmd + $" (Executed {executed}/{_cmdToDo})";
					break;

				// Full and new discovery split the bar: up to 40 for discovery and reading, 40 to
				// 100 for receiving Tab3 records.
				case FeedbackEnum.Discovery:
					ProgressMax = 100;
					if (evt.Notify.Message == "DiscoveryStatus")
					{
						// When P6 is 0, only the text changes, with the device and read counts,
						// and the bar keeps its value.
						if (p6 == 0)
						{
							ProgressTxt = _progressCmd + $" (Devices={p2} Read: {p3})";
						}
						else if (_lastCycle != p1) 
						{
							_lastCycle = p1;
							ProgressVal = 5;
							ProgressTxt = _progressCmd + $" (Discovery cycles: {p1}, Discovered={p2})";
						}
						else
						{
							if (p2 != 0 && p2 != p3)
							{
								// Same cycle: reading progress from 5 to 40. For example, P2 10
								// and P3 4 give 5 + 140 / 10 = 19. A P2 of 0 or equal to P3 shows
								// 40.
								ProgressVal = 5 + (p3 * 35) / p2;
							}
							else
							{
								ProgressVal = 40;
							}
							ProgressTxt = _progressCmd + $" (Discovered={p2} Reading: {p3})";
						}

					}
					else if (evt.Notify.Message == "Tab3record")
					{
						// P4 is the total and P5 the records received. A total of 0 or equal
						// counts mean done.
						if (p4 == 0)
						{
							ProgressVal = ProgressMax;
						}
						else if (p4 == p5)
						{
							ProgressVal = ProgressMax;
						}
						else
						{
							// For example, P4 20 and P5 5 give 300 / 20 = 15, plus 40 = 55.
							ProgressVal = (p5 * 60) / p4;
							ProgressVal += 40;
						}
						ProgressTxt = _progressCmd + $" (Receiving: {p5}/{p4})";
					}
					else if (evt.Notify.Message == "Tab3ReadDone")
					{
						ProgressVal = 100;
                            ProgressTxt = _progressCmd + $" ({p5}/{p4})";
					}

					break;

				// Discovery by short address uses 0 to 20 while P1 scans up to 64, then 20 to 40
				// while reading, then the same 40 to 100 record phase as full discovery.
				case FeedbackEnum.DiscoverySa:
					ProgressMax = 100;
					if (evt.Notify.Message == "DiscoveryStatus")
					{
						// A status with P1, P2 and P3 all zero carries no progress and leaves the
						// bar as it is.
						if (p1 == 0 && p2 == 0 && p3 == 0)
						{
							//ignore	
						}
						else if(p1 < 64) 
						{
							// For example, P1 32 gives 640 / 64 = 10 and the text Discovering:
							// 32/64.
							ProgressVal = (p1 * 20) / 64;
							ProgressTxt = _progressCmd + $" (Discovering: {p1}/64)";
                        }
						else
						{
							if (p2 != 0 && p2 != p3)
							{
								// For example, P2 8 and P3 2 give 20 + 40 / 8 = 25.
								ProgressVal = 20 + (p3 * 20) / p2;
							}
							else
							{
								ProgressVal = 40;
							}
							ProgressTxt = _progressCmd + $" (Reading: {p3}/{p2})";
						}
					}
					else if (evt.Notify.Message == "Tab3record")
					{
						if (p4 == 0)
						{
							ProgressVal = ProgressMax;
						}
						else if (p4 == p5)
						{
							ProgressVal = ProgressMax;
						}
						else
						{
							ProgressVal = (p5 * 60) / p4;
							ProgressVal += 40;
						}
						ProgressTxt = _progressCmd + $" (Receiving: {p5}/{p4})";
					}
					else if (evt.Notify.Message == "Tab3ReadDone")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + $" ({p5}/{p4})";
					}

					break;

				// A plain Tab3 read starts at 5 on the first status and spreads the records over 5
				// to 100.
				case FeedbackEnum.ReadTab3:
					ProgressMax = 100;
					if (evt.Notify.Message == "DiscoveryStatus")
					{
						ProgressVal = 5;
						ProgressMax = 100;
						ProgressTxt = _progressCmd;
					}
					else if (evt.Notify.Message == "Tab3record")
					{
						if (p4 == 0)
						{
							ProgressVal = ProgressMax;
						}
						else if (p4 == p5)
						{
							ProgressVal = ProgressMax;
						}
						else
						{
							// For example, P4 20 and P5 10 give 950 / 20 = 47, plus 5 = 52.
							ProgressVal = (p5 * 95) / p4;
							ProgressVal += 5;
						}
						ProgressTxt = _progressCmd + $" ({p5}/{p4})";
					}
					else if (evt.Notify.Message == "Tab3ReadDone")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + $" ({p5}/{p4})";
					}
					break;


				// WriteAll queues one DeviceWrite per addressed row and then one WriteGroups
				// command. Device writes fill 0 to 90, the group write shows 90, and the
				// completion message fills the bar.
				case FeedbackEnum.WriteAll:
					if (evt.Notify.Message == "WriteGroupsCompleted") 
					{
						ProgressVal = ProgressMax;
						ProgressTxt = _progressCmd??"";
					}
                    else if (evt.CmdToDo == 0)
                    {
                        ProgressVal = 90;
                        ProgressTxt = _progressCmd + " (Writing groups)";
                    }
					else
					{
						int exe1 = _cmdToDo - evt.CmdToDo;
						// The trailing WriteGroups command is left out of the device total. For
						// example, _cmdToDo 5 with 3 still to do gives exe1 2, exe2 4 and a bar of
						// 180 / 4 = 45.
						int exe2 = _cmdToDo - 1;
						if(exe1 == 0 || exe1<0)
						{
							ProgressVal = 0;
						}
						else
						{
							ProgressVal = (exe1 * 90) / exe2;
						}
						ProgressTxt = _progressCmd + $" (Writing {exe1}/{exe2})";
					}
					break;

				// Reset goes halfway on the reset confirmation and to full on the read that
				// follows.
				case FeedbackEnum.ResetGateway:
					if (evt.Notify.Message == "ResetGatewayDone") 
					{
						ProgressVal = 50;
					}
					else if (evt.Notify.Message == "ReadTab3Done") 
					{
						ProgressVal = 100;
					}
					else if (evt.Notify.Message == "Tab3ReadDone")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + $" ({p5}/{p4})";
					}
					break;

				// Any reply other than the Gateway message counts as a failed test and turns the
				// bar red through ProgressError.
				case FeedbackEnum.TestGateway:
					if (evt.Notify.Message == "Gateway")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Ok!";
					}
					else 
					{ 
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Error!";
						ProgressError = true;
					}
					break;

				// Set level and set Tc share this mode. A failure changes only the text, and the
				// bar stays green.
				case FeedbackEnum.SetLevel:
					if (evt.Notify.Message == "SetLevelDone" || evt.Notify.Message == "SetTcDone")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Ok!";
					}
					else
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Error!";
                    }
					break;

				case FeedbackEnum.SetFlash:
					if (evt.Notify.Message == "SetFlashDone")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Ok!";
					}
					else
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Error!";
					}
					break;

				// A single device command is complete once a Tab3record reply arrives; any other
				// message shows Error in the text.
				case FeedbackEnum.Tab3Record:
					if (evt.Notify.Message == "Tab3record")
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Ok!";
					}
					else
					{
						ProgressVal = 100;
						ProgressTxt = _progressCmd + " Error!";
					}
					
					break;
			}
		}

		#endregion

		/// <summary>
		/// Handles every gateway reply in a fixed order: progress first, then the gateway label,
		/// then merging a returned Tab3 record and its diagnostics into the rows.
		/// </summary>
		private void OnDaliT8MessageEvent(IEventArgs ea)
		{
			if (ea?.Event is not DaliT8MessageEvent evt) return;
			if (evt.Notify == null) return;

			UpdateProgress(evt);

			string? gwStr = evt.Notify.GetGateway();
			if (!string.IsNullOrEmpty(gwStr)) GatewayFwRevision = "Gateway: " + gwStr; 
			// The label stays visible once any gateway string has arrived, because the property is
			// not cleared when later replies lack one.
			GatewayVisibility = string.IsNullOrEmpty(GatewayFwRevision) ? Visibility.Hidden : Visibility.Visible;

			//fill-in
			if (evt.Notify.Tab3Record == null) return;

			if (evt.Notify.Tab3Record.Index >= 0)
			{
				// The flag is raised while the record is copied into a row and lowered afterwards,
				// as in the other bulk updates.
				DisableMultiEditing = true;
				LoadTab3Record(evt.Notify.Tab3Record, _sourceControlGear);
				DisableMultiEditing = false;
			}

			if (evt.Notify.Diag != null)
			{
				int max = 32;
				// Diagnostics start at offset 8 and need 32 bytes after it, so lists shorter than
				// 40 entries are ignored.
				if (evt.Notify.Diag.Count >= (8 + max))
				{
					for (int i = 0; i < max; ++i)
					{
						int diag = evt.Notify.Diag[8 + i];  // offset index 

						// Each byte carries two 4-bit values: the low nibble for short address 2i
						// and the high nibble for 2i + 1. For example, byte 0x52 at i = 3 gives
						// address 6 the value 2 and address 7 the value 5.
						int diagLower = diag & 0x0f;
						int diagUpper = (diag >> 4) & 0x0f;

						var cg1 = ProjectRows.FirstOrDefault(o => o.Field != null && o.Field.Sa == i * 2);
						if (cg1 != null)
						{
							cg1.Field.UpdateDiagnostic(diagLower);
						}

						var cg2 = ProjectRows.FirstOrDefault(o => o.Field != null && o.Field.Sa == (i * 2) + 1);
						if (cg2 != null)
						{
							cg2.Field.UpdateDiagnostic(diagUpper);
						}

					}
				}
			}
		}

		private void OnCtrlDataEvent(IEventArgs ea)
		{
			if (ea?.Event is not CtrlDataEvent ctrlDataEvent) return;

			UpdateEnableCommands();
		}

		/// <summary>
		/// ORs the group masks of all addressed rows and marks group row i as linked when bit i is
		/// set. For example, masks 0x0005 and 0x0002 give 0x0007, so the first three group rows are
		/// linked. Relies on GroupRows being in bit order.
		/// </summary>
		public void UpdateDaliGroupState()
		{
			int sum = 0;
			foreach (ProjectRow pr in ProjectRows) 
			{
				// Reads pr.Field without a null check, so every row reaching here needs a field.
				if (pr.Field.ValidSa()) 
				{
					sum = sum | pr.Field.Groups;  
                }

			}

            int i = 0;
			foreach (GroupRow gr in GroupRows)
			{
				gr.UpdateLinked((sum & (1<<i)) != 0);
				++i;
			}
        }


		#region --- TAB3 ---

		/// <summary>
		/// Places a record read from the gateway into the best matching row and then recomputes
		/// matching. Nothing happens for a null record or while the source is Project.
		/// </summary>
		private void LoadTab3Record(DaliT8Record? rec, ControlGearSourceEnum typ)
		{
			if (rec == null) return;
			if (typ == ControlGearSourceEnum.Project) return;

			//gets the control gear that has the same tab3 index
			ProjectRow? cg = ProjectRows.FirstOrDefault(
				o => o.Field != null && 
					 o.Field.Tab3Index == rec.Index);

			//gets the linked control gear that has the same sa
			if (cg == null)
			{ 
				// Second choice: a linked row whose project short address equals the record's
				// address.
				cg = ProjectRows.FirstOrDefault(o => o.Sa == rec.Sa &&
                                                    o.ValidSa() &&
				                                    o.Field != null);
			}

			//gets the unlinked control gear that has the same sa
			if (cg == null)
			{
				// Third choice: an unlinked row whose field already holds the record's address.
				cg = ProjectRows.FirstOrDefault(o => !o.ValidSa() &&
				                                    o.Field != null &&
				                                    o.Field.Sa == rec.Sa);
			}

			//gets the first unlinked control gear
			if (cg == null)
			{
				// Last choice: the first unlinked row whose field has no valid address. If none is
				// left, the record is dropped and only matching is refreshed.
				cg = ProjectRows.FirstOrDefault(o => !o.ValidSa() &&
				                                    o.Field != null &&
				                                    !o.Field.ValidSa());
			}

			if (cg != null)
			{
				cg.Field?.SetData(rec, typ);
				cg.Field.UpdateVisibility();
				UpdateDaliGroupState();
			}
			

			UpdateMatching();

		}
		/// <summary>
		/// Drag-drop target handler. Exchanges field data between the current row and dest, then
		/// recomputes matching for all rows.
		/// </summary>
		public void MoveControlGear(ProjectRow dest)
		{
			SwapControlGear(ProjectRowCurrent, dest);
			UpdateMatching();
		}

		/// <summary>
		/// Swaps only the Field objects; project-side values of both rows stay where they are. Does
		/// nothing if either row is null.
		/// </summary>
		private void SwapControlGear(ProjectRow? src, ProjectRow? dst)
		{
			if (src == null || dst == null)
				return;

			FieldRow? tmp = dst.Field;
			dst.Field = src.Field;
			src.Field = tmp;
		}


		/// <summary>
		/// Clears all field data and hides matching icons before a discovery, read or reset, so
		/// rows are empty when fresh records arrive.
		/// </summary>
		private void InitControlGears()
		{
			foreach (ProjectRow cg in ProjectRows)
			{
				cg.Field.Reset();
				cg.MatchingVisibility = Visibility.Hidden;
			}
		}
	
		/// <summary>
		/// Recomputes each row's matching status against this view model, then each group's min and
		/// max, in that order.
		/// </summary>
		private void UpdateMatching()
		{
			foreach (ProjectRow cg in ProjectRows)
			{
				ProjectRow.UpdateStatusMatching(cg, this);
			}

			foreach (GroupRow gr in GroupRows)
			{
				gr.UpdateMinMax();
			}

		}


		#endregion

		#region Commands
		public GatewayCommand CmdGateway
		{
			get => _cmdGateway;
			set
			{
				if (Equals(_cmdGateway, value))
					return;
				_cmdGateway = value;
				OnPropertyChanged(nameof(CmdGateway));
			}
		}

		public BroadcastCommand CmdBroadcast
		{
			get => _cmdBroadcast;
			set
			{
				if (Equals(_cmdBroadcast, value))
					return;
				_cmdBroadcast = value;
				OnPropertyChanged(nameof(CmdBroadcast));
			}
		}

		public GroupCommand CmdGroup
		{
			get => _cmdGroup;
			set
			{
				if (Equals(_cmdGroup, value))
					return;
				_cmdGroup = value;
				OnPropertyChanged(nameof(CmdGroup));
			}
		}

		public SelectedCommand CmdSelected
		{
			get => _cmdSelected;
			set
			{
				if (Equals(_cmdSelected, value))
					return;
				_cmdSelected = value;
				OnPropertyChanged(nameof(CmdSelected));
			}
		}

		public LinkCommand CmdLink
		{
			get => _cmdLink;
			set
			{
				if (Equals(_cmdLink, value))
					return;
				_cmdLink = value;
				OnPropertyChanged(nameof(CmdLink));
			}
		}

		public LinkRowCommand CmdLinkRow
		{
			get => _cmdLinkRow;
			set
			{
				if (Equals(_cmdLinkRow, value))
					return;
				_cmdLinkRow = value;
				OnPropertyChanged(nameof(CmdLinkRow));
			}
		}

		public AddToNameCommand CmdAddToName
		{
			get => _cmdAddName;
			set
			{
				if (Equals(_cmdAddName, value))
					return;
				_cmdAddName = value;
				OnPropertyChanged(nameof(CmdAddToName));
			}
		}

		public AddToNameGroupCommand CmdAddToNameGroup
		{
			get => _cmdAddNameGroup;
			set
			{
				if (Equals(_cmdAddNameGroup, value))
					return;
				_cmdAddNameGroup = value;
				OnPropertyChanged(nameof(CmdAddToNameGroup));
			}
		}


		public int GroupAdd
		{
			get => _groupAdd;
			set
			{
				if (_groupAdd == value)
					return;
				_groupAdd = value;
				OnPropertyChanged(nameof(GroupAdd));
			}
		}
		public int BroadcastLevel
		{
			get => _broadcastLevel;
			set
			{
				if (_broadcastLevel == value)
					return;
				_broadcastLevel = value;
				OnPropertyChanged(nameof(BroadcastLevel));
			}
		}
		public int BroadcastTc
		{
			get => _broadcastTc;
			set
			{
				if (_broadcastTc == value)
					return;
				_broadcastTc = value;
				OnPropertyChanged(nameof(BroadcastTc));
			}
		}
		public int GroupLevel
		{
			get => _groupLevel;
			set
			{
				if (_groupLevel == value)
					return;
				_groupLevel = value;
				OnPropertyChanged(nameof(GroupLevel));
			}
		}

		public int GroupTc
		{
			get => _groupTc;
			set
			{
				if (_groupTc == value)
					return;
				_groupTc = value;
				OnPropertyChanged(nameof(GroupTc));
			}
		}

		public Visibility TcVisibility
		{
			get => _tcVisibility;
			set
			{
				if (_tcVisibility == value)
					return;
				_tcVisibility = value;
				OnPropertyChanged(nameof(TcVisibility));
			}
		}




		/// <summary>
		/// Builds the command list for a gateway action and sends it. A warning that is declined
		/// leaves the list empty, so nothing is sent and _cmdToDo keeps the running count.
		/// </summary>
		public void GatewayCommandExecute(string parameter)
		{
			if (_iMod == null)
				return;

			IList<CommandData> lst = new List<CommandData>();

			switch (parameter)
			{
				// The running task is aborted and the calling thread waits 200 ms before the Stop
				// command is queued.
				case "Stop":
					CtrlManager.TaskAbort();
					System.Threading.Thread.Sleep(200);
					lst.Add(new CommandData(_iMod!, "Stop", -1, -1, -1, -1));
					break;
				case "TestGateway":
					InitProgressBar(Cmd.Gateway.Test.Localize(),FeedbackEnum.TestGateway);
					lst.Add(new CommandData(_iMod!, "Test", -1, -1, -1, -1));
					break;
				case "DiscoveryFull":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DiscoveryFull,
						DialogChoices.YesNo) != true)
					{
						break;
					}
					// Field as the source lets the records that follow the discovery be merged
					// into rows through LoadTab3Record.
					_sourceControlGear = ControlGearSourceEnum.Field;
					InitProgressBar(Cmd.Gateway.DiscoveryFull.Localize(), FeedbackEnum.Discovery);
					// Field data is cleared before the commands go out, so a discovery replaces
					// rather than merges the previous result.
					InitControlGears();
					lst.Add(new CommandData(_iMod!, "DiscoveryFull", -1, -1, -1, -1));
					lst.Add(new CommandData(_iMod!, "ReadTab", -1, -1, -1, -1));
					break;
				case "DiscoveryNew":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DiscoveryNew,
						DialogChoices.YesNo) != true)
					{
						break;
					}
					_sourceControlGear = ControlGearSourceEnum.Field;
					InitProgressBar(Cmd.Gateway.DiscoveryNew.Localize(), FeedbackEnum.Discovery);
					InitControlGears();
					lst.Add(new CommandData(_iMod!, "DiscoveryNew", -1, -1, -1, -1));
					lst.Add(new CommandData(_iMod!, "ReadTab", -1, -1, -1, -1));
					break;
				case "DiscoverySa":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DiscoverySa,
						DialogChoices.YesNo) != true)
					{
						break;
					}
					_sourceControlGear = ControlGearSourceEnum.Field;
					InitProgressBar(Cmd.Gateway.DiscoverySa.Localize(), FeedbackEnum.DiscoverySa);
					InitControlGears();
					lst.Add(new CommandData(_iMod!, "DiscoverySa", -1, -1, -1, -1));
					lst.Add(new CommandData(_iMod!, "ReadTab", -1, -1, -1, -1));
					break;
				// A read runs without confirmation because it changes nothing on the gateway.
				case "ReadTab3":
					
					_sourceControlGear = ControlGearSourceEnum.Gateway;
					InitProgressBar(Cmd.Gateway.Read.Localize(), FeedbackEnum.ReadTab3);
					InitControlGears();
					lst.Add(new CommandData(_iMod!, "ReadTab", -1, -1, -1, -1));
					break;
				case "WriteAll":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.WriteAll,
						DialogChoices.YesNo) != true)
					{
						break;
					}
					_sourceControlGear = ControlGearSourceEnum.Field;
					InitProgressBar(Cmd.Gateway.WriteAll.Localize(), FeedbackEnum.WriteAll);

					// One DeviceWrite per row with a valid address, keyed by the row's Tab3 index
					// and carrying its edited settings.
					foreach (var cg in ProjectRows.Where(o => o.Field.ValidSa()))
					{
						var cmd = new CommandData(_iMod!, "DeviceWrite", -1, -1, -1, cg.Field.Tab3Index)
						{
							Groups = cg.Field.Groups,
							Min = cg.Field.Min,
							Max = cg.Field.Max,
							PowerOn = cg.Field.PowerOn,
							System = cg.Field.SystemFailure,
							FadeRate = cg.Field.FadeRate,
							FadeTime = cg.Field.FadeTime
						};
						// Colour temperature values are sent only for type 8 gear; for other gear
						// they keep CommandData's defaults.
						if (cg.Field.IsType8())
						{
							cmd.TcMin = cg.Field.TcMin;
							cmd.TcMax = cg.Field.TcMax;
							cmd.TcPowerOn = cg.Field.TcPowerOn;
							cmd.TcSystem = cg.Field.TcSystemFailure;
						}
						lst.Add(cmd);
					}
					// Group membership is written after all device writes, as WriteAll progress
					// expects.
					lst.Add(new CommandData(_iMod!, "WriteGroups", -1, -1, -1, -1));
					break;
				case "ResetGateway":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.ResetGateway,
						DialogChoices.YesNo) == true)
					{
						_sourceControlGear = ControlGearSourceEnum.Gateway;
						InitProgressBar(Cmd.Gateway.Reset.Localize(), FeedbackEnum.ResetGateway);
						InitControlGears();
						lst.Add(new CommandData(_iMod!, "ResetGateway", -1, -1, -1, -1));
						lst.Add(new CommandData(_iMod!, "ReadTab", -1, -1, -1, -1));
					}
					break;

			}

			if (lst.Any())
			{
				// Set before sending, because the gateway task empties the list as it sends, and
				// the Commands progress reckoning uses it, so it must always equal the number of
				// commands just queued.
				_cmdToDo = lst.Count;
				CtrlManager.TaskDaliT8(lst);
			}

		}

		/// <summary>
		/// Builds commands for the selected rows that hold a valid address and reports them with
		/// Commands progress. Undo acts only locally and queues nothing.
		/// </summary>
		public void SelectedCommandExecute(string type)
		{
			if (ProjectRowsSelected == null)
				return;

			// Rows without a field or valid address are left out, so a selection with no addressed
			// rows does nothing.
			var lst1 = ProjectRowsSelected.Where(o => o.Field != null && o.Field.ValidSa()).ToList();
			if (lst1.Count == 0)
				return;

			IList<CommandData> lst = new List<CommandData>();

			switch (type)
			{
				case "Read":
					_sourceControlGear = ControlGearSourceEnum.Field;
					InitProgressBar(Cmd.Gateway.Selected.Read.Localize(), FeedbackEnum.Commands);
					foreach (var cg in lst1)
					{
						lst.Add(new CommandData(_iMod!, "DeviceRead", -1, -1, -1, cg.Field.Tab3Index));
					}
					break;
				case "Write":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.SelWrite,
						DialogChoices.YesNo) == true)
					{
						_sourceControlGear = ControlGearSourceEnum.Field;
						InitProgressBar(Cmd.Gateway.Selected.Write.Localize(), FeedbackEnum.Commands);
						foreach (var cg in lst1)
						{
							var cmd = new CommandData(_iMod!, "DeviceWrite", -1, -1, -1, cg.Field.Tab3Index)
							{
								Groups = cg.Field.Groups,
								Min = cg.Field.Min,
								Max = cg.Field.Max,
								PowerOn = cg.Field.PowerOn,
								System = cg.Field.SystemFailure,
								FadeRate = cg.Field.FadeRate,
								FadeTime = cg.Field.FadeTime
							};
							if (cg.Field.IsType8())
							{
								cmd.TcMin = cg.Field.TcMin;
								cmd.TcMax = cg.Field.TcMax;
								cmd.TcPowerOn = cg.Field.TcPowerOn;
								cmd.TcSystem = cg.Field.TcSystemFailure;
							}
							lst.Add(cmd);
						}
					}
					break;
				case "Reset":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.SelReset,
						DialogChoices.YesNo) == true)
					{
						_sourceControlGear = ControlGearSourceEnum.Field;
						InitProgressBar(Cmd.Gateway.Selected.Reset.Localize(), FeedbackEnum.Commands);
						foreach (var cg in lst1)
						{
							lst.Add(new CommandData(_iMod!, "DeviceReset", -1, -1, -1, cg.Field.Tab3Index));
						}
					}
					break;
				case "DeleteSa":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.SelDeleteSa,
						DialogChoices.YesNo) == true)
					{
						_sourceControlGear = ControlGearSourceEnum.Field;
						InitProgressBar(Cmd.Gateway.Selected.DeleteSa.Localize(), FeedbackEnum.Commands);
						foreach (var cg in lst1)
						{
							lst.Add(new CommandData(_iMod!, "DeviceSaDelete", -1, -1, -1, cg.Field.Tab3Index));
						}
					}
					break;
				case "Undo":
					foreach (var cg in lst1)
					{
						cg.Field.Undo();
					}
					break;
			}

			if (lst.Any()) 
			{
				_cmdToDo = lst.Count;
				CtrlManager.TaskDaliT8(lst); 
			}
		}

		/// <summary>
		/// Sends one level or flash command to fixed address 80 and marks every row's LastCmd with
		/// the command kind.
		/// </summary>
		public void BroadcastCommandExecute(string type)
		{
			// The Tc slider value goes out only while the colour temperature controls are visible;
			// otherwise -1 is passed.
			var tc = TcVisibility == Visibility.Visible ? BroadcastTc : -1;

			IList<CommandData> lst = new List<CommandData>();
			int adr = 80;
			var lastCmd = LastCmdEnum.Unknown;
			switch (type)
			{
				case "Level":
					InitProgressBar(Cmd.Gateway.Set.SetCustom.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, BroadcastLevel, tc, -1));
					lastCmd = LastCmdEnum.Level;
					break;
				case "Flash":
					InitProgressBar(Cmd.Gateway.Set.SetBlinking.Localize(), FeedbackEnum.SetFlash);
					lst.Add(new CommandData(_iMod!, "SetFlash", adr, -1, -1, -1));
					lastCmd = LastCmdEnum.Blinking;
					break;
				case "Max":
					InitProgressBar(Cmd.Gateway.Set.SetMax.Localize(), FeedbackEnum.SetLevel);
					// Max, Min and Off send the fixed levels 254, 50 and 0.
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, 254, -1, -1));
					lastCmd = LastCmdEnum.Max;
					break;
				case "Min":
					InitProgressBar(Cmd.Gateway.Set.SetMin.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, 50, -1, -1));
					lastCmd = LastCmdEnum.Min;
					break;
				case "Off":
					InitProgressBar(Cmd.Gateway.Set.SetOff.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, 0, -1, -1));
					lastCmd = LastCmdEnum.Off;
					break;
			}

			if (lst.Any())
			{
				_cmdToDo = lst.Count;
				CtrlManager.TaskDaliT8(lst);
				foreach (var pr in ProjectRows)
				{
					pr.Field.LastCmd = lastCmd;
				}
			}
		}

		/// <summary>
		/// Like the broadcast command, but addressed to group GroupAdd + 63. For example, group 1
		/// gives 64.
		/// </summary>
		public void GroupCommandExecute(string type)
		{
			var tc = TcVisibility == Visibility.Visible ? GroupTc : -1;

			IList<CommandData> lst = new List<CommandData>();
			int adr = GroupAdd + 63;
			var lastCmd = LastCmdEnum.Unknown;
			switch (type)
			{
				case "Level":
					InitProgressBar(Cmd.Gateway.Set.SetCustom.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, GroupLevel, tc, -1));
					lastCmd = LastCmdEnum.Level;
					break;
				case "Flash":
					InitProgressBar(Cmd.Gateway.Set.SetBlinking.Localize(), FeedbackEnum.SetFlash);
					lst.Add(new CommandData(_iMod!, "SetFlash", adr, -1, -1, -1));
					lastCmd = LastCmdEnum.Blinking;
					break;
				case "Max":
					InitProgressBar(Cmd.Gateway.Set.SetMax.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, 254, -1, -1));
					lastCmd = LastCmdEnum.Max;
					break;
				case "Min":
					InitProgressBar(Cmd.Gateway.Set.SetMin.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, 50, -1, -1));
					lastCmd = LastCmdEnum.Min;
					break;
				case "Off":
					InitProgressBar(Cmd.Gateway.Set.SetOff.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", adr, 0, -1, -1));
					lastCmd = LastCmdEnum.Off;
					break;
			}

			if (lst.Any())
			{
				_cmdToDo = lst.Count;
				CtrlManager.TaskDaliT8(lst);
				// Only rows whose mask contains the group get LastCmd. For example, GroupAdd 3
				// gives mask 0x4.
				int mask = 1 << (GroupAdd - 1);
				var prLst = ProjectRows.Where(o => (o.Field.Groups & mask) != 0).ToList();
				foreach (var pr in prLst)
				{
					pr.Field.LastCmd = lastCmd;
				}
			}
		}

		/// <summary>
		/// Runs one command on a single row. The row is found by its field key, not by row index,
		/// and it must hold a valid short address.
		/// </summary>
		public void DeviceCommandExecute(string type, int index)
		{
			var selectedRow = ProjectRows.FirstOrDefault(o => o.Field.Key == index);
			if (selectedRow == null) return;
			if (!selectedRow.Field.ValidSa()) return;

			IList<CommandData> lst = new List<CommandData>();

			var lastCmd = LastCmdEnum.Unknown;
			switch (type)
			{
				case "Level":
					InitProgressBar(Cmd.Gateway.Set.SetCustom.Localize(), FeedbackEnum.SetLevel);
					// Uses the row's own level and Tc slider values rather than the broadcast or
					// group values.
					lst.Add(new CommandData(_iMod!, "SetLevel", selectedRow.Field.Sa, selectedRow.Field.Level, selectedRow.Field.GetTc(), -1));
					lastCmd = LastCmdEnum.Level;
					break;
				case "Flash":
					InitProgressBar(Cmd.Gateway.Set.SetBlinking.Localize(), FeedbackEnum.SetFlash);
					lst.Add(new CommandData(_iMod!, "SetFlash", selectedRow.Field.Sa, -1, -1, -1));
					lastCmd = LastCmdEnum.Blinking;
					break;
				case "Max":
					InitProgressBar(Cmd.Gateway.Set.SetMax.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", selectedRow.Field.Sa, 254, -1, -1));
					lastCmd = LastCmdEnum.Max;
					break;
				case "Min":
					InitProgressBar(Cmd.Gateway.Set.SetMin.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", selectedRow.Field.Sa, 50, -1, -1));
					lastCmd = LastCmdEnum.Min;
					break;
				case "Off":
					InitProgressBar(Cmd.Gateway.Set.SetOff.Localize(), FeedbackEnum.SetLevel);
					lst.Add(new CommandData(_iMod!, "SetLevel", selectedRow.Field.Sa, 0, -1, -1));
					lastCmd = LastCmdEnum.Off;
					break;
				case "Read":
					InitProgressBar(Device.Cmd.Read.Localize(), FeedbackEnum.Tab3Record);
					_sourceControlGear = ControlGearSourceEnum.Field;
					lst.Add(new CommandData(_iMod!, "DeviceRead", -1, -1, -1, selectedRow.Field.Tab3Index));
					break;
				case "Write":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DevWrite,
						DialogChoices.YesNo) == true)
					{
						InitProgressBar(Device.Cmd.Write.Localize(), FeedbackEnum.Tab3Record);
						_sourceControlGear = ControlGearSourceEnum.Field;

						var cmd = new CommandData(_iMod!, "DeviceWrite", -1, -1, -1, selectedRow.Field.Tab3Index)
						{
							Groups = selectedRow.Field.Groups,
							Min = selectedRow.Field.Min,
							Max = selectedRow.Field.Max,
							PowerOn = selectedRow.Field.PowerOn,
							System = selectedRow.Field.SystemFailure,
							FadeRate = selectedRow.Field.FadeRate,
							FadeTime = selectedRow.Field.FadeTime
						};
						if (selectedRow.Field.IsType8())
						{
							cmd.TcMin = selectedRow.Field.TcMin;
							cmd.TcMax = selectedRow.Field.TcMax;
							cmd.TcPowerOn = selectedRow.Field.TcPowerOn;
							cmd.TcSystem = selectedRow.Field.TcSystemFailure;
						}
						lst.Add(cmd);
					}
					break;
				case "Reset":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DevReset,
						DialogChoices.YesNo) == true)
					{
						InitProgressBar(Device.Cmd.Reset.Localize(), FeedbackEnum.Tab3Record);
						_sourceControlGear = ControlGearSourceEnum.Field;
						lst.Add(new CommandData(_iMod!, "DeviceReset", -1, -1, -1, selectedRow.Field.Tab3Index));
					}
					break;
				case "SetSa":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DevSetSa,
						DialogChoices.YesNo) == true)
					{
						InitProgressBar(Device.Cmd.SetSa.Localize(), FeedbackEnum.Tab3Record);
						_sourceControlGear = ControlGearSourceEnum.Field;
						// The new address is taken from the field's SetSa value and is sent along
						// with the current Tab3 index.
						lst.Add(new CommandData(_iMod!, "DeviceSaSet", selectedRow.Field.SetSa, -1, -1, selectedRow.Field.Tab3Index));
					}
					break;
				case "DeleteSa":
					if (WorkSpace.Dialog.ShowDialogWarning(
						Msg.DevDeleteSa,
						DialogChoices.YesNo) == true)
					{ 
						InitProgressBar(Device.Cmd.DeleteSa.Localize(), FeedbackEnum.Tab3Record);
						// Unlike the other device commands, address deletion sets Gateway as the
						// source for the record that comes back.
						_sourceControlGear = ControlGearSourceEnum.Gateway;
						lst.Add(new CommandData(_iMod!, "DeviceSaDelete", -1, -1, -1, selectedRow.Field.Tab3Index));
					}
					break;
				case "Undo":
					selectedRow.Field.Undo();
					selectedRow.Field.UpdateVisibility();
					UpdateDaliGroupState();
					break;
			}
			// LastCmd is set only when something was queued; Read, Write, Reset, SetSa and
			// DeleteSa leave it Unknown.
			if (lst.Any())
			{
				_cmdToDo = lst.Count;
				CtrlManager.TaskDaliT8(lst);
				selectedRow.Field.LastCmd = lastCmd;
			}
		}

		/// <summary>
		/// Toggles a row's link: a matching row is unlinked with -1, and any other row is linked to
		/// its field's current address. Matching is then recomputed for all rows.
		/// </summary>
		public void LinkRowCommand(int index)
		{

			var selectedRow = ProjectRows.FirstOrDefault(o => o.Index == index);
			if (selectedRow == null) return;

			if (selectedRow.StatusMatching == MatchingEnum.Matching)
			{
				selectedRow.SetFieldSa(-1);
			}
			else
			{
				selectedRow.SetFieldSa(selectedRow.Field.Sa);
			}

			UpdateMatching();
		}

		/// <summary>
		/// Bulk link operations, all or selected only. Linking takes each addressed field's
		/// address; unlinking affects only rows with Booked 0 and a valid address.
		/// </summary>
		public void LinkCommand(string type)
		{
			if (string.IsNullOrEmpty(type))
				return;

			if (type == "AllLink")
			{
				var lstAllGroups = ProjectRows.Where(o => o.Field != null && o.Field.ValidSa()).ToList();
				foreach (var prAllGroups in lstAllGroups)
				{
					prAllGroups.SetFieldSa(prAllGroups.Field.Sa);
				}
				UpdateMatching();

			}
			else if (type == "AllUnlink")
			{
				var lstAllNotBooked = ProjectRows.Where(o => o.Booked == 0 && o.ValidSa()).ToList();
				foreach (var prAllUnlink in lstAllNotBooked)
				{
					prAllUnlink.SetFieldSa(-1);
				}
				UpdateMatching();

			}
			else if (type == "SelectedLink")
			{
				var lstAllGroups = ProjectRowsSelected.Where(o => o.Field != null && o.Field.ValidSa()).ToList();
				foreach (var prAllGroups in lstAllGroups)
				{
					prAllGroups.SetFieldSa(prAllGroups.Field.Sa);
				}
				UpdateMatching();

			}
			else if (type == "SelectedUnlink")
			{
				var lstAllNotBooked = ProjectRowsSelected.Where(o => o.Booked == 0 && o.ValidSa()).ToList();
				foreach (var prAllUnlink in lstAllNotBooked)
				{
					prAllUnlink.SetFieldSa(-1);
				}
				UpdateMatching();

			}
			else if (type == "RemoveLock")
			{
				var lstWithLock = ProjectRows.Where(o => o.Field != null && o.Field.Lock).ToList();
				foreach (var prWithLock in lstWithLock)
				{
					prWithLock.Field.Lock = false;
				}
            }
			else if (type == "CheckLink")
			{
				UpdateMatching();

			}
		}

		/// <summary>
		/// Adds the row index or short address in parentheses before or after each selected name.
		/// For example, row 4 named Hall becomes (4) Hall; repeating it adds the text again.
		/// </summary>
		public void AddToNameCommand(string type)
		{
			if (string.IsNullOrEmpty(type))
				return;

			DisableMultiEditing = true;

			foreach (var pr in ProjectRowsSelected)
			{ 
				switch (type)
				{
					case "IndexBefore":
						pr.Name = $"({pr.Index}) {pr.Name}";
						break;
					case "IndexAfter":
						pr.Name = $"{pr.Name} ({pr.Index})";
						break;
					case "SaBefore":
						pr.Name = $"({pr.Sa}) {pr.Name}";
						break;
					case "SaAfter":
						pr.Name = $"{pr.Name} ({pr.Sa})";
						break;
				}

			}

			DisableMultiEditing = false;
		}
		/// <summary>
		/// Same as AddToNameCommand for selected group rows, with the index option only.
		/// </summary>
		public void AddToNameGroupCommand(string type)
		{
			if (string.IsNullOrEmpty(type))
				return;

			DisableMultiEditing = true;

			foreach (var gr in GroupRowsSelected)
			{
				switch (type)
				{
					case "IndexBefore":
						gr.Name = $"({gr.Index}) {gr.Name}";
						break;
					case "IndexAfter":
						gr.Name = $"{gr.Name} ({gr.Index})";
						break;
				}

			}

			DisableMultiEditing = false;
		}


		#endregion

		#region --- Multi Editing ---

		/// <summary>
		/// Raised around bulk edits and Tab3 record loading, and lowered when they finish.
		/// </summary>
		public bool DisableMultiEditing
		{
			get => _disableMultiEditing;
			set
			{
				if (_disableMultiEditing == value)
					return;
				_disableMultiEditing = value;
				OnPropertyChanged(nameof(DisableMultiEditing));

			}
		}
		private bool _disableMultiEditing = default!;

		public void MultiEditingGroupName(string name)
		{
			if (ProjectRowsSelected != null)
			{
				DisableMultiEditing = true;

				foreach (ProjectRow pr in ProjectRowsSelected)
				{
					pr.Name = name;
				}

				DisableMultiEditing = false;

			}
		}

		public void MultiEditingDaliGroupName(string name)
		{
			if (GroupRowsSelected != null)
			{
				DisableMultiEditing = true;

				foreach (GroupRow pr in GroupRowsSelected)
				{
					pr.Name = name;
				}

				DisableMultiEditing = false;

			}
		}

		/// <summary>
		/// mask must be a single bit from 0x0001 to 0x8000, picking the group box G01 to G16. For
		/// example, 0x0004 sets G03 on every selected row; other values change nothing.
		/// </summary>
		public void MultiEditingControlGearBool(int mask, bool val)
		{
			if (ProjectRowsSelected != null)  
			{
				DisableMultiEditing = true;

				foreach (ProjectRow pr in ProjectRowsSelected)
				{
					switch (mask)
					{
						case 0x0001:
							pr.Field.G01.Checked = val;
							break;
						case 0x0002:
							pr.Field.G02.Checked = val;
							break;
						case 0x0004:
							pr.Field.G03.Checked = val;
							break;
						case 0x0008:
							pr.Field.G04.Checked = val;
							break;
						case 0x0010:
							pr.Field.G05.Checked = val;
							break;
						case 0x0020:
							pr.Field.G06.Checked = val;
							break;
						case 0x0040:
							pr.Field.G07.Checked = val;
							break;
						case 0x0080:
							pr.Field.G08.Checked = val;
							break;
						case 0x0100:
							pr.Field.G09.Checked = val;
							break;
						case 0x0200:
							pr.Field.G10.Checked = val;
							break;
						case 0x0400:
							pr.Field.G11.Checked = val;
							break;
						case 0x0800:
							pr.Field.G12.Checked = val;
							break;
						case 0x1000:
							pr.Field.G13.Checked = val;
							break;
						case 0x2000:
							pr.Field.G14.Checked = val;
							break;
						case 0x4000:
							pr.Field.G15.Checked = val;
							break;
						case 0x8000:
							pr.Field.G16.Checked = val;
							break;
					}
				}

				DisableMultiEditing = false;

			}
		}

		/// <summary>
		/// Sets one named numeric setting on every selected row; an unknown name changes nothing.
		/// </summary>
		public void MultiEditingControlGearInt(string g, int val)
		{
			if (ProjectRowsSelected != null) 
			{
				DisableMultiEditing = true;

				foreach (ProjectRow pr in ProjectRowsSelected)
				{
					switch (g)
					{
						case "Min":
							pr.Field.Min = val;
							break;
						case "Max":
							pr.Field.Max = val;
							break;
						case "PowerOn":
							pr.Field.PowerOn = val;
							break;
						case "SystemFailure":
							pr.Field.SystemFailure = val;
							break;
						case "TcMin":
							pr.Field.TcMin = val;
							break;
						case "TcMax":
							pr.Field.TcMax = val;
							break;
						case "TcPowerOn":
							pr.Field.TcPowerOn = val;
							break;
						case "TcSystemFailure":
							pr.Field.TcSystemFailure = val;
							break;
						case "Level":
							pr.Field.Level = val;
							break;
						case "Tc":
							pr.Field.Tc = val;
							break;
					}
				}

				DisableMultiEditing = false;

			}
		}

		#endregion

		private int _broadcastLevel;
		private int _broadcastTc;
		private int _groupAdd;
		private int _groupLevel;
		private int _groupTc;

		private GatewayCommand _cmdGateway;
		private BroadcastCommand _cmdBroadcast;
		private GroupCommand _cmdGroup;
		private SelectedCommand _cmdSelected;
		private LinkCommand _cmdLink;
		private LinkRowCommand _cmdLinkRow;
		private AddToNameCommand _cmdAddName;
		private AddToNameGroupCommand _cmdAddNameGroup;

		private Visibility _tcVisibility = Visibility.Hidden;


		#region --- Images ---

		/// <summary>
		/// Each image getter loads from the object type manager again on every read.
		/// </summary>
		public ImageSource SendImage
		{
			get => ObjManager.LoadImage("Command/SendToController.svg");
		}

		public ImageSource SetCustomImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/CmdSetCustomLevel.svg");
		}

		public ImageSource SetFlashImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/CmdFlash.svg");
		}

		public ImageSource SetMaxImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/CmdSetMaxLevel.svg");
		}

		public ImageSource SetMinImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/CmdSetMinLevel.svg");
		}
		public ImageSource SetOffImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/CmdSetOff.svg");
		}

		public ImageSource MatchingImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/StateLinked.svg");
		}

		public ImageSource MatchingErrorImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/StateLinkErrorSaMismatch.svg");
		}

		public ImageSource MatchingReadyImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/StateReadyForLink.svg");
		}

		public ImageSource MatchingWasImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/StateLinkNotValidAnymore.svg");
		}

		public ImageSource MatchingSaErrorImage
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/StateLinkErrorDuplicatedSa.svg");
		}

		public ImageSource ChangedIcon
		{
			get => ObjManager.LoadImage("ModuleManager/Dali/Modified.svg");
		}

		#endregion

		#region --- Helpers ---

		private IObjectTypeManager ObjManager
		{
			get { return ObjectTypeManager.Instance; }
		}

		private WorkSpace WorkSpace
		{
			get { return FENTATIA.Model.WorkSpace.WorkSpace.Instance; }
		}

		/// <summary>
		/// Static accessors reach the shared event service and controller on each use, so the
		/// constructor's subscriptions and UpdateEnableCommands use the current instances.
		/// </summary>
		private static FENTATIA.Events.IEventService EvtService
		{
			get { return FENTATIA.Events.FactoryEventService.GetEventService(); }
		}

		private static ICtrlManager CtrlManager
		{
			get => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
		}
		#endregion

		#endregion

	}
}
