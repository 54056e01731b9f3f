/*
 * Shows which kinds of use apply to a module or signal element. The view model reads the element's
 * used-status flags and turns each one into a 0/1 indicator paired with a fixed label. The
 * constructor stores the element, sets visibility and labels, then calls Reload. Reload can be
 * called again later to refresh the indicators from the same element. Every property setter skips
 * OnPropertyChanged when the new value equals the stored one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.UI.Controls;
using static FENTATIA.Common.Used;

namespace FENTATIA.UI.MainPanel.Components.UsedStatus
{
    /// <summary>
    /// UsedStatusUc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UsedStatusUc : UserControl
    {
        public UsedStatusUc()
        {
            // Only loads the layout defined in XAML; no view model is created here.
            InitializeComponent();
        }
    }


    public class UsedStatusViewModel : BaseViewModel
    {
        /// <summary>
        /// iEle may be null: the control then gets Hidden, because null matches neither interface,
        /// and Reload leaves every indicator at 0.
        /// </summary>
        public UsedStatusViewModel(IElement iEle)
        {
            this._iEle = iEle;
            // Hidden rather than Collapsed keeps the control's layout space when the element is
            // neither a module nor a signal.
            UsedStatusVisibility = (iEle is IModule || iEle is ISignal) ? Visibility.Visible : Visibility.Hidden;

            // Label order follows the flag order checked in Reload: R0Txt pairs with R0 (Linked),
            // and so on through R5Txt with R5 (Default).
            R0Txt = "Linked";
            R1Txt = "Logged (hystory mode)";
            R2Txt = "Logged (event mode)";
            R3Txt = "Modbus register";
            R4Txt = "BACnet object";
            R5Txt = "Default";

            // Runs last so that _iEle is already assigned when the flags are read.
            this.Reload();
        }

        /// <summary>
        /// Element whose used status is read; it is assigned only in the constructor, so every
        /// Reload reads the same element.
        /// </summary>
        private IElement _iEle;


        // 변수 설정
        private Visibility _UsedStatusVisibility;
        public Visibility UsedStatusVisibility
        {
            get
            {
                return _UsedStatusVisibility;
            }
            set
            {
                // Equal values return early, so setting the same visibility again raises no
                // property change.
                if (_UsedStatusVisibility == value)
                    return;

                _UsedStatusVisibility = value;
                OnPropertyChanged("UsedStatusVisibility");
            }
        }



        /// <summary>
        /// Recomputes all six indicators from the element's current flags. Each setter reports a
        /// change only when its 0/1 value differs from the previous one.
        /// </summary>
        public void Reload()
        {
            // With no element there is nothing to read, and the indicators keep their current
            // values, which are 0 from construction.
            if (_iEle is null)
                return;



            UsedEnum used = _iEle.GetUsedStatus();

            // Each indicator is 1 when its flag is set and 0 otherwise, so several can be 1 at
            // once; a value with Linked and LogEvent set gives R0 = 1, R2 = 1 and the rest 0.
            R0 = used.HasFlag(UsedEnum.Linked) ? 1 : 0;
            R1 = used.HasFlag(UsedEnum.LogHystory) ? 1 : 0;
            R2 = used.HasFlag(UsedEnum.LogEvent) ? 1 : 0;
            R3 = used.HasFlag(UsedEnum.Modbus) ? 1 : 0;
            R4 = used.HasFlag(UsedEnum.Bacnet) ? 1 : 0;
            R5 = used.HasFlag(UsedEnum.Default) ? 1 : 0;
        }

        /// <summary>
        /// R0 to R5 hold only 0 or 1 when written by Reload, though the public setters accept any
        /// int.
        /// </summary>
        private int _R0;
        public int R0
        {
            get
            {
                return _R0;
            }
            set
            {
                if (_R0 == value)
                    return;
                _R0 = value;
                OnPropertyChanged("R0");
            }
        }

        private int _R1;
        public int R1
        {
            get
            {
                return _R1;
            }
            set
            {
                if (_R1 == value)
                    return;
                _R1 = value;
                OnPropertyChanged("R1");
            }
        }

        private int _R2;
        public int R2
        {
            get
            {
                return _R2;
            }
            set
            {
                if (_R2 == value)
                    return;
                _R2 = value;
                OnPropertyChanged("R2");
            }
        }

        private int _R3;
        public int R3
        {
            get
            {
                return _R3;
            }
            set
            {
                if (_R3 == value)
                    return;
                _R3 = value;
                OnPropertyChanged("R3");
            }
        }

        private int _R4;
        public int R4
        {
            get
            {
                return _R4;
            }
            set
            {
                if (_R4 == value)
                    return;
                _R4 = value;
                OnPropertyChanged("R4");
            }
        }

        private int _R5;
        public int R5
        {
            get
            {
                return _R5;
            }
            set
            {
                if (_R5 == value)
                    return;
                _R5 = value;
                OnPropertyChanged("R5");
            }
        }

        /// <summary>
        /// The label setters compare with string.Equals, which treats two nulls as equal, so
        /// assigning null twice reports a change only once.
        /// </summary>
        private string _R0_txt;
        public string R0Txt
        {
            get
            {
                return _R0_txt;
            }
            set
            {
                if (string.Equals(_R0_txt, value))
                    return;

                _R0_txt = value;
                OnPropertyChanged("R0Txt");
            }
        }

        private string _R1_txt;
        public string R1Txt
        {
            get
            {
                return _R1_txt;
            }
            set
            {
                if (string.Equals(_R1_txt, value))
                    return;

                _R1_txt = value;
                OnPropertyChanged("R1Txt");
            }
        }

        private string _R2_txt;
        public string R2Txt
        {
            get
            {
                return _R2_txt;
            }
            set
            {
                if (string.Equals(_R2_txt, value))
                    return;

                _R2_txt = value;
                OnPropertyChanged("R2Txt");
            }
        }

        private string _R3_txt;
        public string R3Txt
        {
            get
            {
                return _R3_txt;
            }
            set
            {
                if (string.Equals(_R3_txt, value))
                    return;

                _R3_txt = value;
                OnPropertyChanged("R3Txt");
            }
        }

        private string _R4_txt;
        public string R4Txt
        {
            get
            {
                return _R4_txt;
            }
            set
            {
                if (string.Equals(_R4_txt, value))
                    return;

                _R4_txt = value;
                OnPropertyChanged("R4Txt");
            }
        }

        private string _R5_txt;
        public string R5Txt
        {
            get
            {
                return _R5_txt;
            }
            set
            {
                if (string.Equals(_R5_txt, value))
                    return;

                _R5_txt = value;
                OnPropertyChanged("R5Txt");
            }
        }


    }
}
