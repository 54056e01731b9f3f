/*
 * Edits the settings of a digital alarm link: an inverted flag, a pulse flag, on and off delays, a
 * pulse count and a pulse window. The view model fills these values from the link it wraps
 * (OnReload), from the function's default digital alarm link (OnDefault) or from another view
 * model of the same type (OnCopyFrom). It writes them back to the link only in OnSave. Each
 * property setter raises change notification only when the value actually changes. The pulse flag
 * decides which of two field groups is shown, through a pair of Visibility properties that
 * UpdateVisibility sets to opposite values.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.Localization;
using EditorDigital = FENTATIA.Localization.Keys.Function.Common.EditorDigital;

namespace FENTATIA.UI.PanelEditors.Link.AlarmDigital
{

    public partial class AlarmDigitalUc : UserControl
    {
        public AlarmDigitalUc()
        {
            InitializeComponent();
        }
    }

	public class AlarmDigitalViewModel : LinkPanelBaseViewModel
	{
		#region Public

		public AlarmDigitalViewModel(BaseLink link, FnBase fun) : base(link, fun)
		{
			// set range
			DelayMax = 99;
			DelayMin = 0;

			PulseNumberMax = 10;
			PulseNumberMin = 1;

			PulseWindowMax = 10;
			PulseWindowMin = 1;

			// Load data
			Reload();
		}

        #region From base class

        protected override void OnReload()
		{
			// If the wrapped link is not a LinkAlarmDigital, nothing is loaded and every field
			// keeps its current value.
			LinkAlarmDigital link = _LinkBase as LinkAlarmDigital;
			if (link == null) return;

			Inverted = link.Inverted;
			Pulse = link.Pulse;

			DelayOn = link.DelayOn;
			DelayOff = link.DelayOff;
			PulseNumber = link.PulseNumber;
			PulseWindow = link.PulseWindow;

			// This call is needed because the Pulse setter refreshes visibility only on a change;
			// loading Pulse false into a fresh model leaves _pulse unchanged, so without it both
			// groups would stay Collapsed.
			UpdateVisibility();
		}

		protected override void OnDefault()
		{
			// A null _fun, or a default that is not a LinkAlarmDigital, leaves every field as it
			// was.
			LinkAlarmDigital link = _fun?.GeDefaultLinkAlarmDigital() as LinkAlarmDigital;
			if (link == null) return;

			Inverted = link.Inverted;
			Pulse = link.Pulse;

			DelayOn = link.DelayOn;
			DelayOff = link.DelayOff;
			PulseNumber = link.PulseNumber;
			PulseWindow = link.PulseWindow;

			UpdateVisibility();
		}

		protected override void OnRefresh()
		{
			UpdateVisibility();
		}
		protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
		{
			// Copies only from another AlarmDigitalViewModel, and the range bounds are not copied.
			AlarmDigitalViewModel model = vb as AlarmDigitalViewModel;
			if (model == null) return;

			Inverted = model.Inverted;
			Pulse = model.Pulse;

			DelayOn = model.DelayOn;
			DelayOff = model.DelayOff;
			PulseNumber = model.PulseNumber;
			PulseWindow = model.PulseWindow;

			UpdateVisibility();
		}

		protected override void OnSave()
		{
			// Only this method writes to the link; the range bounds and visibility values stay in
			// the view model.
			LinkAlarmDigital link = _LinkBase as LinkAlarmDigital;
			if (link == null) return;

			link.Inverted = Inverted;
			link.Pulse = Pulse;

			link.DelayOn = DelayOn;
			link.DelayOff = DelayOff;
			link.PulseNumber = PulseNumber;
			link.PulseWindow = PulseWindow;
		}

        #endregion

        #region Property

        private bool _Inverted;
		public bool Inverted
		{
			get { return _Inverted; }
			set
			{
				// The equality guard keeps redundant PropertyChanged events from firing, and each
				// setter below follows the same pattern.
				if (_Inverted == value) return;

				_Inverted = value;
				OnPropertyChanged(nameof(Inverted));
			}
		}

		private bool _pulse;
        public bool Pulse
		{
			get { return _pulse; }
			set
			{
				if (_pulse != value)
				{
					_pulse = value;
					OnPropertyChanged(nameof(Pulse));
					// Switching Pulse immediately swaps which field group is visible.
					UpdateVisibility();
				}
			}
		}

		private int _DelayOn;
		public int DelayOn
		{
			get { return _DelayOn; }
			set
			{
				if (_DelayOn == value) return;

				_DelayOn = value;
				OnPropertyChanged(nameof(DelayOn));
			}
		}

		private int _DelayOff;
		public int DelayOff
		{
			get { return _DelayOff; }
			set
			{
				if (_DelayOff == value) return;

				_DelayOff = value;
				OnPropertyChanged(nameof(DelayOff));
			}
		}

		private int _PulseNumber;
		public int PulseNumber
		{
			get { return _PulseNumber; }
			set
			{
				if (_PulseNumber == value) return;

				_PulseNumber = value;
				OnPropertyChanged(nameof(PulseNumber));
			}
		}

		private int _PulseWindow;
		public int PulseWindow
		{
			get { return _PulseWindow; }
			set
			{
				if (_PulseWindow == value) return;

				_PulseWindow = value;
				OnPropertyChanged(nameof(PulseWindow));
			}
		}

		private int _DelayMax;
		public int DelayMax
		{
			get { return _DelayMax; }
			set
			{
				if (_DelayMax == value) return;

				_DelayMax = value;
				OnPropertyChanged(nameof(DelayMax));
			}
		}

		private int _DelayMin;
		public int DelayMin
		{
			get { return _DelayMin; }
			set
			{
				if (_DelayMin == value) return;

				_DelayMin = value;
				OnPropertyChanged(nameof(DelayMin));
			}
		}

		private int _PulseNumberMax;
		public int PulseNumberMax
		{
			get { return _PulseNumberMax; }
			set
			{
				if (_PulseNumberMax == value) return;

				_PulseNumberMax = value;
				OnPropertyChanged(nameof(PulseNumberMax));
			}
		}
		
		private int _PulseNumberMin;
		public int PulseNumberMin
		{
			get { return _PulseNumberMin; }
			set
			{
				if (_PulseNumberMin == value) return;

				_PulseNumberMin = value;
				OnPropertyChanged(nameof(PulseNumberMin));
			}
		}

		private int _PulseWindowMax;
		public int PulseWindowMax
		{
			get { return _PulseWindowMax; }
			set
			{
				if (_PulseWindowMax == value) return;

				_PulseWindowMax = value;
				OnPropertyChanged(nameof(PulseWindowMax));
			}
		}

		private int _PulseWindowMin;
		public int PulseWindowMin
		{
			get { return _PulseWindowMin; }
			set
			{
				if (_PulseWindowMin == value) return;

				_PulseWindowMin = value;
				OnPropertyChanged(nameof(PulseWindowMin));
			}
		}

        #endregion

        #region Visibility property

        /// <summary>
        /// Starts Collapsed, as does PulseVisibility, until UpdateVisibility first runs.
        /// </summary>
        private Visibility _digitalVisibility = Visibility.Collapsed;
		public Visibility DigitalVisibility
		{
			get { return _digitalVisibility; }
			set
			{
				if (_digitalVisibility == value) return;
				_digitalVisibility = value;
				OnPropertyChanged(nameof(DigitalVisibility));
			}
		}

		private Visibility _pulseVisibility = Visibility.Collapsed;
		public Visibility PulseVisibility
		{
			get { return _pulseVisibility; }
			set
			{
				if (_pulseVisibility == value) return;
				_pulseVisibility = value;
				OnPropertyChanged(nameof(PulseVisibility));
			}
		}

		private void UpdateVisibility()
		{
			// For example, Pulse true gives DigitalVisibility Collapsed and PulseVisibility
			// Visible, and Pulse false gives the reverse.
			DigitalVisibility = Pulse ? Visibility.Collapsed : Visibility.Visible;
			PulseVisibility = Pulse ? Visibility.Visible : Visibility.Collapsed;
		}

        #endregion

        #region Localize

        /// <summary>
        /// Each text is localized again on every read rather than cached.
        /// </summary>
        public string TextPulse => EditorDigital.EnablePulse.Localize();
		public string TextDelayOn => EditorDigital.DelayOn.Localize();
		public string TextDelayOff => EditorDigital.DelayOff.Localize();
		public string TextPulseNumber => EditorDigital.PulseNumber.Localize();
		public string TextPulseWindow => EditorDigital.WindowTime.Localize();

        #endregion

        #endregion
    }
}
