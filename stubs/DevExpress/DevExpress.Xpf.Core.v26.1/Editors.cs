// Stand-in for DevExpress.Xpf.Editors (not served by any package registry): data editors that keep
// their edit value and raise the change events the project handles, with only the members the
// project uses. Each is drawn by a plain template (Themes/Generic.xaml) of the WPF control that does
// the same job (text box, spin buttons, combo or check list, check box, password box, progress bar,
// slider), bound to the editor's own values; a fly-out shows its content in a popup while open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Editors
{
    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class EditValueChangingEventArgs : RoutedEventArgs
    {
        public EditValueChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; }
        public bool IsCancel { get; set; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
    public delegate void EditValueChangingEventHandler(object sender, EditValueChangingEventArgs e);

    public class ValidationEventArgs : RoutedEventArgs
    {
        public ValidationEventArgs(object value) { Value = value; }
        public object Value { get; }
        public bool IsValid { get; set; } = true;
        public object ErrorContent { get; set; }
        public DevExpress.XtraEditors.DXErrorProvider.ErrorType ErrorType { get; set; }
    }

    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);

    /// <summary>The base of the editors: keeps <see cref="EditValue"/>, lets <see cref="EditValueChanging"/>
    /// and <see cref="Validate"/> refuse a new value and raises <see cref="EditValueChanged"/> after a change.</summary>
    public class BaseEdit : Control
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged, CoerceEditValue));
        public static readonly DependencyProperty IsReadOnlyProperty = Dp.Reg<BaseEdit, bool>(nameof(IsReadOnly));
        public static readonly DependencyProperty EditValueTypeProperty = Dp.Reg<BaseEdit, Type>(nameof(EditValueType));
        public static readonly DependencyProperty EditTemplateProperty = Dp.Reg<BaseEdit, ControlTemplate>(nameof(EditTemplate));
        public static readonly DependencyProperty DisplayFormatStringProperty = Dp.Reg<BaseEdit, string>(nameof(DisplayFormatString));

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public Type EditValueType { get => (Type)GetValue(EditValueTypeProperty); set => SetValue(EditValueTypeProperty, value); }
        public ControlTemplate EditTemplate { get => (ControlTemplate)GetValue(EditTemplateProperty); set => SetValue(EditTemplateProperty, value); }
        public string DisplayFormatString { get => (string)GetValue(DisplayFormatStringProperty); set => SetValue(DisplayFormatStringProperty, value); }

        /// <summary>Routed, so a container can handle it for the editors inside (BaseEdit.EditValueChanging="...").</summary>
        public static readonly RoutedEvent EditValueChangingEvent = EventManager.RegisterRoutedEvent(nameof(EditValueChanging), RoutingStrategy.Bubble,
            typeof(EditValueChangingEventHandler), typeof(BaseEdit));

        /// <summary>
        /// A plain CLR event in this stub, so a container cannot handle it for the editors inside.
        /// In the library, EditValueChanged is a routed event backed by
        /// BaseEdit.EditValueChangedEvent.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;
        public event EditValueChangingEventHandler EditValueChanging { add => AddHandler(EditValueChangingEvent, value); remove => RemoveHandler(EditValueChangingEvent, value); }
        public event ValidationEventHandler Validate;
        /// <summary>Lets a handler set the text shown for a value; the stand-in shows the value's own text, so nothing raises it.</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText;

        static object CoerceEditValue(DependencyObject d, object value)
        {
            var edit = (BaseEdit)d;
            var old = edit.EditValue;
            if (Equals(old, value)) return value;
            var e = new EditValueChangingEventArgs(old, value) { RoutedEvent = EditValueChangingEvent };
            edit.RaiseEvent(e);
            if (e.IsCancel) return old;
            // A value the Validate handlers refuse is not taken; the editor shows their error as its tooltip.
            var v = new ValidationEventArgs(value);
            edit.Validate?.Invoke(edit, v);
            if (v.IsValid) return value;
            edit.ToolTip = v.ErrorContent;
            return old;
        }

        static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var edit = (BaseEdit)d;
            edit.OnEditValueChanged(e.OldValue, e.NewValue);
            edit.EditValueChanged?.Invoke(edit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        /// <summary>Lets a derived editor keep its own typed value in step with the edit value.</summary>
        protected virtual void OnEditValueChanged(object oldValue, object newValue) { }

        /// <summary>The editor is no tab stop of its own: focus goes on to the control of its template.</summary>
        static BaseEdit() => IsTabStopProperty.OverrideMetadata(typeof(BaseEdit), new FrameworkPropertyMetadata(false));

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (e.OriginalSource == this) MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
        }
    }

    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime, DateTimeAdvancingCaret, TimeSpan }

    public class TextEditBase : BaseEdit
    {
    }

    /// <summary>A text box on <see cref="Text"/>, which follows the edit value.</summary>
    public class TextEdit : TextEditBase
    {
        static TextEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(TextEdit), new FrameworkPropertyMetadata(typeof(TextEdit)));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(TextEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TextEdit)d).OnTextChanged((string)e.NewValue)));
        public static readonly DependencyProperty MaskProperty = Dp.Reg<TextEdit, string>(nameof(Mask));
        public static readonly DependencyProperty MaskTypeProperty = Dp.Reg<TextEdit, MaskType>(nameof(MaskType));
        public static readonly DependencyProperty MaskCultureProperty = Dp.Reg<TextEdit, System.Globalization.CultureInfo>(nameof(MaskCulture));
        public static readonly DependencyProperty MaskUseAsDisplayFormatProperty = Dp.Reg<TextEdit, bool>(nameof(MaskUseAsDisplayFormat));
        public static readonly DependencyProperty MaskShowPlaceHoldersProperty = Dp.Reg<TextEdit, bool>(nameof(MaskShowPlaceHolders), true);
        public static readonly DependencyProperty NullTextProperty = Dp.Reg<TextEdit, string>(nameof(NullText));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        /// <summary>
        /// Nothing in this stub applies the mask to typing, so the text box accepts any characters.
        /// Only DateEdit reads Mask, and only as a display format. The library's TextEdit restricts
        /// input to the mask that Mask and MaskType describe.
        /// </summary>
        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }
        public System.Globalization.CultureInfo MaskCulture { get => (System.Globalization.CultureInfo)GetValue(MaskCultureProperty); set => SetValue(MaskCultureProperty, value); }
        public bool MaskUseAsDisplayFormat { get => (bool)GetValue(MaskUseAsDisplayFormatProperty); set => SetValue(MaskUseAsDisplayFormatProperty, value); }
        public bool MaskShowPlaceHolders { get => (bool)GetValue(MaskShowPlaceHoldersProperty); set => SetValue(MaskShowPlaceHoldersProperty, value); }
        public string NullText { get => (string)GetValue(NullTextProperty); set => SetValue(NullTextProperty, value); }
        /// <summary>
        /// Plain stored numbers here, not tied to the caret or selection of the template's text
        /// box, so setting them selects nothing. In the library, these properties move the editor's
        /// selection.
        /// </summary>
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }

        bool syncing;

        void OnTextChanged(string text)
        {
            if (syncing) return;
            syncing = true;
            try { EditValue = TextToEditValue(text); } finally { syncing = false; }
        }

        protected virtual object TextToEditValue(string text) => text;

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            if (syncing) return;
            syncing = true;
            try { Text = newValue is IFormattable f && DisplayFormat != null ? f.ToString(DisplayFormat, MaskCulture) : newValue?.ToString(); }
            finally { syncing = false; }
        }

        /// <summary>The format the value is shown in.</summary>
        protected virtual string DisplayFormat => DisplayFormatString;
    }

    public class ButtonEdit : TextEdit
    {
        public static readonly DependencyProperty IsTextEditableProperty = Dp.Reg<ButtonEdit, bool>(nameof(IsTextEditable), true);
        public bool IsTextEditable { get => (bool)GetValue(IsTextEditableProperty); set => SetValue(IsTextEditableProperty, value); }
    }

    public class SpinEventArgs : RoutedEventArgs
    {
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    /// <summary>A number editor: <see cref="Value"/> follows the edit value, spinning moves it by
    /// <see cref="Increment"/> within <see cref="MinValue"/> and <see cref="MaxValue"/>.</summary>
    public class SpinEdit : ButtonEdit
    {
        static SpinEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinEdit), new FrameworkPropertyMetadata(typeof(SpinEdit)));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_SpinUp") is ButtonBase up) up.Click += (s, e) => { if (!IsReadOnly) DoSpin(true); };
            if (GetTemplateChild("PART_SpinDown") is ButtonBase down) down.Click += (s, e) => { if (!IsReadOnly) DoSpin(false); };
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(decimal), typeof(SpinEdit),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SpinEdit)d).EditValue = e.NewValue));
        public static readonly DependencyProperty MinValueProperty = Dp.Reg<SpinEdit, decimal?>(nameof(MinValue));
        public static readonly DependencyProperty MaxValueProperty = Dp.Reg<SpinEdit, decimal?>(nameof(MaxValue));
        public static readonly DependencyProperty IncrementProperty = Dp.Reg<SpinEdit, decimal>(nameof(Increment), 1m);
        public static readonly DependencyProperty IsFloatValueProperty = Dp.Reg<SpinEdit, bool>(nameof(IsFloatValue), true);
        public static readonly DependencyProperty AllowNullInputProperty = Dp.Reg<SpinEdit, bool>(nameof(AllowNullInput));

        public decimal Value { get => (decimal)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public decimal? MinValue { get => (decimal?)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public decimal? MaxValue { get => (decimal?)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public decimal Increment { get => (decimal)GetValue(IncrementProperty); set => SetValue(IncrementProperty, value); }
        /// <summary>
        /// Nothing reads IsFloatValue here, so typed text and spinning keep fractions either way.
        /// The library's SpinEdit takes only whole numbers when IsFloatValue is false.
        /// </summary>
        public bool IsFloatValue { get => (bool)GetValue(IsFloatValueProperty); set => SetValue(IsFloatValueProperty, value); }
        /// <summary>
        /// Nothing reads AllowNullInput here. Empty or non-numeric text always gives a null edit
        /// value, which Value shows as 0. In the library, AllowNullInput decides whether a null
        /// value may be entered.
        /// </summary>
        public bool AllowNullInput { get => (bool)GetValue(AllowNullInputProperty); set => SetValue(AllowNullInputProperty, value); }

        public event SpinEventHandler Spin;

        protected override object TextToEditValue(string text)
            => decimal.TryParse(text, out var d) ? d : null;

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            try { Value = newValue == null ? 0m : Convert.ToDecimal(newValue); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
        }

        /// <summary>Moves the value one increment up or down, unless a <see cref="Spin"/> handler handles it.</summary>
        public void DoSpin(bool up)
        {
            var e = new SpinEventArgs();
            Spin?.Invoke(this, e);
            if (e.Handled) return;
            var v = Value + (up ? Increment : -Increment);
            if (MinValue.HasValue && v < MinValue.Value) v = MinValue.Value;
            if (MaxValue.HasValue && v > MaxValue.Value) v = MaxValue.Value;
            EditValue = v;
        }
    }

    public class DateEdit : ButtonEdit
    {
        public static readonly DependencyProperty DateTimeProperty = DependencyProperty.Register(nameof(DateTime), typeof(DateTime), typeof(DateEdit),
            new FrameworkPropertyMetadata(default(DateTime), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DateEdit)d).EditValue = e.NewValue));
        public DateTime DateTime { get => (DateTime)GetValue(DateTimeProperty); set => SetValue(DateTimeProperty, value); }

        /// <summary>A date (or time) typed in the text box, read in the mask's culture; null while it is no date.</summary>
        protected override object TextToEditValue(string text)
            => DateTime.TryParse(text, MaskCulture, System.Globalization.DateTimeStyles.None, out var d) ? d : null;

        protected override string DisplayFormat => DisplayFormatString ?? (MaskType == MaskType.DateTime || MaskUseAsDisplayFormat ? Mask : null);

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            if (newValue is DateTime dt) DateTime = dt;
        }
    }

    public class ProcessNewValueEventArgs : RoutedEventArgs
    {
        public ProcessNewValueEventArgs(string displayText) { DisplayText = displayText; }
        public string DisplayText { get; }
    }

    public delegate void ProcessNewValueEventHandler(DependencyObject sender, ProcessNewValueEventArgs e);

    public class BaseItemsStyleSettings : DependencyObject
    {
    }

    public class CheckedComboBoxStyleSettings : BaseItemsStyleSettings
    {
    }

    /// <summary>A drop-down editor over <see cref="ItemsSource"/>: the selected item's <see cref="ValueMember"/>
    /// (or the item itself) is the edit value.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<ComboBoxEdit, object>(nameof(ItemsSource), null, (d, e) => ((ComboBoxEdit)d).ShowItems());
        public static readonly DependencyProperty DisplayMemberProperty = Dp.Reg<ComboBoxEdit, string>(nameof(DisplayMember));
        public static readonly DependencyProperty ValueMemberProperty = Dp.Reg<ComboBoxEdit, string>(nameof(ValueMember));
        public static readonly DependencyProperty AutoCompleteProperty = Dp.Reg<ComboBoxEdit, bool>(nameof(AutoComplete));
        public static readonly DependencyProperty StyleSettingsProperty = Dp.Reg<ComboBoxEdit, BaseItemsStyleSettings>(nameof(StyleSettings), null, (d, e) => ((ComboBoxEdit)d).ShowItems());
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxEdit)d).OnSelectedItemChanged()));
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.Register(nameof(SelectedIndex), typeof(int), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ComboBoxEdit)d).OnSelectedIndexChanged()));

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string DisplayMember { get => (string)GetValue(DisplayMemberProperty); set => SetValue(DisplayMemberProperty, value); }
        public string ValueMember { get => (string)GetValue(ValueMemberProperty); set => SetValue(ValueMemberProperty, value); }
        /// <summary>
        /// Stored only. Typing here never completes the text from the items, unlike the library's
        /// ComboBoxEdit with AutoComplete on.
        /// </summary>
        public bool AutoComplete { get => (bool)GetValue(AutoCompleteProperty); set => SetValue(AutoCompleteProperty, value); }
        public BaseItemsStyleSettings StyleSettings { get => (BaseItemsStyleSettings)GetValue(StyleSettingsProperty); set => SetValue(StyleSettingsProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public static readonly DependencyProperty SeparatorStringProperty = Dp.Reg<ComboBoxEdit, string>(nameof(SeparatorString));
        /// <summary>
        /// Stored only. Nothing here joins the checked items' text with this separator, as the
        /// library's ComboBoxEdit does for its checked style.
        /// </summary>
        public string SeparatorString { get => (string)GetValue(SeparatorStringProperty); set => SetValue(SeparatorStringProperty, value); }

        /// <summary>The items used when no ItemsSource is set.</summary>
        public ComboBoxEditItemCollection Items { get; } = new ComboBoxEditItemCollection();

        /// <summary>
        /// Never set here, so it always reads Normal. In the library, it tells how the drop-down
        /// was closed.
        /// </summary>
        public PopupCloseMode PopupCloseMode { get; protected set; }

        /// <summary>Called when the template's drop-down closes.</summary>
        protected virtual void OnPopupClosed() { }

        /// <summary>Takes the value chosen in the drop-down; the stand-in's selection is the value already.</summary>
        protected void AcceptPopupValue() { }

        public event RoutedEventHandler SelectedIndexChanged;
        /// <summary>
        /// Never raised in this stub, so text that matches no item is not offered to handlers. The
        /// library raises ProcessNewValue for such text.
        /// </summary>
        public event ProcessNewValueEventHandler ProcessNewValue;

        bool selecting;
        ComboBox combo;
        ListBox checkList;

        static ComboBoxEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBoxEdit), new FrameworkPropertyMetadata(typeof(ComboBoxEdit)));

        /// <summary>The template's combo box (single value) and check list (checked style: the edit value is the list of checked values).</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            combo = GetTemplateChild("PART_Combo") as ComboBox;
            checkList = GetTemplateChild("PART_CheckList") as ListBox;
            if (combo != null)
            {
                combo.DropDownOpened += (s, e) => combo.Items.Refresh();
                combo.DropDownClosed += (s, e) => OnPopupClosed();
            }
            if (checkList != null) checkList.SelectionChanged += (s, e) =>
            {
                if (selecting) return;
                selecting = true;
                try { EditValue = checkList.SelectedItems.Cast<object>().Select(ValueOf).ToList(); }
                finally { selecting = false; }
            };
            ShowItems();
        }

        /// <summary>Shows the rows in the template's lists; the edit value stays, and picks its row among them.</summary>
        void ShowItems()
        {
            if (selecting) return;
            var items = ItemsSource as IEnumerable ?? Items;
            bool isChecked = StyleSettings is CheckedComboBoxStyleSettings;
            selecting = true;
            try
            {
                if (combo != null) { combo.ItemsSource = items; combo.Visibility = isChecked ? Visibility.Collapsed : Visibility.Visible; }
                if (checkList != null) { checkList.ItemsSource = items; checkList.Visibility = isChecked ? Visibility.Visible : Visibility.Collapsed; }
            }
            finally { selecting = false; }
            SelectEditValue();
        }

        void ShowChecked()
        {
            if (checkList == null || !(StyleSettings is CheckedComboBoxStyleSettings)) return;
            bool was = selecting;
            selecting = true;
            try
            {
                checkList.SelectedItems.Clear();
                foreach (var row in SelectedItems) checkList.SelectedItems.Add(row);
            }
            finally { selecting = was; }
        }

        IList<object> Rows => ((ItemsSource as IEnumerable) ?? Items).Cast<object>().ToList();

        object ValueOf(object item)
            => item == null || string.IsNullOrEmpty(ValueMember) ? item : item.GetType().GetProperty(ValueMember)?.GetValue(item);

        /// <summary>With checked items, the rows whose value is in the edit value's list.</summary>
        public IList<object> SelectedItems
            => EditValue is IEnumerable values && !(EditValue is string)
                ? Rows.Where(r => values.Cast<object>().Contains(ValueOf(r))).ToList()
                : new List<object>();

        void OnSelectedItemChanged()
        {
            if (selecting) return;
            selecting = true;
            try { SelectedIndex = Rows.IndexOf(SelectedItem); EditValue = ValueOf(SelectedItem); }
            finally { selecting = false; }
            SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
        }

        void OnSelectedIndexChanged()
        {
            if (selecting) return;
            var items = Rows;
            SelectedItem = SelectedIndex >= 0 && SelectedIndex < items.Count ? items[SelectedIndex] : null;
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            if (!selecting) SelectEditValue();
        }

        /// <summary>Selects the row whose value is the edit value.</summary>
        void SelectEditValue()
        {
            selecting = true;
            try
            {
                var rows = Rows;
                var item = rows.FirstOrDefault(i => Equals(ValueOf(i), EditValue));
                SelectedItem = item;
                SelectedIndex = rows.IndexOf(item);
            }
            finally { selecting = false; }
            ShowChecked();
        }
    }

    public enum PopupCloseMode { Normal, Cancel }

    public class ComboBoxEditItemCollection : List<object> { }

    public class AutoSuggestEditQuerySubmittedEventArgs : RoutedEventArgs
    {
        public AutoSuggestEditQuerySubmittedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }

    public class AutoSuggestEditSuggestionChosenEventArgs : RoutedEventArgs
    {
        public AutoSuggestEditSuggestionChosenEventArgs(object selectedItem) { SelectedItem = selectedItem; }
        public object SelectedItem { get; }
    }

    public class AutoSuggestEdit : TextEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<AutoSuggestEdit, object>(nameof(ItemsSource));
        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public event EventHandler<AutoSuggestEditQuerySubmittedEventArgs> QuerySubmitted;
        /// <summary>
        /// Never raised here, since this stub shows no suggestion list. Only Enter raises
        /// QuerySubmitted. The library raises SuggestionChosen when a suggestion is picked.
        /// </summary>
        public event EventHandler<AutoSuggestEditSuggestionChosenEventArgs> SuggestionChosen;

        /// <summary>Enter submits the typed text as the query.</summary>
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == System.Windows.Input.Key.Enter) QuerySubmitted?.Invoke(this, new AutoSuggestEditQuerySubmittedEventArgs(Text));
        }
    }

    public enum PasswordStrength { Weak, Fair, Medium, Good, Strong, Minimum }

    public class PasswordBoxEdit : TextEdit
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(nameof(Password), typeof(string), typeof(PasswordBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((PasswordBoxEdit)d).EditValue = e.NewValue));
        public static readonly DependencyProperty IsPasswordMaskingEnabledProperty = Dp.Reg<PasswordBoxEdit, bool>(nameof(IsPasswordMaskingEnabled), true);
        public static readonly DependencyProperty WatermarkProperty = Dp.Reg<PasswordBoxEdit, string>(nameof(Watermark));

        public string Password { get => (string)GetValue(PasswordProperty); set => SetValue(PasswordProperty, value); }
        public bool IsPasswordMaskingEnabled { get => (bool)GetValue(IsPasswordMaskingEnabledProperty); set => SetValue(IsPasswordMaskingEnabledProperty, value); }
        public string Watermark { get => (string)GetValue(WatermarkProperty); set => SetValue(WatermarkProperty, value); }

        public event EventHandler<PasswordStrengthEventArgs> PasswordStrength;

        PasswordBox box;

        static PasswordBoxEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(PasswordBoxEdit), new FrameworkPropertyMetadata(typeof(PasswordBoxEdit)));

        /// <summary>The template's password box (a PasswordBox cannot be bound): kept in step with <see cref="Password"/>.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            box = GetTemplateChild("PART_Password") as PasswordBox;
            if (box == null) return;
            box.Password = Password ?? string.Empty;
            box.PasswordChanged += (s, e) => Password = box.Password;
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            Password = newValue as string;
            if (box != null && box.Password != (Password ?? string.Empty)) box.Password = Password ?? string.Empty;
            PasswordStrength?.Invoke(this, new PasswordStrengthEventArgs(Password));
        }
    }

    public class PasswordStrengthEventArgs : RoutedEventArgs
    {
        public PasswordStrengthEventArgs(string password) { Password = password; }
        public string Password { get; }
        public PasswordStrength PasswordStrength { get; set; }
    }

    public class CheckEdit : BaseEdit
    {
        static CheckEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckEdit), new FrameworkPropertyMetadata(typeof(CheckEdit)));

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(CheckEdit),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((CheckEdit)d).EditValue = e.NewValue));
        public static readonly DependencyProperty ContentProperty = Dp.Reg<CheckEdit, object>(nameof(Content));

        public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            IsChecked = newValue as bool?;
        }
    }

    public enum ContentDisplayMode { None, Value, Content }

    /// <summary>A bar between <see cref="Minimum"/> and <see cref="Maximum"/> whose <see cref="Value"/> follows the edit value.</summary>
    public class RangeBaseEdit : BaseEdit
    {
        public static readonly DependencyProperty MinimumProperty = Dp.Reg<RangeBaseEdit, double>(nameof(Minimum));
        public static readonly DependencyProperty MaximumProperty = Dp.Reg<RangeBaseEdit, double>(nameof(Maximum), 100d);
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(double), typeof(RangeBaseEdit),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((RangeBaseEdit)d).EditValue = e.NewValue));

        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            try { Value = newValue == null ? 0d : Convert.ToDouble(newValue); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { }
        }
    }

    public class ProgressBarEdit : RangeBaseEdit
    {
        static ProgressBarEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressBarEdit), new FrameworkPropertyMetadata(typeof(ProgressBarEdit)));

        public static readonly DependencyProperty ContentProperty = Dp.Reg<ProgressBarEdit, object>(nameof(Content));
        public object Content { get => GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        public static readonly DependencyProperty ContentDisplayModeProperty = Dp.Reg<ProgressBarEdit, ContentDisplayMode>(nameof(ContentDisplayMode));
        public static readonly DependencyProperty ShowTitleProperty = Dp.Reg<ProgressBarEdit, bool>(nameof(ShowTitle));

        public ContentDisplayMode ContentDisplayMode { get => (ContentDisplayMode)GetValue(ContentDisplayModeProperty); set => SetValue(ContentDisplayModeProperty, value); }
        public bool ShowTitle { get => (bool)GetValue(ShowTitleProperty); set => SetValue(ShowTitleProperty, value); }
    }

    public class TrackBarEdit : RangeBaseEdit
    {
        static TrackBarEdit() => DefaultStyleKeyProperty.OverrideMetadata(typeof(TrackBarEdit), new FrameworkPropertyMetadata(typeof(TrackBarEdit)));

        public static readonly DependencyProperty SmallStepProperty = Dp.Reg<TrackBarEdit, double>(nameof(SmallStep), 1d);
        public static readonly DependencyProperty IsSnapToTickEnabledProperty = Dp.Reg<TrackBarEdit, bool>(nameof(IsSnapToTickEnabled));

        public double SmallStep { get => (double)GetValue(SmallStepProperty); set => SetValue(SmallStepProperty, value); }
        public static readonly DependencyProperty TickFrequencyProperty = Dp.Reg<TrackBarEdit, double>(nameof(TickFrequency), 1d);
        public double TickFrequency { get => (double)GetValue(TickFrequencyProperty); set => SetValue(TickFrequencyProperty, value); }
        public bool IsSnapToTickEnabled { get => (bool)GetValue(IsSnapToTickEnabledProperty); set => SetValue(IsSnapToTickEnabledProperty, value); }

    }

    public enum EditControlContentPresenters { EditValueSinglePresenters, EditStatePresenters }

    /// <summary>Part of an editor's template; shows nothing in the stand-in.</summary>
    public class EditControlContentPresentationHelper : Control
    {
        public static readonly DependencyProperty ContentPresentersProperty = Dp.Reg<EditControlContentPresentationHelper, EditControlContentPresenters>(nameof(ContentPresenters));
        public static readonly DependencyProperty HostProperty = Dp.Reg<EditControlContentPresentationHelper, BaseEdit>(nameof(Host));

        public EditControlContentPresenters ContentPresenters { get => (EditControlContentPresenters)GetValue(ContentPresentersProperty); set => SetValue(ContentPresentersProperty, value); }
        public BaseEdit Host { get => (BaseEdit)GetValue(HostProperty); set => SetValue(HostProperty, value); }
    }

    public class CustomDisplayTextEventArgs : RoutedEventArgs
    {
        public object EditValue { get; set; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>The editors' strings: a table filled by <see cref="PopulateStringTable"/>, by default each id's name.</summary>
    public class EditorLocalizer
    {
        static EditorLocalizer active;
        readonly Dictionary<EditorStringId, string> strings = new Dictionary<EditorStringId, string>();

        public static EditorLocalizer Active
        {
            get => active ??= Create(new EditorLocalizer());
            set => active = Create(value);
        }

        static EditorLocalizer Create(EditorLocalizer localizer)
        {
            localizer?.PopulateStringTable();
            return localizer;
        }

        protected virtual void PopulateStringTable()
        {
            foreach (EditorStringId id in Enum.GetValues(typeof(EditorStringId))) AddString(id, id.ToString());
        }

        protected void AddString(EditorStringId id, string value) => strings[id] = value;
    }

    public enum EditorStringId { Ok, Cancel, Select_All }
}

namespace DevExpress.Xpf.Editors.Settings
{
    /// <summary>Describes the editor a grid column or bar item uses. A freezable, so that set on its column
    /// or item it takes that as inheritance context and its bindings read the view's DataContext.</summary>
    public class BaseEditSettings : Freezable
    {
        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public class TextEditSettings : BaseEditSettings
    {
    }

    public class CheckEditSettings : BaseEditSettings
    {
    }

    public class SpinEditSettings : TextEditSettings
    {
        public static readonly DependencyProperty MinValueProperty = Dp.Reg<SpinEditSettings, decimal?>(nameof(MinValue));
        public static readonly DependencyProperty MaxValueProperty = Dp.Reg<SpinEditSettings, decimal?>(nameof(MaxValue));
        public static readonly DependencyProperty IsFloatValueProperty = Dp.Reg<SpinEditSettings, bool>(nameof(IsFloatValue), true);

        public decimal? MinValue { get => (decimal?)GetValue(MinValueProperty); set => SetValue(MinValueProperty, value); }
        public decimal? MaxValue { get => (decimal?)GetValue(MaxValueProperty); set => SetValue(MaxValueProperty, value); }
        public bool IsFloatValue { get => (bool)GetValue(IsFloatValueProperty); set => SetValue(IsFloatValueProperty, value); }
    }

    public class ComboBoxEditSettings : TextEditSettings
    {
        public static readonly DependencyProperty ItemsSourceProperty = Dp.Reg<ComboBoxEditSettings, object>(nameof(ItemsSource));
        public static readonly DependencyProperty DisplayMemberProperty = Dp.Reg<ComboBoxEditSettings, string>(nameof(DisplayMember));
        public static readonly DependencyProperty ValueMemberProperty = Dp.Reg<ComboBoxEditSettings, string>(nameof(ValueMember));

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public string DisplayMember { get => (string)GetValue(DisplayMemberProperty); set => SetValue(DisplayMemberProperty, value); }
        public string ValueMember { get => (string)GetValue(ValueMemberProperty); set => SetValue(ValueMemberProperty, value); }
    }
}

namespace DevExpress.Xpf.Editors.Flyout
{
    public enum FlyoutPlacement { Left, Top, Right, Bottom }

    public class FlyoutSettingsBase : DependencyObject
    {
    }

    public class FlyoutSettings : FlyoutSettingsBase
    {
        public static readonly DependencyProperty PlacementProperty = Dp.Reg<FlyoutSettings, FlyoutPlacement>(nameof(Placement), FlyoutPlacement.Top);
        public static readonly DependencyProperty ShowIndicatorProperty = Dp.Reg<FlyoutSettings, bool>(nameof(ShowIndicator), true);

        public FlyoutPlacement Placement { get => (FlyoutPlacement)GetValue(PlacementProperty); set => SetValue(PlacementProperty, value); }
        public bool ShowIndicator { get => (bool)GetValue(ShowIndicatorProperty); set => SetValue(ShowIndicatorProperty, value); }
    }

    /// <summary>Content shown in a popup beside <see cref="PlacementTarget"/> while <see cref="IsOpen"/>; raises Opened and Closing.</summary>
    public class FlyoutControl : ContentControl
    {
        static FlyoutControl() => DefaultStyleKeyProperty.OverrideMetadata(typeof(FlyoutControl), new FrameworkPropertyMetadata(typeof(FlyoutControl)));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(FlyoutControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((FlyoutControl)d).OnIsOpenChanged((bool)e.NewValue)));
        public static readonly DependencyProperty PlacementTargetProperty = Dp.Reg<FlyoutControl, UIElement>(nameof(PlacementTarget));
        public static readonly DependencyProperty SettingsProperty = Dp.Reg<FlyoutControl, FlyoutSettingsBase>(nameof(Settings));
        public static readonly DependencyProperty StaysOpenProperty = Dp.Reg<FlyoutControl, bool>(nameof(StaysOpen));

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public UIElement PlacementTarget { get => (UIElement)GetValue(PlacementTargetProperty); set => SetValue(PlacementTargetProperty, value); }
        public FlyoutSettingsBase Settings { get => (FlyoutSettingsBase)GetValue(SettingsProperty); set => SetValue(SettingsProperty, value); }
        public bool StaysOpen { get => (bool)GetValue(StaysOpenProperty); set => SetValue(StaysOpenProperty, value); }

        public event EventHandler Opened;
        public event EventHandler<System.ComponentModel.CancelEventArgs> Closing;

        void OnIsOpenChanged(bool open)
        {
            if (open) { Opened?.Invoke(this, EventArgs.Empty); return; }
            var e = new System.ComponentModel.CancelEventArgs();
            Closing?.Invoke(this, e);
            if (e.Cancel) SetCurrentValue(IsOpenProperty, true);
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    /// <summary>The search box of a grid view: a text box whose text filters the rows.</summary>
    public class SearchControl : TextBox
    {
        /// <summary>
        /// A plain property over the TextBox's Text, so it cannot be the target of a binding. In
        /// the library, SearchText is a dependency property (SearchTextProperty).
        /// </summary>
        public string SearchText { get => Text; set => Text = value ?? string.Empty; }
    }
}
