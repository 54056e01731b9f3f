/*
 * Holds one row of the locations-and-modules tree in the module-match screen, covering either a
 * location or a module. It stores the row's module data, such as name, family, SIN address, part
 * number, line/lane/position and options, and raises change notifications. It also re-raises
 * notifications for computed properties like AreMatchingPresent, AvailableModules,
 * IsContextMenuEnabled and IsLlpVisible whenever one of their inputs changes. A dictionary keyed
 * by SIN address keeps one ReplaceSinAddressCommand for each candidate matching module. Through
 * ICustomTypeDescriptor, a property grid sees the row's ModuleOptions entries as int properties
 * via ModuleOptionsPropertyDescriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls.ModuleMatch.Commands;

namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System.ComponentModel;
    using System.Windows;

    using Model.Tasks.V2.ModuleDiscovery;

    /// <summary>
    /// GetProperties reports only the ModuleOpt entries, not this class's own properties. Every
    /// other ICustomTypeDescriptor member falls back to the default TypeDescriptor answers.
    /// </summary>
    public class LocationsModulesViewModel : BaseViewModel, ICustomTypeDescriptor
    {

        #region GeneralVariables

        /// <summary>
        /// Created in the constructor with this row as its argument.
        /// </summary>
        private EditSelectedLocationModuleCommand _editSelectedLocationModuleCommand;

        /// <summary>
        /// Keys are candidate SIN addresses, each with its own replace command. The constructor
        /// creates the dictionary, so the Count checks below can rely on it from the start.
        /// </summary>
        private Dictionary<string, ReplaceSinAddressCommand> _availableMatchingModules;

        /// <summary>
        /// Only stored and announced through SubmasterModule; nothing else in this class reads it.
        /// </summary>
        private IModule _subMasterModule;

        /// <summary>
        /// When true, AreMatchingPresent is Collapsed and AvailableModules is 0, whatever the
        /// dictionary holds.
        /// </summary>
        private bool _isLocation;

        #endregion

        #region Commands

        /// <summary>
        /// Gets or sets edit selected location module command.
        /// </summary>
        public EditSelectedLocationModuleCommand EditSelectedLocationModuleCommand
        {
            get { return this._editSelectedLocationModuleCommand; }
            set
            {
                // Setting the same command again is ignored, so no redundant change notification
                // goes out.
                if (object.Equals(this._editSelectedLocationModuleCommand, value))
                {
                    return;
                }

                this._editSelectedLocationModuleCommand = value;
                this.OnPropertyChanged(nameof(this.EditSelectedLocationModuleCommand));
            }
        }


        /// <summary>
        /// Gets if the module has matching modules.
        /// </summary>
        public Visibility AreMatchingPresent
        {
            get
            {
                // A location row never shows the matching indicator, even if candidates were added
                // to it.
                if (this._isLocation)
                {
                    return Visibility.Collapsed;
                }

                // Visible only when there is at least one candidate and this row's own SIN address
                // counts as zero by IsZeroSinAddress. For example, two candidates with a zero SIN
                // gives Visible, while the same two with a non-zero SIN gives Collapsed.
                if (this._availableMatchingModules.Count > 0 && this.SinAddress.IsZeroSinAddress())
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets if the context menu enabled.
        /// </summary>
        public bool IsContextMenuEnabled
        {
            get
            {                
                // Same condition as AreMatchingPresent, but without the location check.
                return this._availableMatchingModules.Count > 0 && this.SinAddress.IsZeroSinAddress();
            }
        }

        /// <summary>
        /// Resets previously created matchig modules and their stored matching modules.
        /// This is a mechanism used to not reset all the locations and modules, but just the ones
        /// that were added to discovery list, and that matching modules are no longer correct.
        /// </summary>
        internal void ClearModuleData()
        {
            // Empties the existing dictionary in place instead of replacing it. Only the three
            // derived properties are re-announced; AvailableMatchingModules itself is not.
            this.AvailableMatchingModules.Clear();

            this.OnPropertyChanged(nameof(this.AreMatchingPresent));
            this.OnPropertyChanged(nameof(this.AvailableModules));
            this.OnPropertyChanged(nameof(this.IsContextMenuEnabled));
        }

        /// <summary>
        /// Add new matching sin address.
        /// </summary>
        /// <param name="sinAddressToAdd">The sin address to add.</param>
        public void AddAvailableModuleSin(string sinAddressToAdd)
        {
            // Adding a SIN that is already present does nothing, so each SIN has at most one
            // command. The three notifications are still raised either way. A null key makes the
            // dictionary throw ArgumentNullException.
            if (!this._availableMatchingModules.ContainsKey(sinAddressToAdd))
            {
                // Each replace command is built with this row.
                this.AvailableMatchingModules.Add(sinAddressToAdd, new ReplaceSinAddressCommand(this));
            }

            this.OnPropertyChanged(nameof(this.AreMatchingPresent));
            this.OnPropertyChanged(nameof(this.AvailableModules));
            this.OnPropertyChanged(nameof(this.IsContextMenuEnabled));
        }


        /// <summary>
        /// Get number of available modules.
        /// </summary>
        public int AvailableModules
        {
            get {

                // Locations report 0; a module row reports how many candidate SINs it holds.
                if (this._isLocation)
                {
                    return 0;
                }

                return this.AvailableMatchingModules.Count; 
            }
        }


        /// <summary>
        /// Remove  matching sin address.
        /// </summary>
        /// <param name="sinAddressToRemove">The sin address to remove.</param>
        public void RemoveModuleSin(string sinAddressToRemove)
        {
            // Removing a SIN that is not present is a no-op, but the notifications are still
            // raised.
            if (this._availableMatchingModules.ContainsKey(sinAddressToRemove))
            {
                this.AvailableMatchingModules.Remove(sinAddressToRemove);
            }

            this.OnPropertyChanged(nameof(this.AreMatchingPresent));
            this.OnPropertyChanged(nameof(this.AvailableModules));
            this.OnPropertyChanged(nameof(this.IsContextMenuEnabled));
        }

        /// <summary>
        /// Gets or sets the available matching modules.
        /// </summary>
        public Dictionary<string, ReplaceSinAddressCommand> AvailableMatchingModules
        {
            get
            {
                return this._availableMatchingModules;
            }

            set
            {
                // Compares by reference: assigning the same dictionary instance again raises
                // nothing. Changes made inside the dictionary are only announced by the Add,
                // Remove and Clear methods above.
                if (this._availableMatchingModules != value)
                {
                    this._availableMatchingModules = value;
                    this.OnPropertyChanged(nameof(this.AreMatchingPresent));
                    this.OnPropertyChanged(nameof(this.AvailableMatchingModules));
                    this.OnPropertyChanged(nameof(this.AvailableModules));
                    this.OnPropertyChanged(nameof(this.IsContextMenuEnabled));
                }
            }
        }

        /// <summary>
        /// Gets or sets sub master module.
        /// </summary>
        public IModule SubmasterModule
        {
            get
            {
                return _subMasterModule;
            }

            set
            {
                // Uses object.Equals, so two distinct IModule instances that compare equal do not
                // trigger a notification.
                if (Equals(_subMasterModule, value))
                {
                    return;
                }

                _subMasterModule = value;
                OnPropertyChanged(nameof(SubmasterModule));
            }
        }

        /// <summary>
        /// Gets or sets if current selection is a location.
        /// </summary>
        public bool IsLocation
        {
            get { return this._isLocation; }
            set
            {
                if (this._isLocation == value)
                {
                    return;
                }

                this._isLocation = value;
                // AreMatchingPresent and AvailableModules read _isLocation, so they are
                // re-announced here. IsContextMenuEnabled does not read it and is not.
                this.OnPropertyChanged(nameof(this.AreMatchingPresent));
                this.OnPropertyChanged(nameof(this.AvailableModules));
                this.OnPropertyChanged(nameof(this.IsLocation));
            }
        }

        #endregion

        #region Model Related Properties

        /// <summary>
        /// Gets or sets the target name of the discovered viewmodel.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    this.OnPropertyChanged(nameof(this.Name));
                }
            }
        }

        /// <summary>
        /// Gets or sets the module family.
        /// </summary>
        public ElementFamilies Family
        {
            get
            {
                return this._family;
            }

            set
            {
                if (this._family != value)
                {
                    this._family = value;
                    // IsLlpVisible depends on Family, so a family change re-announces it first.
                    this.OnPropertyChanged(nameof(this.IsLlpVisible));
                    this.OnPropertyChanged(nameof(this.Family));
                }
            }
        }

        /// <summary>
        /// Gets or sets if module is a submaster
        /// </summary>
        public bool IsSubmaster
        {
            get
            {
                return this._isSubmaster;
            }

            set
            {
                if (this._isSubmaster != value)
                {
                    this._isSubmaster = value;
                    this.OnPropertyChanged(nameof(this.IsSubmaster));
                }
            }
        }

        /// <summary>
        /// Gets or sets the id of the discovered viewmodel.
        /// </summary>
        public int Id
        {
            get
            {
                return this._id;
            }

            set
            {
                if (this._id != value)
                {
                    this._id = value;
                    this.OnPropertyChanged(nameof(this.Id));
                }
            }
        }

        /// <summary>
        /// Gets or sets the parent id of the discovered viewmodel.
        /// </summary>
        public int ParentId
        {
            get
            {
                return this._parentId;
            }

            set
            {
                if (this._parentId != value)
                {
                    this._parentId = value;
                    this.OnPropertyChanged(nameof(this.ParentId));
                }
            }
        }

        /// <summary>
        /// Gets or sets the image path of the discovered viewmodel.
        /// </summary>
        public string ImagePath
        {
            get
            {
                return this._imagePath;
            }

            set
            {
                if (this._imagePath != value)
                {
                    this._imagePath = value;
                    this.OnPropertyChanged(nameof(this.ImagePath));
                }
            }
        }

        /// <summary>
        /// Gets or sets the sin address of the discovered viewmodel.
        /// </summary>
        public string SinAddress
        {
            get
            {
                return this._sinAddress;
            }

            set
            {
                if (this._sinAddress != value)
                {
                    this._sinAddress = value;
                    // Both computed properties test this SIN with IsZeroSinAddress, so they are
                    // refreshed on every change.
                    this.OnPropertyChanged(nameof(this.AreMatchingPresent));
                    this.OnPropertyChanged(nameof(this.IsContextMenuEnabled));
                    this.OnPropertyChanged(nameof(this.SinAddress));
                }
            }
        }

        /// <summary>
        /// Gets or sets the part number of the discovered viewmodel.
        /// </summary>
        public string PartNumber
        {
            get
            {
                return this._partNumber;
            }

            set
            {
                if (this._partNumber != value)
                {
                    this._partNumber = value;
                    // IsLlpVisible also checks the part number, so it is refreshed here as well.
                    this.OnPropertyChanged(nameof(this.IsLlpVisible));
                    this.OnPropertyChanged(nameof(this.PartNumber));
                }
            }
        }

        /// <summary>
        /// Gets or sets the network of the discovered viewmodel.
        /// </summary>
        public string ModuleNetwork
        {
            get
            {
                return this._moduleNetwork;
            }

            set
            {
                if (this._moduleNetwork != value)
                {
                    this._moduleNetwork = value;
                    this.OnPropertyChanged(nameof(this.ModuleNetwork));
                }
            }
        }

        /// <summary>
        /// Gets or sets the lineLanePosition of the discovered viewmodel.
        /// </summary>
        public string LineLanePosition
        {
            get
            {
                return this._lineLanePosition;
            }

            // Private setter: only UpdateLineLanePosition writes this, which keeps the text and
            // the three numbers in step.
            private set
            {
                if (this._lineLanePosition != value)
                {
                    this._lineLanePosition = value;
                    this.OnPropertyChanged(nameof(this.LineLanePosition));
                }
            }
        }

        /// <summary>
        /// Gets or sets the line of the discovered viewmodel.
        /// </summary>
        public int Line
        {
            get
            {
                return this._line;
            }

            private set
            {
                if (this._line != value)
                {
                    this._line = value;
                    this.OnPropertyChanged(nameof(this.Line));
                }
            }
        }

        /// <summary>
        /// Gets or sets the lane of the discovered viewmodel.
        /// </summary>
        public int Lane
        {
            get
            {
                return this._lane;
            }

            private set
            {
                if (this._lane != value)
                {
                    this._lane = value;
                    this.OnPropertyChanged(nameof(this.Lane));
                }
            }
        }

        /// <summary>
        /// Gets or sets the position of the discovered viewmodel.
        /// </summary>
        public int Position
        {
            get
            {
                return this._position;
            }

            private set
            {
                if (this._position != value)
                {
                    this._position = value;
                    this.OnPropertyChanged(nameof(this.Position));
                }
            }
        }

        /// <summary>
        /// Updates the lane, line and position of the discovered viewmodel.
        /// </summary>
        public void UpdateLineLanePosition(int lane, int line, int position)
        {
            this.LineLanePosition = lane.ToString() + "," + line.ToString() + "," + position.ToString();
            this.Lane = lane;
            this.Line = line;
            this.Position = position;
        }

        /// <summary>
        /// Gets the visibility of the current module type.
        /// </summary>
        public Visibility IsLlpVisible
        {
            get
            {
                // These three families show the LLP fields regardless of part number.
                if (this.Family == ElementFamilies.IClassExtended ||
                    this.Family == ElementFamilies.ISvdExtended ||
                    this.Family == ElementFamilies.IClassPushButton)
                {
                    return Visibility.Visible;
                }

                // For other families, the car-park part-number checks decide. Any one of the four
                // matching makes the fields visible.
                if (this.PartNumber.IsCarParkSensorModule() || this.PartNumber.IsCarParkIndicatorModule() 
                    || this.PartNumber.IsCarParkCounterModule() || this.PartNumber.IsCarParkWirelessOutdoorModule())
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the module is in error.
        /// </summary>
        public bool IsInError
        {
            get
            {
                return this._isInError;
            }

            set
            {
                if (this._isInError != value)
                {
                    this._isInError = value;
                    this.OnPropertyChanged(nameof(this.IsInError));
                }
            }
        }

        /// <summary>
        /// Source of the properties a property grid sees through GetProperties. Only replacing the
        /// whole list raises a notification; adding to or removing from the current list does not.
        /// </summary>
        public List<ModuleOptions> ModuleOpt
        {
            get
            {
                return this._moduleOpt;
            }

            set
            {
                if (this._moduleOpt != value)
                {
                    this._moduleOpt = value;
                    this.OnPropertyChanged(nameof(this.ModuleOpt));
                }
            }
        }

        #endregion

        #region Fields

        private string _name;
        private ElementFamilies _family;
        private bool _isSubmaster;
        private int _id;
        private int _parentId;
        private string _imagePath;
        private string _sinAddress;
        private string _partNumber;
        private string _moduleNetwork;
        private string _lineLanePosition;
        private int _line;
        private int _lane;
        private int _position;
        private bool _isInError;
        private List<ModuleOptions> _moduleOpt;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationsModulesViewModel" /> class.
        /// </summary>
        public LocationsModulesViewModel()
        {
            // The dictionary and option list start out non-null, so the Count-based getters and
            // GetProperties work on a fresh instance.
            this._availableMatchingModules = new Dictionary<string, ReplaceSinAddressCommand>();
            this.EditSelectedLocationModuleCommand = new EditSelectedLocationModuleCommand(this);
            this._moduleOpt = new List<ModuleOptions>();
        }

        /// <summary>
        /// Each of these members passes noCustomTypeDesc = true, so TypeDescriptor returns the
        /// default reflected answer instead of calling back into this class's own implementation.
        /// </summary>
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        /// <summary>
        /// The parameterless form goes through the attribute overload with null.
        /// </summary>
        public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored. Each option becomes one descriptor in list order,
            // named by its DisplayName, and an empty list yields an empty collection.
            var descriptors = this.ModuleOpt.Select(x => new ModuleOptionsPropertyDescriptor(x)).ToArray();
            return new PropertyDescriptorCollection(descriptors);  
        }
        /// <summary>
        /// This row is reported as the owner of every property descriptor.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    

    }

    /// <summary>
    /// One editable option of a module: a display name, an integer value and whether the grid may
    /// edit it.
    /// </summary>
    public class ModuleOptions : BaseViewModel
    {
        private string _displayName;
        private int _valore;
        private bool _isReadOnly;

        public string DisplayName
        {
            get
            {
                return this._displayName;
            }

            set
            {
                if (this._displayName != value)
                {
                    this._displayName = value;
                    this.OnPropertyChanged(nameof(this.DisplayName));
                }
            }
        }

        public int Valore
        {
            get
            {
                return this._valore;
            }

            set
            {
                if (this._valore != value)
                {
                    this._valore = value;
                    this.OnPropertyChanged(nameof(this.Valore));
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this._isReadOnly;
            }

            set
            {
                if (this._isReadOnly == value)
                {
                    return;
                }

                this._isReadOnly = value;
                this.OnPropertyChanged(nameof(this.IsReadOnly));
            }
        }
    }

    /// <summary>
    /// Each descriptor is tied to one ModuleOptions instance given at construction, and
    /// Get/SetValue use that instance rather than the component argument.
    /// </summary>
    public class ModuleOptionsPropertyDescriptor : PropertyDescriptor
    {
        private ModuleOptions Supplier;
        /// <summary>
        /// The property name is the option's DisplayName at construction time, so a later rename
        /// does not change an existing descriptor.
        /// </summary>
        public ModuleOptionsPropertyDescriptor(ModuleOptions supplier) :base(supplier.DisplayName, null)
        {
            Supplier = supplier;
        }

        public override Type ComponentType
        {
            get { return typeof(ModuleOptions); }
        }

        public override bool IsReadOnly
        {
            // Read live from the option, so changing IsReadOnly on the option takes effect the
            // next time the grid asks.
            get { return Supplier.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return typeof(int); }
        }

        /// <summary>
        /// No reset is offered, so the empty ResetValue below is never needed.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return Supplier.Valore;
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            // The value must be a boxed int; any other type fails the unboxing cast with an
            // InvalidCastException.
            Supplier.Valore = (int)value;
        }

        public override bool ShouldSerializeValue(object component)
        {
            // The value is never reported as needing serialization.
            return false;
        }
    }
}
