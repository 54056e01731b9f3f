/*
 * Shows and edits the byte-order swap flags for one Modbus link. SwapUc is the view, and a click
 * on its header toggles collapse. SwapViewModel keeps three flags for 16-, 32- and 64-bit swaps
 * and redraws a text picture of eight bytes A to H, reordered by the active swaps, which is
 * exposed as SwapHeaderFull. SetSwap loads all three flags together and redraws only once at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FENTATIA.UI.Controls;
namespace FENTATIA.UI.MultiProject.Panels.Modbus.Swap
{
    /// <summary>
    /// Interaction logic for SwapUc.xaml
    /// </summary>
    public partial class SwapUc
    {
        public SwapViewModel ViewModel => DataContext as SwapViewModel;
        public SwapUc()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The handler relies on DataContext being a SwapViewModel, because ViewModel is an "as"
        /// cast.
        /// </summary>
        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.SwapIsCollapsed = !ViewModel.SwapIsCollapsed;
        }
    }
    public class SwapViewModel : BaseViewModel
    {
        /// <summary>
        /// The trailing space in SwapHeader separates it from the byte picture. SwapHeaderFull
        /// stays unset until SetSwap runs or a flag changes.
        /// </summary>
        public SwapViewModel(PanelModbusViewModel vm)
        {
            _vm = vm;
            SwapHeader = "Swap mode ";
            SwapIsCollapsed = false;
        }
        public bool SwapIsCollapsed
        {
            get => _SwapIsCollapsed;
            set
            {
                if (_SwapIsCollapsed == value) return;
                _SwapIsCollapsed = value;
                OnPropertyChanged(nameof(SwapIsCollapsed));
            }
        }
        private bool _SwapIsCollapsed;
        /// <summary>
        /// While _disableSwap is set, each flag setter skips its redraw. The picture is then built
        /// once at the end, even when none of the flags changed.
        /// </summary>
        public void SetSwap(bool s16, bool s32, bool s64)
        {
            _disableSwap = true;
            Swap16 = s16;
            Swap32 = s32;
            Swap64 = s64;
            _disableSwap = false;
            SetGraphicsSwapString();
        }
        #region SettingVariables
        private PanelModbusViewModel _vm;
        /// <summary>
        /// Redraws only on a real change. The same rule holds for Swap32 and Swap64.
        /// </summary>
        public bool Swap16
        {
            get => _Swap16;
            set
            {
                if (_Swap16 != value)
                {
                    _Swap16 = value;
                    OnPropertyChanged(nameof(Swap16));
                    SetGraphicsSwapString();
                }
            }
        }
        private bool _Swap16;
        public bool Swap32
        {
            get => _Swap32;
            set
            {
                if (_Swap32 != value)
                {
                    _Swap32 = value;
                    OnPropertyChanged(nameof(Swap32));
                    SetGraphicsSwapString();
                }
            }
        }
        private bool _Swap32;
        public bool Swap64
        {
            get => _Swap64;
            set
            {
                if (_Swap64 != value)
                {
                    _Swap64 = value;
                    OnPropertyChanged(nameof(Swap64));
                    SetGraphicsSwapString();
                }
            }
        }
        private bool _Swap64;
        public bool GetSwap16()
        {
            return Swap16;
        }
        public bool GetSwap32()
        {
            return Swap32;
        }
        public bool GetSwap64()
        {
            return Swap64;
        }
        public string SwapHeader
        {
            get => _SwapHeader;
            set
            {
                if (string.Equals(_SwapHeader, value, StringComparison.Ordinal)) return;
                _SwapHeader = value;
                OnPropertyChanged(nameof(SwapHeader));
            }
        }
        private string _SwapHeader;
        public string SwapHeaderFull
        {
            get => _SwapHeaderFull;
            set
            {
                if (string.Equals(_SwapHeaderFull, value, StringComparison.Ordinal)) return;
                _SwapHeaderFull = value;
                OnPropertyChanged(nameof(SwapHeaderFull));
            }
        }
        private string _SwapHeaderFull;
        /// <summary>
        /// Starts from the unswapped picture on every call and applies the swaps in the order 16,
        /// 32, 64. For example, with Swap16 and Swap32 set, the picture goes
        /// [B][A][D][C][F][E][H][G] and then [D][C][B][A][H][G][F][E], giving "Swap mode
        /// [D][C][B][A][H][G][F][E]".
        /// </summary>
        private void SetGraphicsSwapString()
        {
            if (_disableSwap) return;
            _SwapText = "[A][B][C][D][E][F][G][H]";
            if (Swap16)
            {
                GraphicSwapUpdate(3);
            }
            if (Swap32)
            {
                GraphicSwapUpdate(6);
            }
            if (Swap64)
            {
                GraphicSwapUpdate(12);
            }
            SwapHeaderFull = SwapHeader + _SwapText;
        }
        /// <summary>
        /// Cuts _SwapText into chunks of span characters and swaps each neighbouring pair. Each
        /// byte label such as "[A]" is 3 characters, so span 3 swaps single bytes, 6 swaps byte
        /// pairs, and 12 swaps the two halves. The 24-character picture divides evenly into 8, 4 or
        /// 2 chunks.
        /// </summary>
        private void GraphicSwapUpdate(int span)
        {
            if (_SwapText == null) return;
            if (span <= 0 || span > _SwapText.Length) return;

            List<string> parts = new List<string>();
            for (int i = 0; i < _SwapText.Length; i += span)
            {
                parts.Add(_SwapText.Substring(i, span));
            }
            string[] elements = parts.ToArray();
            string[] newElements = new string[elements.Length];
            for (int i = 0; i < elements.Length; i++)
            {
                // A single chunk has no partner, so it is kept as it is.
                if (elements.Length == 1)
                {
                    newElements[i] = elements[i];
                    break;
                }
                // Even positions take the next chunk and odd positions take the previous one, so
                // chunks 0 and 1 trade places, then 2 and 3, and so on.
                if (i % 2 == 0)
                {
                    newElements[i] = elements[i + 1];
                }
                else
                {
                    newElements[i] = elements[i - 1];
                }
            }
            _SwapText = string.Join(string.Empty, newElements).ToUpper();
        }
        /// <summary>
        /// Set only inside SetSwap, to batch the three flag assignments into one redraw.
        /// </summary>
        private bool _disableSwap;
        private string _SwapText;
        #endregion
    }
}
