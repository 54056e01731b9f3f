/*
 * Bindable row for one variable in the driver test panel, holding its address, type, swap and a
 * hexadecimal value. HexVal is stored without spaces and read back left-padded with zeros to four
 * hex digits per unit of Length. HexValFormatAndLength yields a regular expression of the matching
 * length, so a change to Length re-notifies both.
 */
using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    public class RowWriteDataViewModel : BaseViewModel
    {
        private string _variableName;
        public string VariableName
        {
            get =>_variableName;
            set
            {
                if (string.Equals(_variableName, value, StringComparison.Ordinal)) return;
                _variableName = value;
                OnPropertyChanged(nameof(VariableName));
            }
        }

        private string _bitfieldLabel;
        public string BitfieldLabel
        {
            get => _bitfieldLabel;
            set
            {
                if (string.Equals(_bitfieldLabel, value, StringComparison.Ordinal)) return;
                _bitfieldLabel = value;
                OnPropertyChanged(nameof(BitfieldLabel));
            }
        }

        private string _address;
        public string Address
        {
            get => _address;
            set
            {
                if (string.Equals(_address, value, StringComparison.Ordinal)) return;
                _address = value;
                OnPropertyChanged(nameof(Address));
            }
        }

        private bool _isDigital;
        public bool IsDigital
        {
            get => _isDigital;
            set
            {
                if (_isDigital == value) return;
                _isDigital = value;
                OnPropertyChanged(nameof(IsDigital));
            }
        }

        private int _length;
        public int Length
        {
            get => _length;
            set
            {
                if (_length == value) return;
                _length = value;
                // HexVal and its pattern both depend on Length, so their notifications are raised
                // along with Length's own.
                OnPropertyChanged(nameof(HexVal));
                OnPropertyChanged(nameof(HexValFormatAndLength));
                OnPropertyChanged(nameof(Length));
            }
        }

        private VARTYPE _type;
        public VARTYPE Type
        {
            get => _type;
            set
            {
                if (_type == value) return;
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        private string _swap;
        public string Swap
        {
            get => _swap;
            set
            {
                if (string.Equals(_swap, value, StringComparison.Ordinal)) return;
                _swap = value;
                OnPropertyChanged(nameof(Swap));
            }
        }

        /// <summary>
        /// Stored unpadded; padding is applied only when the value is read.
        /// </summary>
        private string _hexVal = "0";
        public string HexVal
        {
            // Example: stored "1A" with Length 2 reads as "0000001A". A value already longer than
            // Length*4 is returned unchanged, and Length must not be negative, since PadLeft
            // rejects a negative width.
            get => _hexVal.PadLeft(Length * 4, '0');
            set
            {
                // The comparison is against the unpadded stored text, so writing back the padded
                // text counts as a change and is stored padded.
                if (value != _hexVal)
                {
                    _hexVal = value;
                    // Null becomes "0", and spaces are removed, so "1A 2B" is stored as "1A2B".
                    if (_hexVal == null)
                        _hexVal = "0";
                    else
                        _hexVal = _hexVal.Replace(" ", string.Empty);
                    OnPropertyChanged("HexVal");
                }
            }
        }

        /// <summary>
        /// Doubled braces are literal braces in string.Format; with Length 2 the result is
        /// [0-9A-F]{1,8}, meaning one to eight uppercase hex digits.
        /// </summary>
        private const string RegEx = "[0-9A-F]{{1,{0}}}";
        public string HexValFormatAndLength => string.Format(RegEx, Length * 4);
    }
}
