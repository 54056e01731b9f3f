/*
 * Backs a status panel for a module whose status property is a StatusDali2Gear, and exposes its
 * Flags, Level and Tc readings as strings. The constructor fills the *Txt label properties once
 * from that status object. OnUpdateLive re-reads the same object and refreshes the value
 * properties. Every setter compares by ordinal equality and skips unchanged values, so change
 * notification fires only on a real difference.
 */
namespace FENTATIA.UI.PanelEditors.Global.Module.Status.StatusDali2Gear
{
	#region using directives

	using System;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.UI;
	using FENTATIA.Assets;
	using FENTATIA.Model.Core.Modules;
using FENTATIA.ObjectModel.OptionModels.Modules.Status.Dali2.Gear;

	#endregion using directives

	public class PanelStatusDali2GearViewModel : StatusBaseViewModel
	{
		#region members

		private string _Flags;
		private string _Level;
		private string _Tc;

		private string _FlagsTxt;
		private string _LevelTxt;
		private string _TcTxt;

		#endregion members

		#region construction

		public PanelStatusDali2GearViewModel(IModule iMod)
		{
			if (iMod == null)
			{
				return;
			}

			this.Module = iMod;

			// When the module's status is not a StatusDali2Gear, the constructor returns here and
			// all six labels stay null.
			var modProp = this.Module.GetStatusProperty() as StatusDali2Gear;
			if (modProp == null)
			{
				return;
			}

			// Flags takes its label from its localization key alone, while Level and Tc go through
			// GetLabelWithUnit instead.
			this.FlagsTxt = modProp.Flags.LocalizationKey.Localize(null);
			this.LevelTxt = modProp.Level.GetLabelWithUnit();
			this.TcTxt = modProp.Tc.GetLabelWithUnit();
		}

		#endregion construction

		#region StatusBaseViewModel methods

		protected override void OnUpdateLive()
		{
			var modStatus = this.Module.GetStatusProperty() as StatusDali2Gear;
			if (modStatus == null)
			{
				return;
			}

			// Flags shows the raw CurrentValue via ToString, while Level and Tc use
			// GetFormattedValue.
			this.Flags = modStatus.Flags.CurrentValue.ToString();
			this.Level = modStatus.Level.GetFormattedValue();
			this.Tc = modStatus.Tc.GetFormattedValue();
		}

		#endregion StatusBaseViewModel methods

		#region properties

		public string Flags
		{
			get { return _Flags; }
			set
			{
				// Because the comparison is ordinal, setting the same text again, or null over
				// null, raises no notification.
				if (string.Equals(_Flags, value, StringComparison.Ordinal))
				{
					return;
				}

				_Flags = value;
				OnPropertyChanged();
			}
		}

		public string Level
		{
			get { return _Level; }
			set
			{
				if (string.Equals(_Level, value, StringComparison.Ordinal))
				{
					return;
				}

				_Level = value;
				OnPropertyChanged();
			}
		}

		public string Tc
		{
			get { return _Tc; }
			set
			{
				if (string.Equals(_Tc, value, StringComparison.Ordinal))
				{
					return;
				}

				_Tc = value;
				OnPropertyChanged();
			}
		}

		public string FlagsTxt
		{
			get { return _FlagsTxt; }
			set
			{
				if (string.Equals(_FlagsTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_FlagsTxt = value;
				OnPropertyChanged();
			}
		}

		public string LevelTxt
		{
			get { return _LevelTxt; }
			set
			{
				if (string.Equals(_LevelTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_LevelTxt = value;
				OnPropertyChanged();
			}
		}

		public string TcTxt
		{
			get { return _TcTxt; }
			set
			{
				if (string.Equals(_TcTxt, value, StringComparison.Ordinal))
				{
					return;
				}

				_TcTxt = value;
				OnPropertyChanged();
			}
		}

		#endregion properties
	}
}
