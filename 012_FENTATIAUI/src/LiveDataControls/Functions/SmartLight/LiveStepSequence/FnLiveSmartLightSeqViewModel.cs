/*
 * Backs a window for editing one step of a smart light sequence live. SetParameter copies the
 * step's stored values into bindable properties, and SendToController writes the edited properties
 * back into that same SmartLightSequence and asks OptionManager to send the parameter to the
 * controller. GetModel resolves the function id to a FnSmartLight and takes its Tc limits and work
 * mode from it. Live data events refresh the properties from the parameters' current values when
 * an update touches this step. SendToController reads the stored step, so SetParameter must run
 * before it.
 */
using System.Linq;
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveStepSequence
{
	public class FnLiveSmartLightSeqViewModel: LiveDataViewModelBase
	{
		/// <summary>
		/// The resolved smart light function, or null until GetModel finds one. Live refreshes are
		/// skipped while it is null.
		/// </summary>
		private FnSmartLight _modelFx;
		private CloseCommand _close;
		private CloseAndSendCommand _closeAndSend;

				
		public FnLiveSmartLightSeqViewModel()
		{
			// The live command panel starts hidden, and nothing in this class shows it again.
			LiveCommanadPanelVisibility = System.Windows.Visibility.Collapsed;

			Close = new CloseCommand(this);
			CloseAndSend = new CloseAndSendCommand(this);

			// Level and Tc start at -1 and the enum properties at zero, which C# converts
			// implicitly to any enum, until SetParameter supplies the step's values.
			StepEnable = false;
			StepDelay = 0;
			Level = -1;
			Tc = -1;
			Option = 0;
			Enable = 0;

			// valori di DEFAULT, li aggiorno quando ricevo la info della funzione. 
			LevelMin = -1;
			// Of these limits GetModel replaces only TcMin and TcMax. LevelMin, LevelMax, TcMinPhy
			// and TcMaxPhy keep the values set here as far as this class goes.
			LevelMax = 5018;
			TcMinPhy = -1;
			TcMaxPhy = 65534;
			TcMin = 1; // valore di default ma meglio prenderlo dalla funzione
			TcMax = 65534; // vedi sopra

			// ActionType is never read from the sequence, so SendToController writes Live into it
			// unless the property has been changed first.
			ActionType = SmartLightActionTypes.Live;
		}

		#region Close
		public CloseCommand Close
		{
			get { return _close; }
			set
			{
				// Setters in this class return early on an unchanged value, so bindings get
				// PropertyChanged only on a real change.
				if (Equals(_close, value)) { return; }
				_close = value;
				OnPropertyChanged(nameof(Close));
			}
		}
		#endregion Close  

		#region CloseAndSend
		public CloseAndSendCommand CloseAndSend
		{
			get { return _closeAndSend; }
			set
			{
				if (Equals(_closeAndSend, value)) { return; }
				_closeAndSend = value;
				OnPropertyChanged(nameof(CloseAndSend));
			}
		}
		#endregion CloseAndSend  

		#region FX Model Interface
		/// <summary>
		/// Returns the bound function's UId, or 0 when GetModel has not resolved a smart light
		/// function.
		/// </summary>
		public int GetFxModelId()
		{
			return _modelFx?.RawFunction.UId ?? 0;
		}

		protected override void GetModel(int id)
		{
			// The id is looked up in the installation singleton and converted to a predefined
			// function. If the result is not a FnSmartLight, the as cast leaves _modelFx null and
			// the Tc limits keep their defaults.
			_modelFx = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(Model.Installation.Installation.GetInstance()[id] as IFunction) as FnSmartLight;
			if (_modelFx == null) { return; }

			TcMin = _modelFx.SmartLightInfo.TcMin.Value;
			TcMax = _modelFx.SmartLightInfo.TcMax.Value;

			WorkMode = _modelFx.WorkMode.Value;
		}

		protected override void OnInstallationChanged(Model.Installation.Events.InstallationChanged installationChanged)
		{
			if (_modelFx != null && installationChanged.FunctionsId.Contains(_modelFx.RawFunction.UId))
			{
				// the model had been modified (the function is deleted too, but perhaps cant happen.....)

			}

		}
		#endregion

		bool _isLiveDataEnabled;
		public bool IsLiveDataEnabled
		{
			get { return _isLiveDataEnabled; }
			set
			{
				if (_isLiveDataEnabled == value) { return; }
				_isLiveDataEnabled = value;
				OnPropertyChanged(nameof(IsLiveDataEnabled));
			}
		}

		Visibility _resVisibility;
		public Visibility IsLiveDataVisibile
		{
			get { return _resVisibility; }
			set
			{
				if (_resVisibility == value) { return; }
				_resVisibility = value;
				OnPropertyChanged(nameof(IsLiveDataVisibile));
			}
		}

		Visibility _liveCommanadPanelVisibility;
		public Visibility LiveCommanadPanelVisibility
		{
			get { return _liveCommanadPanelVisibility; }
			set
			{
				if (_liveCommanadPanelVisibility == value) { return; }
				_liveCommanadPanelVisibility = value;
				OnPropertyChanged(nameof(LiveCommanadPanelVisibility));
			}
		}


		SmartLightSequence _currentSequence;
		/// <summary>
		/// Keeps a reference to the step so that SendToController and live refreshes work on the
		/// same object. It copies the stored Value fields, not the CurrentValue fields that a
		/// refresh reads.
		/// </summary>
		public void SetParameter(SmartLightSequence Seq)
		{
			_currentSequence = Seq;

			// ParameterId is the id that SendToController later passes to OptionManager.
			ParameterId = _currentSequence.ParameterId.Value;

			StepEnable = _currentSequence.StepEnable.Value;
			StepDelay = _currentSequence.Delay.Value;
			Level = _currentSequence.Level.Value;
			Tc = _currentSequence.Tc.Value;

			Option = _currentSequence.Option.Value;
			Enable = _currentSequence.Enable.Value;
		}

		int _parameterId;
		public int ParameterId
		{
			get { return _parameterId; }
			set
			{
				if (_parameterId == value) { return; }
				_parameterId = value;
				OnPropertyChanged(nameof(ParameterId));
			}
		}

		bool _stepEnable;
		public bool StepEnable
		{
			get { return _stepEnable; }
			set
			{
				if (_stepEnable == value) { return; }
				_stepEnable = value;
				OnPropertyChanged(nameof(StepEnable));
			}
		}

		int _stepDelay;
		public int StepDelay
		{
			get { return _stepDelay; }
			set
			{
				if (_stepDelay == value) { return; }
				_stepDelay = value;
				OnPropertyChanged(nameof(StepDelay));
			}
		}

		int _level;
		public int Level
		{
			get { return _level; }
			set
			{
				if (_level == value) { return; }
				_level = value;
				OnPropertyChanged(nameof(Level));
			}
		}

		int _tc;
		public int Tc
		{
			get { return _tc; }
			set
			{
				if (_tc == value) { return; }
				_tc = value;
				OnPropertyChanged(nameof(Tc));
			}
		}

		SmartLightOptionSet _option;
		public SmartLightOptionSet Option
		{
			get { return _option; }
			set
			{
				if (_option == value) { return; }
				_option = value;
				OnPropertyChanged(nameof(Option));
			}
		}

		SmartLightEnableAutomationSet _enable;
		public SmartLightEnableAutomationSet Enable
		{
			get { return _enable; }
			set
			{
				if (_enable == value) { return; }
				_enable = value;
				OnPropertyChanged(nameof(Enable));
			}
		}

		int _LevelMin;
		public int LevelMin
		{
			get { return _LevelMin; }
			set
			{
				if (_LevelMin == value) { return; }
				_LevelMin = value;
				OnPropertyChanged(nameof(LevelMin));
			}
		}

		int _LevelMax;
		public int LevelMax
		{
			get { return _LevelMax; }
			set
			{
				if (_LevelMax == value) { return; }
				_LevelMax = value;
				OnPropertyChanged(nameof(LevelMax));
			}
		}

		int _TcMinPhy;
		public int TcMinPhy
		{
			get { return _TcMinPhy; }
			set
			{
				if (_TcMinPhy == value) { return; }
				_TcMinPhy = value;
				OnPropertyChanged(nameof(TcMinPhy));
			}
		}

		int _TcMaxPhy;
		public int TcMaxPhy
		{
			get { return _TcMaxPhy; }
			set
			{
				if (_TcMaxPhy == value) { return; }
				_TcMaxPhy = value;
				OnPropertyChanged(nameof(TcMaxPhy));
			}
		}

		int _tccMin;
		public int TcMin
		{
			get { return _tccMin; }
			set
			{
				if (_tccMin == value) { return; }
				_tccMin = value;
				OnPropertyChanged(nameof(TcMin));
			}
		}

		int _tccMax;
		public int TcMax
		{
			get { return _tccMax; }
			set
			{
				if (_tccMax == value) { return; }
				_tccMax = value;
				OnPropertyChanged(nameof(TcMax));
			}
		}
		SmartLightWorkModes _workMode;
		public SmartLightWorkModes WorkMode
		{
			get { return _workMode; }
			set
			{
				if (_workMode == value) { return; }
				_workMode = value;
				OnPropertyChanged(nameof(WorkMode));
			}
		}

		SmartLightActionTypes _actionType;
		public SmartLightActionTypes ActionType
        {
			get { return _actionType; }
			set
			{	
				if(_actionType == value) { return; }
				_actionType = value;
				OnPropertyChanged(nameof(ActionType));
				
			}
        }

		/// <summary>
		/// Copies the edited properties back into the stored step's Value fields, then sends the
		/// whole parameter by ParameterId. It throws a NullReferenceException if SetParameter never
		/// ran.
		/// </summary>
		public void SendToController()
		{
			_currentSequence.StepEnable.Value = StepEnable;
			_currentSequence.Delay.Value = StepDelay;
			_currentSequence.Level.Value = Level;
			_currentSequence.Tc.Value = Tc;

			_currentSequence.Option.Value = Option;
			_currentSequence.Enable.Value = Enable;
			_currentSequence.ActionType.Value = ActionType;

			// inviare la table al controllore
			OptionManager.Instance.SendParameterDataToController(ParameterId);
		}
		
		#region ILiveDataVM implementation
		/// <summary>
		/// A null event still triggers one refresh with no parameter list. Otherwise each
		/// LiveDataOptionUpdatedParameters entry triggers its own refresh, and other kinds of live
		/// data are ignored.
		/// </summary>
		protected override void OnNotifyLiveData(LiveDataOptionBaseEvent liveDataEvent)
		{
			if (liveDataEvent == null)
			{
				OnLiveDataUpdated(null);
				return;
			}
			foreach (ILiveDataOptionBase d in liveDataEvent.LiveDataOptionBases)
			{
				if (d is LiveDataOptionUpdatedParameters)
				{
					LiveDataOptionUpdatedParameters dataOptionUpdatedParameters = d as LiveDataOptionUpdatedParameters;
					OnLiveDataUpdated(dataOptionUpdatedParameters);
        }
      }			
		}

		/// <summary>
		/// Does nothing until the function model is resolved. When FunctionOptionsHelper reports
		/// the step among the updated parameters, it copies the step's CurrentValue fields into the
		/// properties and leaves the limits and ParameterId unchanged.
		/// </summary>
		private void OnLiveDataUpdated(LiveDataOptionUpdatedParameters evt)
		{
			if (_modelFx == null) { return; }
	
			// refresh e la UI
			var updatedParameters = evt?.UpdatedParametersId.ToList();
			// A null event gives a null list here, and IsInvolved decides what that means.
			if (FunctionOptionsHelper.IsInvolved(_currentSequence, updatedParameters))
			{
				StepEnable = _currentSequence.StepEnable.CurrentValue;
				StepDelay = _currentSequence.Delay.CurrentValue;
				Level = _currentSequence.Level.CurrentValue;
				Tc = _currentSequence.Tc.CurrentValue;

				Option = _currentSequence.Option.CurrentValue;
				Enable = _currentSequence.Enable.CurrentValue;
			}
		}
		#endregion

		
	}
}
