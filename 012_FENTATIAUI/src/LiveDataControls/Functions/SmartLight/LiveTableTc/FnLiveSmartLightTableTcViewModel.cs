/*
 * Backs a window for editing one entry of a smart light Tc table live. SetParameter copies the
 * entry's enable flag, time and Tc into bindable properties, and SendToController writes the edits
 * back into that SmartLightTableTc and asks OptionManager to send the parameter to the controller.
 * GetModel resolves the function id to a FnSmartLight and takes the allowed Tc range from it. Live
 * data events refresh the three values from current values when an update touches this entry.
 * SetParameter must run before SendToController.
 */
using System;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.Commands;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveTableTc
{
	public class FnLiveSmartLightTableTcViewModel: LiveDataViewModelBase
	{
		/// <summary>
		/// The resolved smart light function, or null until GetModel finds one. Live refreshes are
		/// skipped while it is null.
		/// </summary>
		private FnSmartLight _modelFx;
		private CloseCommand _close;
		private CloseAndSendCommand _closeAndSend;
				
		public FnLiveSmartLightTableTcViewModel()
		{
			// The live command panel starts hidden, and nothing in this class shows it again.
			LiveCommanadPanelVisibility = System.Windows.Visibility.Collapsed;

			Close = new CloseCommand(this);
			CloseAndSend = new CloseAndSendCommand(this);

			// valori di DEFAULT, li aggiorno quando ricevo la info della funzione. 
			DayTimeMin = 0;	// valore fisso
			// GetModel leaves DayTimeMin and DayTimeMax as set here and replaces only TcMin and
			// TcMax.
			DayTimeMax = 86399; // valore fisso
			TcMin = 1; // valore di default ma meglio prenderlo dalla funzione
			TcMax = 65534; // vedi sopra
		}

		#region Close
		public CloseCommand Close
		{
			get { return _close; }
			set
			{
				// Setters in this class return early on an unchanged value, so PropertyChanged
				// fires only on a real change.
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
		/// Returns the bound function's UId, or 0 when no smart light function has been resolved.
		/// </summary>
		public int GetFxModelId()
		{
			return _modelFx?.RawFunction.UId ?? 0;
		}

		protected override void GetModel(int id)
		{
			// If the looked-up item does not convert to a FnSmartLight, _modelFx stays null and
			// TcMin and TcMax keep their defaults.
			_modelFx = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(Model.Installation.Installation.GetInstance()[id] as IFunction) as FnSmartLight;
			if (_modelFx == null) { return; }

			TcMin = _modelFx.SmartLightInfo.TcMin.Value;
			TcMax = _modelFx.SmartLightInfo.TcMax.Value;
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


		SmartLightTableTc _currenttableTc;
		/// <summary>
		/// Keeps a reference to the entry for sending and refreshing. It copies the stored Value
		/// fields, and the entry's Time maps to DayTime.
		/// </summary>
		public void SetParameter(SmartLightTableTc tableTc)
		{
			_currenttableTc = tableTc;

			// ParameterId is the id that SendToController passes to OptionManager.
			ParameterId = _currenttableTc.ParameterId.Value;

			Enable = _currenttableTc.Enable.Value;
			DayTime = _currenttableTc.Time.Value;
			Tc = _currenttableTc.Tc.Value;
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

		bool _enable;
		public bool Enable
		{
			get { return _enable; }
			set
			{
				if (_enable == value) { return; }
				_enable = value;
				OnPropertyChanged(nameof(Enable));
			}
		}

		int _dayTime;
		public int DayTime
		{
			get { return _dayTime; }
			set
			{
				if (_dayTime == value) { return; }
				_dayTime = value;
				OnPropertyChanged(nameof(DayTime));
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

		int _dayTimeMin;
		public int DayTimeMin 
		{
			get { return _dayTimeMin; }
			set
			{
				if (_dayTimeMin == value) { return; }
				_dayTimeMin = value;
				OnPropertyChanged(nameof(DayTimeMin));
			}
		}

		int _dayTimeMax;
		public int DayTimeMax
		{
			get { return _dayTimeMax; }
			set
			{
				if (_dayTimeMax == value) { return; }
				_dayTimeMax = value;
				OnPropertyChanged(nameof(DayTimeMax));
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



		/// <summary>
		/// Writes Enable, DayTime and Tc back into the stored entry's Value fields, then sends the
		/// parameter by ParameterId. It throws a NullReferenceException if SetParameter never ran.
		/// </summary>
		public void SendToController()
		{
			_currenttableTc.Enable.Value = Enable;
			_currenttableTc.Time.Value = DayTime;
			_currenttableTc.Tc.Value = Tc;

			// inviare la table al controllore
			OptionManager.Instance.SendParameterDataToController(ParameterId);
		}
		
		#region ILiveDataVM implementation
		/// <summary>
		/// A null event still triggers one refresh with no list. Otherwise each
		/// LiveDataOptionUpdatedParameters entry triggers its own refresh, and other live data is
		/// ignored.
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
		/// Does nothing until the function model is resolved. When the entry is among the updated
		/// parameters, it copies the CurrentValue fields into Enable, DayTime and Tc.
		/// </summary>
		private void OnLiveDataUpdated(LiveDataOptionUpdatedParameters evt)
		{
			if (_modelFx == null) { return; }
	
			// refresh e la UI
			var updatedParameters = evt?.UpdatedParametersId.ToList();
			// A null event gives a null list here, and IsInvolved decides what that means.
			if (FunctionOptionsHelper.IsInvolved(_currenttableTc, updatedParameters))
			{
				Enable = _currenttableTc.Enable.CurrentValue;
				DayTime = _currenttableTc.Time.CurrentValue;
				Tc = _currenttableTc.Tc.CurrentValue;
			}
		}
		#endregion

		
	}
}
