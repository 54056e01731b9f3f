/*
 * Presents the dimmer settings of a smart-light module: the load type and fail state as coded
 * choices with localized option lists, the hardware protection flag, and the level, ramp and soft
 * start/stop values. Each of those last values is wrapped in a MinMaxViewModel built from its
 * ModuleInfo parameter. The constructor reads every value and label from fun.ModuleInfo, and Save
 * writes them back to the same parameters.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Components;
using LoadTypeKeys = FENTATIA.Localization.Keys.Function.SmartLight.Module.Dimmer.LoadType;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Smart
{
	public class ModuleDataSmartViewModel : BaseViewModel
	{
		#region Properties


		/// <summary>
		/// Level, ramp and soft values are edited through MinMaxViewModel wrappers; Save reads each
		/// wrapper's Val rather than a plain int property.
		/// </summary>
		private MinMaxViewModel _levelMin;
		public MinMaxViewModel LevelMin
		{
			get => _levelMin;
			set => SetField(ref _levelMin, value);
		}

		private MinMaxViewModel _levelMax;
		public MinMaxViewModel LevelMax
		{
			get => _levelMax;
			set => SetField(ref _levelMax, value);
		}

		/// <summary>
		/// Key 0 is the Rlc load type and keys 1 to 5 are the Led1 to Led5 types; LoadType stores
		/// one of these keys.
		/// </summary>
		private Dictionary<int, string> _loadTypeList;
		public Dictionary<int, string> LoadTypeList
		{
			get => _loadTypeList;
			set => SetField(ref _loadTypeList, value);
		}


		private int _loadType;
		public int LoadType
		{
			get => _loadType;
			set => SetField(ref _loadType, value);
		}

		private string _loadTypeTxt;
		public string LoadTypeTxt
		{
			get => _loadTypeTxt;
			set => SetField(ref _loadTypeTxt, value);
		}

		/// <summary>
		/// Key 0 means always off, 1 always on and 2 maintain status; FailState stores one of these
		/// keys.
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

		private bool _protectionHw;
		public bool ProtectionHw
		{
			get => _protectionHw;
			set => SetField(ref _protectionHw, value);
		}

		private string _protectionHwTxt;
		public string ProtectionHwTxt
		{
			get => _protectionHwTxt;
			set => SetField(ref _protectionHwTxt, value);
		}

		#endregion

		#region Constructors
		/// <summary>
		/// Unlike Save, this constructor does not check fun for null, so a null function throws
		/// here.
		/// </summary>
		public ModuleDataSmartViewModel(FnSmartLight fun)
		{
			LoadTypeList = new Dictionary<int, string>();
			LoadTypeList.Add(0, (string)LoadTypeKeys.Rlc);
			LoadTypeList.Add(1, (string)LoadTypeKeys.Led1);
			LoadTypeList.Add(2, (string)LoadTypeKeys.Led2);
			LoadTypeList.Add(3, (string)LoadTypeKeys.Led3);
			LoadTypeList.Add(4, (string)LoadTypeKeys.Led4);
			LoadTypeList.Add(5, (string)LoadTypeKeys.Led5);

			FailStateList = new Dictionary<int, string>();
			FailStateList.Add(0, (string)PanelComboBox.AlwaysOff);
			FailStateList.Add(1, (string)PanelComboBox.AlwaysOn);
			FailStateList.Add(2, (string)PanelComboBox.MantainStatus);

			LevelMin = new MinMaxViewModel(fun.ModuleInfo.LevelMin);
			LevelMax = new MinMaxViewModel(fun.ModuleInfo.LevelMax);

			// Labels come from each parameter's LocalizationKey via Localize, not from
			// GetLabelWithUnit.
			LoadTypeTxt = fun.ModuleInfo.LoadType.LocalizationKey.Localize();
			FailStateTxt = fun.ModuleInfo.FailState.LocalizationKey.Localize();

			RampTime = new MinMaxViewModel(fun.ModuleInfo.RampTime);
			SoftStart = new MinMaxViewModel(fun.ModuleInfo.SoftStart);
			SoftStop = new MinMaxViewModel(fun.ModuleInfo.SoftStop);

			ProtectionHwTxt = fun.ModuleInfo.ProtectionHw.LocalizationKey.Localize();

			// The coded choices and the protection flag are copied from ModuleInfo; the wrapped
			// values were already seeded when their MinMaxViewModels were built.
			LoadType = fun.ModuleInfo.LoadType.Value;
			FailState = fun.ModuleInfo.FailState.Value;
			ProtectionHw = fun.ModuleInfo.ProtectionHw.Value;
		}
		#endregion

		#region Methods
		/// <summary>
		/// A null function is ignored. Otherwise the two coded choices and the protection flag are
		/// written directly, and the five wrapped values are written from their Val.
		/// </summary>
		public void Save(FnSmartLight fun)
		{
			if (fun == null)
				return;

			fun.ModuleInfo.LoadType.Value = LoadType;
			fun.ModuleInfo.FailState.Value = FailState;

			fun.ModuleInfo.LevelMin.Value = LevelMin.Val;
			fun.ModuleInfo.LevelMax.Value = LevelMax.Val;
			fun.ModuleInfo.RampTime.Value = RampTime.Val;
			fun.ModuleInfo.SoftStart.Value = SoftStart.Val;
			fun.ModuleInfo.SoftStop.Value = SoftStop.Val;
			fun.ModuleInfo.ProtectionHw.Value = ProtectionHw;
		}
		#endregion
	}
}
