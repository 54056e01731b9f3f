/*
 * Wraps a password input in a control whose dependency properties mirror a PasswordEditorViewModel
 * taken from the DataContext of grdMain. Values flow both ways: a change callback copies a
 * property set on the control into the view model, and OnViewModelPropertyChanged copies
 * view-model changes back onto the control, so bindings on either side see the same value. The
 * round trip stops because setting a dependency property to the value it already holds raises no
 * change callback. Key presses and typed text from the XAML-wired handlers go to the view model,
 * which decides whether to open its popup and whether the typed text is accepted.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Controls.Generic.PasswordEditor;

/// <summary>
///     UserControl for password editing with strength indicator, eye toggle
///     and requirements flyout.
/// </summary>
public partial class PasswordEditorUc : UserControl
{
    /// <summary>
    /// Default null; the callback pushes each new value, null included, into the view model's
    /// Password.
    /// </summary>
    public static readonly DependencyProperty PasswordProperty =
        DependencyProperty.Register(nameof(Password), typeof(string), typeof(PasswordEditorUc),
            new PropertyMetadata(null, OnPasswordPropertyChanged));
    public static readonly DependencyProperty ShowPasswordStregthProperty =
        DependencyProperty.Register(nameof(ShowPasswordStrength), typeof(bool), typeof(PasswordEditorUc),
            new PropertyMetadata(false, OnShowPasswordStrengthPropertyChanged));
    public static readonly DependencyProperty ShowPassworEyeProperty =
        DependencyProperty.Register(nameof(ShowPasswordEye), typeof(bool), typeof(PasswordEditorUc),
            new PropertyMetadata(false, OnShowPasswordEyePropertyChanged));
    /// <summary>
    /// Starts at PasswordStrength.Weak on the control, but the view model is not told this default
    /// because a change callback runs only on an actual change.
    /// </summary>
    public static readonly DependencyProperty StrengthLevelProperty =
        DependencyProperty.Register(nameof(StrengthLevel), typeof(PasswordStrength), typeof(PasswordEditorUc),
            new PropertyMetadata(PasswordStrength.Weak, OnStrengthLevelPropertyChanged));
    /// <summary>
    /// Registered without a change callback, so this value only travels from the view model to the
    /// control; setting it on the control leaves the view model as it was.
    /// </summary>
    public static DependencyProperty IsPasswordStrongProperty = DependencyProperty.Register(
        nameof(IsPasswordStrong), typeof(bool), typeof(PasswordEditorUc), new PropertyMetadata(false));
    public static readonly DependencyProperty ShowPasswordRequirementsProperty =
        DependencyProperty.Register(nameof(ShowPasswordRequirements), typeof(bool), typeof(PasswordEditorUc),
            new PropertyMetadata(false, OnShowPasswordRequirementsPropertyChanged));
    /// <summary>
    /// Defaults to 12 and, like IsPasswordStrong, has no change callback, so the control only
    /// receives this value from the view model and never sends it there.
    /// </summary>
    public static readonly DependencyProperty MinimumLengthProperty =
        DependencyProperty.Register(nameof(MinimumLength), typeof(int), typeof(PasswordEditorUc),
            new PropertyMetadata(12));

    public PasswordEditorUc()
    {
        // Must run first: grdMain and its DataContext come from the XAML, and GridViewModel reads
        // them.
        InitializeComponent();
        // The subscription requires the DataContext of grdMain to be a PasswordEditorViewModel;
        // otherwise GridViewModel is null and the constructor throws a NullReferenceException.
        GridViewModel.PropertyChanged += OnViewModelPropertyChanged;
    }

    /// <summary>
    /// Re-reads the DataContext on every access and yields null for any other type.
    /// </summary>
    protected PasswordEditorViewModel GridViewModel => grdMain.DataContext as PasswordEditorViewModel;

    private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Property names not matched below are ignored.
        switch (e.PropertyName)
        {
            case nameof(PasswordEditorViewModel.Password):
                Password = GridViewModel.Password;
                break;
            case nameof(PasswordEditorViewModel.ShowPasswordStrength):
                ShowPasswordStrength = GridViewModel.ShowPasswordStrength;
                break;
            case nameof(PasswordEditorViewModel.ShowPasswordEye):
                ShowPasswordEye = GridViewModel.ShowPasswordEye;
                break;
            case nameof(PasswordEditorViewModel.StrengthLevel):
                StrengthLevel = GridViewModel.StrengthLevel;
                break;
            case nameof(PasswordEditorViewModel.IsPasswordStrong):
                IsPasswordStrong = GridViewModel.IsPasswordStrong;
                break;
            case nameof(PasswordEditorViewModel.ShowPasswordRequirements):
                ShowPasswordRequirements = GridViewModel.ShowPasswordRequirements;
                break;
            case nameof(PasswordEditorViewModel.MinimumLength):
                MinimumLength = GridViewModel.MinimumLength;
                break;
        }
    }

    public string Password
    {
        get => (string)GetValue(PasswordProperty);
        set => SetValue(PasswordProperty, value);
    }

    private static void OnPasswordPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Returns without effect if the owner of the changed property is not a PasswordEditorUc.
        if (d is not PasswordEditorUc uc) return;
        uc.GridViewModel.Password = (string)e.NewValue;
    }

    public bool ShowPasswordStrength
    {
        get => (bool)GetValue(ShowPasswordStregthProperty);
        set => SetValue(ShowPasswordStregthProperty, value);
    }

    private static void OnShowPasswordStrengthPropertyChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not PasswordEditorUc uc) return;
        uc.GridViewModel.ShowPasswordStrength = (bool)e.NewValue;
    }

    public bool ShowPasswordEye
    {
        get => (bool)GetValue(ShowPassworEyeProperty);
        set => SetValue(ShowPassworEyeProperty, value);
    }

    private static void OnShowPasswordEyePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not PasswordEditorUc uc) return;
        uc.GridViewModel.ShowPasswordEye = (bool)e.NewValue;
    }

    public PasswordStrength StrengthLevel
    {
        get => (PasswordStrength)GetValue(StrengthLevelProperty);
        set => SetValue(StrengthLevelProperty, value);
    }

    private static void OnStrengthLevelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not PasswordEditorUc uc) return;
        uc.GridViewModel.StrengthLevel = (PasswordStrength)e.NewValue;
    }

    public bool IsPasswordStrong
    {
        get => (bool)GetValue(IsPasswordStrongProperty);
        set => SetValue(IsPasswordStrongProperty, value);
    }

    public bool ShowPasswordRequirements
    {
        get => (bool)GetValue(ShowPasswordRequirementsProperty);
        set => SetValue(ShowPasswordRequirementsProperty, value);
    }

    private static void OnShowPasswordRequirementsPropertyChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not PasswordEditorUc uc) return;
        uc.GridViewModel.ShowPasswordRequirements = (bool)e.NewValue;
    }

    public int MinimumLength
    {
        get => (int)GetValue(MinimumLengthProperty);
        set => SetValue(MinimumLengthProperty, value);
    }

    /// <summary>
    /// Every key press, whatever the key, asks the view model to open its popup by passing true.
    /// </summary>
    private void Password_KeyDown(object sender, KeyEventArgs e) => GridViewModel.DoPopupOpen(true);
    private void PasswordVisible_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        // e.Text holds only the newly typed characters, so CheckPasswordValidity sees each typed
        // piece rather than the whole password.
        var validator = e.Text;
        // Marking the event handled stops the text box from inserting the rejected characters.
        if (!GridViewModel.CheckPasswordValidity(validator)) e.Handled = true;

        base.OnPreviewTextInput(e);
    }
}
