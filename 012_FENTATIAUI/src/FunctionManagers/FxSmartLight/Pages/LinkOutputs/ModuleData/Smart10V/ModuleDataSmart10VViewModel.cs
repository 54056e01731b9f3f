/*
 * Presents the fail state, ramp time and soft start/stop settings of a smart-light module. It is a
 * reduced form of the Smart dimmer settings, with no load type, level limits or protection flag.
 * The constructor reads the values and the fail-state label from fun.ModuleInfo, and Save writes
 * the same four values back.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Components;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Smart10V
{
	public class ModuleDataSmart10VViewModel : BaseViewModel
	{
		#region Properties

		/// <summary>
		/// Key 0 means always off, 1 always on and 2 maintain status; FailState holds the selected
		/// key.
		/// </summary>
		private Dictionary<int, string> _failStateList;

		public Dictionary<int, string> FailStateList
		{
			get => _failStateList;
			set => SetField(ref _failStateList, value);
		}

		private int _failState;

		public int FailState
		{
			get => _failState;
			set => SetField(ref _failState, value);
		}

		private string _failStateTxt;

		public string FailStateTxt
		{
			get => _failStateTxt;
			set => SetField(ref _failStateTxt, value);
		}

		private MinMaxViewModel _rampTime;

		public MinMaxViewModel RampTime
		{
			get => _rampTime;
			set => SetField(ref _rampTime, value);
		}

		private MinMaxViewModel _softStart;

		public MinMaxViewModel SoftStart
		{
			get => _softStart;
			set => SetField(ref _softStart, value);
		}

		private MinMaxViewModel _softStop;

		public MinMaxViewModel SoftStop
		{
			get => _softStop;
			set => SetField(ref _softStop, value);
		}

		#endregion

		#region Constructors
		public ModuleDataSmart10VViewModel(FnSmartLight fun)
		{
			FailStateList = new Dictionary<int, string>();
			FailStateList.Add(0, (string)PanelComboBox.AlwaysOff);
			FailStateList.Add(1, (string)PanelComboBox.AlwaysOn);
			FailStateList.Add(2, (string)PanelComboBox.MantainStatus);

			// The label here uses GetLabelWithUnit, whereas the Smart view model localizes the key
			// instead.
			FailStateTxt = fun.ModuleInfo.FailState.GetLabelWithUnit();

			RampTime = new MinMaxViewModel(fun.ModuleInfo.RampTime);
			SoftStart = new MinMaxViewModel(fun.ModuleInfo.SoftStart);
			SoftStop = new MinMaxViewModel(fun.ModuleInfo.SoftStop);

			FailState = fun.ModuleInfo.FailState.Value;
		}
		#endregion

		#region Methods
		/// <summary>
		/// A null function is ignored. Otherwise FailState is written directly, and ramp, soft
		/// start and soft stop are written from their wrappers' Val.
		/// </summary>
		public void Save(FnSmartLight fun)
		{
			if (fun == null)
				return;

			fun.ModuleInfo.FailState.Value = FailState;

			fun.ModuleInfo.RampTime.Value = RampTime.Val;
			fun.ModuleInfo.SoftStart.Value = SoftStart.Val;
			fun.ModuleInfo.SoftStop.Value = SoftStop.Val;
		}
		#endregion
	}
}
