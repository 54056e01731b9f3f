/*
 * Holds the state and bindable text of a captcha confirmation for a factory reset. It exposes
 * label strings, the generated code (RandomCaptcha), the user's entry (VerifyCaptcha) and two
 * commands. On construction it wires CloseParentWindowCommand and VerifyCommand to this instance,
 * fills the labels from localization keys and creates a six-character code. VerifyCommand reads
 * both codes and writes back through the setters. It also calls OnDisconnect and
 * OnCloseParentWindow here, so a host must assign OnDelegateCloseParentWindow before the user
 * verifies.
 */
using System;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.CaptchaVerification.Commands;
using static FENTATIA.Localization.Keys.Controller.UserMessages.Questions;
using static FENTATIA.Localization.Keys.Windows;

namespace FENTATIA.UI.Controls.CaptchaVerification {
    public class CaptchaVerificationViewModel : BaseViewModel {
        private string _lblGeneratedCode;
        public string lblGeneratedCode {
            get => _lblGeneratedCode;
            set {
                // Ordinal comparison turns an identical assignment into a no-op, so
                // PropertyChanged fires only when the text actually changes; every string property
                // below repeats this guard.
                if (string.Equals(_lblGeneratedCode, value, StringComparison.Ordinal)) {
                    return;
                }
                _lblGeneratedCode = value;
                OnPropertyChanged("lblGeneratedCode");
            }
        }

        private string _lblEnterCode;
        public string lblEnterCode {
            get => _lblEnterCode;
            set {
                if (string.Equals(_lblEnterCode, value, StringComparison.Ordinal)) {
                    return;
                }
                _lblEnterCode = value;
                OnPropertyChanged("lblEnterCode");
            }
        }

        private string _lblVerify;
        public string lblVerify {
            get => _lblVerify;
            set {
                if (string.Equals(_lblVerify, value, StringComparison.Ordinal)) {
                    return;
                }
                _lblVerify = value;
                OnPropertyChanged("lblVerify");
            }
        }

        private string _lblCancel;
        public string lblCancel {
            get => _lblCancel;
            set {
                if (string.Equals(_lblCancel, value, StringComparison.Ordinal)) {
                    return;
                }
                _lblCancel = value;
                OnPropertyChanged("lblCancel");
            }
        }

        private string _lblQuestion;
        public string lblQuestion {
            get => _lblQuestion;
            set {
                if (string.Equals(_lblQuestion, value, StringComparison.Ordinal)) {
                    return;
                }
                _lblQuestion = value;
                OnPropertyChanged("lblQuestion");
            }
        }

        private string _lblWrongCode;
        public string lblWrongCode {
            get => _lblWrongCode;
            set {
                if (string.Equals(_lblWrongCode, value, StringComparison.Ordinal)) {
                    return;
                }
                _lblWrongCode = value;
                OnPropertyChanged("lblWrongCode");
            }
        }

        private string _randomCaptcha;
        public string RandomCaptcha {
            get => _randomCaptcha;
            set {
                if (string.Equals(_randomCaptcha, value, StringComparison.Ordinal)) {
                    return;
                }
                _randomCaptcha = value;
                OnPropertyChanged("RandomCaptcha");
            }
        }

        private string _verifyCaptcha;
        public string VerifyCaptcha {
            get => _verifyCaptcha;
            set {
                if (string.Equals(_verifyCaptcha, value, StringComparison.Ordinal)) {
                    return;
                }
                _verifyCaptcha = value;
                OnPropertyChanged("VerifyCaptcha");
            }
        }

        private ICommand _verifyCommand;
        public ICommand cmdVerifyCode {
            get => _verifyCommand;
            set {
                // object.Equals compares the command instances, so assigning the same command
                // object again raises no notification.
                if (object.Equals(_verifyCommand, value)) {
                    return;
                }
                _verifyCommand = value;
                OnPropertyChanged("cmdVerifyCode");
            }
        }

        private ICommand _closeCommand;
        public ICommand cmdCloseWindow {
            get => _closeCommand;
            set {
                if (object.Equals(_closeCommand, value)) {
                    return;
                }
                _closeCommand = value;
                OnPropertyChanged("cmdCloseWindow");
            }
        }

        // Events
        public DelegateCloseParentWindow OnDelegateCloseParentWindow;

        // Models
        internal InstallationCommunicationManager CurrCommunicationManager => Installation.GetInstance().CommunicationManager;

        /// <summary>
        /// Commands are created first, then labels, then the two entries, so a binding that reads
        /// the commands during construction already sees them set.
        /// </summary>
        public CaptchaVerificationViewModel() {
            // Init all commands
            cmdCloseWindow = new CloseParentWindowCommand(this);
            cmdVerifyCode = new VerifyCommand(this);

            // Init all labels
            lblGeneratedCode = (string)FENTATIA.Localization.Keys.Windows.CaptchaVerification.GeneratedCode;
            lblEnterCode = (string)FENTATIA.Localization.Keys.Windows.CaptchaVerification.EnterCode;
            lblVerify = (string)FENTATIA.Localization.Keys.Windows.CaptchaVerification.ConfirmReset;
            lblCancel = (string)FENTATIA.Localization.Keys.Windows.CaptchaVerification.Cancel;
            // The question label uses the factory-reset question key, matching the reset message
            // VerifyCommand sends on success.
            lblQuestion = (string)FENTATIA.Localization.Keys.Controller.UserMessages.Questions.FactoryReset;
            // Starts empty; VerifyCommand sets it to the wrong-code text after a failed attempt
            // and clears it again on a match.
            lblWrongCode = "";

            // Init entries
            VerifyCaptcha = "";
            // The user's entry starts empty, and the code is generated once here; VerifyCommand
            // replaces it with a new one after each mismatch.
            RandomCaptcha = GenerateCode();
        }

        /// <summary>
        /// A single static generator is shared by all instances.
        /// </summary>
        private static Random random = new Random();

        /// <summary>
        /// Builds the result from length independent picks from a 36-symbol alphabet of capital
        /// letters and digits. Repeat yields the alphabet length times, and each copy contributes
        /// one character at a random index. For length 6 there are 36^6 = 2,176,782,336 possible
        /// codes. A length of 0 gives an empty string.
        /// </summary>
        public static string RandomString(int length) {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            return new string(Enumerable.Repeat(chars, length)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        internal string GenerateCode() {
            return RandomString(6);
        }

        internal void OnCloseWindow() {
        }

        internal void OnCloseParentWindow() {
            // Invokes the delegate directly, so a handler must be assigned before this runs, or
            // the call throws.
            OnDelegateCloseParentWindow();
        }

        public void OnDisconnect() {
            // CurrCommunicationManager is looked up on the Installation instance at each access
            // rather than cached.
            CurrCommunicationManager.DisconnectFromController();
        }
    }
}
