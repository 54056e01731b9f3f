/*
 * Holds the editable DALI level limits, Tc limits, adjustment rate and adjustment time of a
 * smart-light function, with display labels for each. The constructor builds the rate and time
 * option lists and reads every label from fun.ModuleInfo, but leaves all six numeric values at 0.
 * LoadFromGroup or LoadFromSignal is then expected to fill them. Save copies the six numbers back
 * into the same ModuleInfo parameters.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.DaliT8
{
	public class ModuleDataDaliT8ViewModel : BaseViewModel
	{
		#region Properties
		private int _daliMin;
		public int DaliMin
		{
			get => _daliMin;
			set => SetField(ref _daliMin, value);
		}


		private string _daliMinTxt;
		public string DaliMinTxt
		{
			get => _daliMinTxt;
			set => SetField(ref _daliMinTxt, value);
		}

		private int _daliMax;
		public int DaliMax
		{
			get => _daliMax;
			set => SetField(ref _daliMax, value);
		}

		private string _daliMaxTxt;
		public string DaliMaxTxt
		{
			get => _daliMaxTxt;
			set => SetField(ref _daliMaxTxt, value);
		}


		private int _tcMin;
		public int TcMin
		{
			get => _tcMin;
			set => SetField(ref _tcMin, value);
		}

		private string _tcMinTxt;
		public string TcMinTxt
		{
			get => _tcMinTxt;
			set => SetField(ref _tcMinTxt, value);
		}


		private int _tcMax;
		public int TcMax
		{
			get => _tcMax;
			set => SetField(ref _tcMax, value);
		}

		private string _tcMaxTxt;
		public string TcMaxTxt
		{
			get => _tcMaxTxt;
			set => SetField(ref _tcMaxTxt, value);
		}

		private int _adjRate;
		public int AdjRate
		{
			get => _adjRate;
			set => SetField(ref _adjRate, value);
		}

		private string _adjRateTxt;
		public string AdjRateTxt
		{
			get => _adjRateTxt;
			set => SetField(ref _adjRateTxt, value);
		}

		/// <summary>
		/// Keys 0 to 7 are the stored rate codes and map to 1 to 8 DALI points, so code k means k+1
		/// points; AdjRate 3 shows as "4 dali points".
		/// </summary>
		private IDictionary<int, string> _adjRateList;
		public IDictionary<int, string> AdjRateList
		{
			get => _adjRateList;
			set => SetField(ref _adjRateList, value);
		}


		private int _adjTime;
		public int AdjTime
		{
			get => _adjTime;
			set => SetField(ref _adjTime, value);
		}

		private string _adjTimeTxt;
		public string AdjTimeTxt
		{
			get => _adjTimeTxt;
			set => SetField(ref _adjTimeTxt, value);
		}

		/// <summary>
		/// Keys 0 to 7 map to 10 to 80 msec in 10 ms steps, so code k means (k+1)*10 ms; AdjTime 4
		/// shows as "50 msec".
		/// </summary>
		private IDictionary<int, string> _adjTimeList;
		public IDictionary<int, string> AdjTimeList
		{
			get => _adjTimeList;
			set => SetField(ref _adjTimeList, value);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// fun is dereferenced without a null check here, unlike in Save, so a null function throws
		/// during construction.
		/// </summary>
		public ModuleDataDaliT8ViewModel(FnSmartLight fun)
		{
			AdjRateList = new Dictionary<int, string>();
			AdjTimeList = new Dictionary<int, string>();

			AdjRateList.Add(0, "1 dali point");
			AdjRateList.Add(1, "2 dali points");
			AdjRateList.Add(2, "3 dali points");
			AdjRateList.Add(3, "4 dali points");
			AdjRateList.Add(4, "5 dali points");
			AdjRateList.Add(5, "6 dali points");
			AdjRateList.Add(6, "7 dali points");
			AdjRateList.Add(7, "8 dali points");
			AdjTimeList.Add(0, "10 msec");
			AdjTimeList.Add(1, "20 msec");
			AdjTimeList.Add(2, "30 msec");
			AdjTimeList.Add(3, "40 msec");
			AdjTimeList.Add(4, "50 msec");
			AdjTimeList.Add(5, "60 msec");
			AdjTimeList.Add(6, "70 msec");
			AdjTimeList.Add(7, "80 msec");

			// Only label text comes from the function here; the numeric properties keep their
			// default 0 until a Load method runs.
			DaliMinTxt = fun.ModuleInfo.DaliMin.GetLabelWithUnit();
			DaliMaxTxt = fun.ModuleInfo.DaliMax.GetLabelWithUnit();
			TcMinTxt = fun.ModuleInfo.TcMin.GetLabelWithUnit();
			TcMaxTxt = fun.ModuleInfo.TcMax.GetLabelWithUnit();
			AdjRateTxt = fun.ModuleInfo.AdjRate.GetLabelWithUnit();
			AdjTimeTxt = fun.ModuleInfo.AdjTime.GetLabelWithUnit();
		}
		#endregion

		#region Methods

		/// <summary>
		/// A null function is ignored. Otherwise all six numeric properties overwrite the matching
		/// ModuleInfo values, whatever their current state.
		/// </summary>
		public void Save(FnSmartLight fun)
		{
			if (fun == null)
				return;

			fun.ModuleInfo.DaliMin.Value = DaliMin;
			fun.ModuleInfo.DaliMax.Value = DaliMax;
			fun.ModuleInfo.TcMin.Value = TcMin;
			fun.ModuleInfo.TcMax.Value = TcMax;
			fun.ModuleInfo.AdjTime.Value = AdjTime;
			fun.ModuleInfo.AdjRate.Value = AdjRate;
		}

		/// <summary>
		/// The level and Tc limits come from the group, whose LevelMin and LevelMax become DaliMin
		/// and DaliMax. The group holds no rate or time, so those two are read from the function.
		/// When fb is not an FnSmartLight, AdjTime and AdjRate keep their previous values. A null
		/// group changes nothing.
		/// </summary>
		public void LoadFromGroup(DaliT8Group pg, FnBase fb)
		{
			if (pg == null)
				return;

			DaliMin = pg.LevelMin.Value;
			DaliMax = pg.LevelMax.Value;
			TcMin = pg.TcMin.Value;
			TcMax = pg.TcMax.Value;

			if (fb is not FnSmartLight fun)
				return;

			AdjTime = fun.ModuleInfo.AdjTime.Value;
			AdjRate = fun.ModuleInfo.AdjRate.Value;
		}

		/// <summary>
		/// Same flow as LoadFromGroup, but the limits come from the signal's DaliT8 record fields
		/// Min, Max, TcMin and TcMax. Rate and time are again read from the function only when fb
		/// is an FnSmartLight.
		/// </summary>
		public void LoadFromSignal(DaliT8Signal ps, FnBase fb)
		{
			if (ps == null)
				return;

			DaliMin = ps.DaliT8.Record.Min;
			DaliMax = ps.DaliT8.Record.Max;

			TcMin = ps.DaliT8.Record.TcMin;
			TcMax = ps.DaliT8.Record.TcMax;

			if (fb is not FnSmartLight fun)
				return;

			AdjTime = fun.ModuleInfo.AdjTime.Value;
			AdjRate = fun.ModuleInfo.AdjRate.Value;
		}
		#endregion
	}
}
