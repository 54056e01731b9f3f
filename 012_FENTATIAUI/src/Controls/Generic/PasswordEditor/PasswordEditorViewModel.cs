/*
 * Drives a password entry field. It stores the typed password after trimming and character
 * filtering, rates its strength, and exposes images, tooltips and visibility values for a strength
 * meter, a show-password eye button and a requirements popup. Each change to Password calls
 * PasswordStrengthCalculate, which sets the strength, the status image and tooltip,
 * IsPasswordStrong and four requirement flags in one pass. Several display properties are computed
 * getters with no field, so the setters they depend on raise notifications for them by name.
 */
using DevExpress.Xpf.Editors;
using ResourceLoader;
using System;
using System.Windows;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Generic.PasswordEditor;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.Generic.PasswordEditor
{
    public class PasswordEditorViewModel : BaseViewModel
    {
        private bool _ShowPassword;
        private string _password;
        private int _MinimumLength;
        private string _charactersLengthLabel;
        private Visibility _PasswordStrengthVisibility = Visibility.Collapsed;
        private PasswordStrength _strengthLevel;
        private PasswordStrength _passwordStrength;
        private bool _isPasswordStrong;
        private ImageSource _PswStatus;
        private string _PswStatusTooltip;
        private bool _ShowPasswordStrength;
        private bool _ShowPasswordEye;
        private Visibility _passwordEyeVisibility = Visibility.Collapsed;
        private bool _ShowPasswordRequirements;
        private bool _IsRequireUpLow;
        private bool _IsRequireNumeric;
        private bool _IsRequireSpecial;
        private bool _IsRequireLength;
        private bool _IsPopupOpen;

        /// <summary>
        /// Starts in the same state PasswordStrengthCalculate gives an empty password: the level 0
        /// image and message, and strength Weak.
        /// </summary>
        public PasswordEditorViewModel()
        {
            PswStatus = ObjManager.LoadImage("Ctrl/Password/SecurityLevel0.svg");
            PswStatusTooltip = (string)Keys.Ctrl.Psw.MsgLevel0;
            PasswordStrength = PasswordStrength.Weak;
        }
        #region SHOW PASSWORD CHARACTERS
        public bool ShowPassword
        {
            get
            {
                return _ShowPassword;
            }
            set
            {
                // The eye-related getters below have no backing fields, so their notifications are
                // raised here whenever ShowPassword flips. Dropping one would leave that binding
                // showing the old state.
                if (_ShowPassword != value)
                {
                    _ShowPassword = value;
                    OnPropertyChanged("PswTextVisibility");
                    OnPropertyChanged("PswMaskVisibility");
                    OnPropertyChanged("EyeTooltip");
                    OnPropertyChanged("ImageEye");
                    OnPropertyChanged("ShowPassword");
                }
            }
        }
        public Visibility PswTextVisibility
        {
            get
            {
                return ShowPassword == false ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public Visibility PswMaskVisibility
        {
            get
            {
                return ShowPassword == true ? Visibility.Collapsed : Visibility.Visible;
            }
        }
        public string EyeTooltip
        {
            get
            {
                if (ShowPassword == false)
                {
                    return "Show password";
                }
                else
                {
                    return "Hide Password";
                }
            }
        }
        /// <summary>
        /// Loads the image again on each read. ImageEye returns this one while the characters are
        /// masked.
        /// </summary>
        public ImageSource ImageShowPassword
        {
            get
            {
                return ObjManager.LoadImage($"Generic/Eye.svg");
            }
        }
        public ImageSource ImageHidePassword
        {
            get
            {
                return ObjManager.LoadImage($"Generic/EyeHide.svg");
            }
        }
        /// <summary>
        /// Returns the Eye image while characters are masked and the EyeHide image while they are
        /// shown.
        /// </summary>
        public ImageSource ImageEye
        {
            get
            {
                if (ShowPassword == false)
                {
                    return ImageShowPassword;
                }
                else
                {
                    return ImageHidePassword;
                }
            }
        }
        #endregion

        #region PASSWORD 
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                // The comparison uses the raw input, so "abc " differs from a stored "abc" even
                // though it trims to the same text.
                if (_password != value)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Whitespace-only input such as "   " trims to "", which passes the
                        // pattern and is stored as an empty string, not null.
                        var newval = value.Trim();
                        // Text that fails the character check is dropped and the old password is
                        // kept. PropertyChanged is still raised and strength is still
                        // recalculated, so bindings re-read the stored value.
                        if (CheckPasswordValidity(newval))
                            _password = newval;
                    }
                    else
                    {
                        _password = null;
                    }
                    OnPropertyChanged("Password");
                    PasswordStrengthCalculate();
                }
            }
        }
        /// <summary>
        /// Allows only ASCII letters, digits and the listed symbols, with the hyphen escaped, so
        /// spaces and any other characters fail. Because of the star quantifier, the empty string
        /// also matches.
        /// </summary>
        string PasswordRegex
        {
            get
            {
                return "^[a-zA-Z0-9!£$%&()?^*@#_~\\-]*$";
            }
        }
        #endregion

        #region DIMENSIONE MINIMA PASSWORD
        public int MinimumLength
        {
            get
            {
                return _MinimumLength;
            }
            set
            {
                if (_MinimumLength != value)
                {
                    _MinimumLength = value;
                    // The label is refreshed before MinimumLength's own notification, so a handler
                    // reacting to MinimumLength already sees the new label.
                    CharactersLengthLabel = $"Minimum characters length {MinimumLength}";
                    OnPropertyChanged("MinimumLength");
                }
            }
        }
        public string CharactersLengthLabel
        {
            get
            {
                return _charactersLengthLabel;
            }
            set
            {
                if (string.Equals(_charactersLengthLabel, value, StringComparison.Ordinal))
                {
                    return;
                }
                _charactersLengthLabel = value;
                OnPropertyChanged("CharactersLengthLabel");
            }
        }
        #endregion
        

        /// <summary>
        /// Returns false for null and for any text that contains a character outside PasswordRegex,
        /// such as "pass word" because of the space.
        /// </summary>
        internal bool CheckPasswordValidity(string password)
        {
            if (password != null)
            {
                string check = this.PasswordRegex;
                if (Regex.Match(password, check).Success)
                    return true;
            }
            return false;
        }

        private void PasswordStrengthCalculate()
        {
            // The minimum is set to 12 on every run, so a MinimumLength value set from outside is
            // replaced at the next Password change.
            this.MinimumLength = 12;
            PasswordExtensions.PasswordRequirements passwordRequirements = PasswordExtensions.PasswordRequirements.None;
            // For an empty or null password, all four requirement flags end up cleared because
            // passwordRequirements stays None.
            if (string.IsNullOrEmpty(this.Password))
            {
                PswStatus = ObjManager.LoadImage($"Ctrl/Password/SecurityLevel0.svg");
                PswStatusTooltip = (string)Keys.Ctrl.Psw.MsgLevel0;
                PasswordStrength = PasswordStrength.Weak;
                this.IsPasswordStrong = false;
            }
            else
            {
                // Both the strength and the requirement flags come from the GetPasswordStrength
                // extension, which is given the 12-character minimum.
                PasswordStrength = this.Password.GetPasswordStrength(out passwordRequirements, this.MinimumLength);
                switch (this.PasswordStrength)
                {
                    case PasswordStrength.Weak:
                        PswStatus = ObjManager.LoadImage($"Ctrl/Password/SecurityLevel1.svg");
                        PswStatusTooltip = (string)Keys.Ctrl.Psw.MsgLevel1;
                        break;
                    case PasswordStrength.Fair:
                        PswStatus = ObjManager.LoadImage($"Ctrl/Password/SecurityLevel2.svg");
                        PswStatusTooltip = (string)Keys.Ctrl.Psw.MsgLevel2;
                        break;
                    case PasswordStrength.Good:
                        PswStatus = ObjManager.LoadImage($"Ctrl/Password/SecurityLevel3.svg");
                        PswStatusTooltip = (string)Keys.Ctrl.Psw.MsgLevel3;
                        break;
                    case PasswordStrength.Strong:
                        PswStatus = ObjManager.LoadImage($"Ctrl/Password/SecurityLevel4.svg");
                        PswStatusTooltip = (string)Keys.Ctrl.Psw.MsgLevel4;
                        break;
                }
                // Enum comparison relies on the PasswordStrength members being ordered from Weak
                // to Strong. On the empty branch this flag is cleared.
                this.IsPasswordStrong = (this.PasswordStrength >= this.StrengthLevel);
            }
            // Each flag mirrors one bit of the out value. For example, a result holding Length and
            // Numeric sets IsRequireLength and IsRequireNumeric and clears the other two flags.
            this.IsRequireLength = passwordRequirements.HasFlag(PasswordExtensions.PasswordRequirements.Length);
            this.IsRequireNumeric = passwordRequirements.HasFlag(PasswordExtensions.PasswordRequirements.Numeric);
            this.IsRequireUpLow = passwordRequirements.HasFlag(PasswordExtensions.PasswordRequirements.UpLow);
            this.IsRequireSpecial = passwordRequirements.HasFlag(PasswordExtensions.PasswordRequirements.Special);
        }

        #region PASSWORD STRENGHT
        /// <summary>
        /// This is the threshold for IsPasswordStrong. It is compared only inside
        /// PasswordStrengthCalculate, so changing it has no effect on IsPasswordStrong until
        /// Password changes; set it before the password.
        /// </summary>
        public PasswordStrength StrengthLevel
        {
            get
            {
                return this._strengthLevel;
            }
            set
            {
                if (this._strengthLevel != value)
                {
                    this._strengthLevel = value;
                    this.OnPropertyChanged("StrengthLevel");
                }
            }
        }
        public PasswordStrength PasswordStrength
        {
            get
            {
                return this._passwordStrength;
            }
            set
            {
                if (this._passwordStrength != value)
                {
                    this._passwordStrength = value;
                    this.OnPropertyChanged("PasswordStrength");
                }
            }
        }
        /// <summary>
        /// In this class it is set only by PasswordStrengthCalculate: false for an empty password,
        /// and otherwise whether PasswordStrength reaches StrengthLevel.
        /// </summary>
        public bool IsPasswordStrong
        {
            get
            {
                return this._isPasswordStrong;
            }
            set
            {
                if (this._isPasswordStrong != value)
                {
                    this._isPasswordStrong = value;
                    this.OnPropertyChanged("IsPasswordStrong");
                }
            }
        }
        public ImageSource PswStatus
        {
            get
            {
                return this._PswStatus;
            }
            set
            {
                if (object.Equals(this._PswStatus, value))
                {
                    return;
                }
                this._PswStatus = value;
                OnPropertyChanged("PswStatus");
            }
        }
        public string PswStatusTooltip
        {
            get
            {
                return this._PswStatusTooltip;
            }
            set
            {
                if (string.Equals(this._PswStatusTooltip, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._PswStatusTooltip = value;
                OnPropertyChanged("PswStatusTooltip");
            }
        }
        public bool ShowPasswordStrength
        {
            get
            {
                return _ShowPasswordStrength;
            }
            set
            {
                // Keeps PasswordStrengthVisibility in step, so true shows the meter and false
                // collapses it. The field initializer Collapsed matches the default false.
                if (_ShowPasswordStrength != value)
                {
                    _ShowPasswordStrength = value;
                    this.PasswordStrengthVisibility = (_ShowPasswordStrength) ? Visibility.Visible : Visibility.Collapsed ;
                    OnPropertyChanged("ShowPasswordStrength");
                }
            }
        }
        public Visibility PasswordStrengthVisibility
        {
            get
            {
                return this._PasswordStrengthVisibility;
            }
            set
            {
                if (this._PasswordStrengthVisibility == value)
                {
                    return;
                }
                this._PasswordStrengthVisibility = value;
                OnPropertyChanged("PasswordStrengthVisibility");
            }
        }
        #endregion
        #region EYE BUTTON
        public bool ShowPasswordEye
        {
            get
            {
                return _ShowPasswordEye;
            }
            set
            {
                // Same pairing for the eye button: PasswordEyeVisibility follows this flag.
                if (_ShowPasswordEye != value)
                {
                    _ShowPasswordEye = value;
                    this.PasswordEyeVisibility = (_ShowPasswordEye) ? Visibility.Visible : Visibility.Collapsed;
                    OnPropertyChanged("ShowPasswordEye");
                }
            }
        }
        public Visibility PasswordEyeVisibility
        {
            get
            {
                return this._passwordEyeVisibility;
            }
            set
            {
                if (this._passwordEyeVisibility == value)
                {
                    return;
                }
                this._passwordEyeVisibility = value;
                OnPropertyChanged("PasswordEyeVisibility");
            }
        }
        #endregion
        #region PASSWORD REQUIREMENTS POPUP
        /// <summary>
        /// Gates DoPopupOpen. Setting it does not open or close the popup itself.
        /// </summary>
        public bool ShowPasswordRequirements
        {
            get
            {
                return this._ShowPasswordRequirements;
            }
            set
            {
                if (this._ShowPasswordRequirements == value)
                {
                    return;
                }
                this._ShowPasswordRequirements = value;
                OnPropertyChanged("ShowPasswordRequirements");
            }
        }
        public bool IsRequireUpLow
        {
            get
            {
                return this._IsRequireUpLow;
            }
            set
            {
                if (this._IsRequireUpLow == value)
                {
                    return;
                }
                this._IsRequireUpLow = value;
                OnPropertyChanged("IsRequireUpLow");
            }
        }
        public bool IsRequireNumeric
        {
            get
            {
                return this._IsRequireNumeric;
            }
            set
            {
                if (this._IsRequireNumeric == value)
                {
                    return;
                }
                this._IsRequireNumeric = value;
                OnPropertyChanged("IsRequireNumeric");
            }
        }
        public bool IsRequireSpecial
        {
            get
            {
                return this._IsRequireSpecial;
            }
            set
            {
                if (this._IsRequireSpecial == value)
                {
                    return;
                }
                this._IsRequireSpecial = value;
                OnPropertyChanged("IsRequireSpecial");
            }
        }
        public bool IsRequireLength
        {
            get
            {
                return this._IsRequireLength;
            }
            set
            {
                if (this._IsRequireLength == value)
                {
                    return;
                }
                this._IsRequireLength = value;
                OnPropertyChanged("IsRequireLength");
            }
        }
        public bool IsPopupOpen
        {
            get
            {
                return this._IsPopupOpen;
            }
            set
            {
                if (this._IsPopupOpen == value)
                {
                    return;
                }
                this._IsPopupOpen = value;
                OnPropertyChanged("IsPopupOpen");
            }
        }
        /// <summary>
        /// Opens the popup only when ShowPasswordRequirements and doOpen are both true. A false
        /// argument leaves IsPopupOpen unchanged, so in this class only the IsPopupOpen setter can
        /// close the popup. The single &amp; evaluates both operands, and with plain bools this
        /// gives the same result as &amp;&amp;.
        /// </summary>
        internal void DoPopupOpen(bool doOpen)
        {
            if (this.ShowPasswordRequirements & doOpen)
            {
                this.IsPopupOpen = true;
            }
        }
        #endregion
        /// <summary>
        /// Returns the shared ObjectTypeManager instance on every access. All status and eye images
        /// are loaded through it.
        /// </summary>
        protected IObjectTypeManager ObjManager
        {
            get
            {
                return ObjectTypeManager.Instance;
            }
        }
    }
}
