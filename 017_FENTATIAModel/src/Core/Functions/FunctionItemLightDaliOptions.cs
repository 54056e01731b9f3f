/*
 * Holds the settings of a DALI light function item: two boolean switches for colour temperature
 * and lux control, and five scenes, each with an integer level, colour and option value. The
 * constructor asks FactoryOption for every option by family and binds each one to the owning
 * function. Each option is exposed through a property whose setter swaps the whole option object
 * and raises a change notification named after the property. Reset clears the inherited state and
 * then every option, scene by scene. The UpdateErrors and OnUpdateFrom overrides are empty, so
 * they leave these options untouched.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Class that handles each Function Item Light Dali Options.
    /// </summary>
    [System.Serializable]
    public class FunctionItemLightDaliOptions : FunctionItemValued
    {
        /// <summary>
        /// The two switches are single-valued options, unlike the scene settings below, which are
        /// range-valued. Both come from the SingleValuedBool family.
        /// </summary>
        private OptionSingleValued<bool> _enableColorTemperatureControl;
        private OptionSingleValued<bool> _enableLuxControl;

        /// <summary>
        /// There are fifteen scene fields, three per scene for scenes 1 to 5 (level, colour and
        /// option), all integer range options from the SingleRangeInt family. Adding a sixth scene
        /// means adding three fields, three properties, three factory calls and three Reset calls.
        /// </summary>
        private OptionRangeValued<int> _scene1LevelSet;
        private OptionRangeValued<int> _scene2LevelSet;
        private OptionRangeValued<int> _scene3LevelSet;
        private OptionRangeValued<int> _scene4LevelSet;
        private OptionRangeValued<int> _scene5LevelSet;
        private OptionRangeValued<int> _scene1ColorSet;
        private OptionRangeValued<int> _scene2ColorSet;
        private OptionRangeValued<int> _scene3ColorSet;
        private OptionRangeValued<int> _scene4ColorSet;
        private OptionRangeValued<int> _scene5ColorSet;
        private OptionRangeValued<int> _scene1Option;
        private OptionRangeValued<int> _scene2Option;
        private OptionRangeValued<int> _scene3Option;
        private OptionRangeValued<int> _scene4Option;
        private OptionRangeValued<int> _scene5Option;

        /// <summary>
        /// Enable Color Temperature Control.
        /// </summary>
        public OptionSingleValued<bool> EnableColorTemperatureControl
        {
            get { return _enableColorTemperatureControl; }
            set
            {
                // Compares the held option with the new one using !=, so assigning the same option
                // again raises no notification. Every property in this class follows this pattern.
                if (_enableColorTemperatureControl != value)
                {
                    _enableColorTemperatureControl = value;
                    // The literal has to equal the property name for listeners matching on that
                    // name. The compiler does not check it, so it must be edited by hand when a
                    // property is renamed.
                    OnPropertyChanged("EnableColorTemperatureControl");
                }
            }
        }

        /// <summary>
        /// Enable Lux Control.
        /// </summary>
        public OptionSingleValued<bool> EnableLuxControl
        {
            get { return _enableLuxControl; }
            set
            {
                if (_enableLuxControl != value)
                {
                    _enableLuxControl = value;
                    OnPropertyChanged("EnableLuxControl");
                }
            }
        }

        /// <summary>
        /// Scene 1 Level Set. 
        /// </summary>
        public OptionRangeValued<int> Scene1LevelSet
        {
            get { return _scene1LevelSet; }
            set
            {
                // Assigning null passes the != guard and is stored, and a later Reset would then
                // throw on this field. The same holds for every scene property.
                if (_scene1LevelSet != value)
                {
                    _scene1LevelSet = value;
                    OnPropertyChanged("Scene1LevelSet");
                }
            }
        }

        /// <summary>
        /// Scene 2 Level Set.
        /// </summary>
        public OptionRangeValued<int> Scene2LevelSet
        {
            get { return _scene2LevelSet; }
            set
            {
                if (_scene2LevelSet != value)
                {
                    _scene2LevelSet = value;
                    OnPropertyChanged("Scene2LevelSet");
                }
            }
        }

        /// <summary>
        /// Scene 3 Level Set. 
        /// </summary>
        public OptionRangeValued<int> Scene3LevelSet
        {
            get { return _scene3LevelSet; }
            set
            {
                if (_scene3LevelSet != value)
                {
                    _scene3LevelSet = value;
                    OnPropertyChanged("Scene3LevelSet");
                }
            }
        }

        /// <summary>
        /// Scene 4 Level Set. 
        /// </summary>
        public OptionRangeValued<int> Scene4LevelSet
        {
            get { return _scene4LevelSet; }
            set
            {
                if (_scene4LevelSet != value)
                {
                    _scene4LevelSet = value;
                    OnPropertyChanged("Scene4LevelSet");
                }
            }
        }

        /// <summary>
        /// Scene 5 Level Set. 
        /// </summary>
        public OptionRangeValued<int> Scene5LevelSet
        {
            get { return _scene5LevelSet; }
            set
            {
                if (_scene5LevelSet != value)
                {
                    _scene5LevelSet = value;
                    OnPropertyChanged("Scene5LevelSet");
                }
            }
        }

        /// <summary>
        /// Scene 1 Color Set. 
        /// </summary>
        public OptionRangeValued<int> Scene1ColorSet
        {
            get { return _scene1ColorSet; }
            set
            {
                if (_scene1ColorSet != value)
                {
                    _scene1ColorSet = value;
                    OnPropertyChanged("Scene1ColorSet");
                }
            }
        }

        /// <summary>
        /// Scene 2 Color Set. 
        /// </summary>
        public OptionRangeValued<int> Scene2ColorSet
        {
            get { return _scene2ColorSet; }
            set
            {
                if (_scene2ColorSet != value)
                {
                    _scene2ColorSet = value;
                    OnPropertyChanged("Scene2ColorSet");
                }
            }
        }

        /// <summary>
        /// Scene 3 Color Set.
        /// </summary>
        public OptionRangeValued<int> Scene3ColorSet
        {
            get { return _scene3ColorSet; }
            set
            {
                if (_scene3ColorSet != value)
                {
                    _scene3ColorSet = value;
                    OnPropertyChanged("Scene3ColorSet");
                }
            }
        }

        /// <summary>
        /// Scene 4 Color Set. 
        /// </summary>
        public OptionRangeValued<int> Scene4ColorSet
        {
            get { return _scene4ColorSet; }
            set
            {
                if (_scene4ColorSet != value)
                {
                    _scene4ColorSet = value;
                    OnPropertyChanged("Scene4ColorSet");
                }
            }
        }

        /// <summary>
        /// Scene 5 Color Set. 
        /// </summary>
        public OptionRangeValued<int> Scene5ColorSet
        {
            get { return _scene5ColorSet; }
            set
            {
                if (_scene5ColorSet != value)
                {
                    _scene5ColorSet = value;
                    OnPropertyChanged("Scene5ColorSet");
                }
            }
        }

        /// <summary>
        /// Scene 1 Option. 
        /// </summary>
        public OptionRangeValued<int> Scene1Option
        {
            get { return _scene1Option; }
            set
            {
                if (_scene1Option != value)
                {
                    _scene1Option = value;
                    OnPropertyChanged("Scene1Option");
                }
            }
        }

        /// <summary>
        /// Scene 2 Option. 
        /// </summary>
        public OptionRangeValued<int> Scene2Option
        {
            get { return _scene2Option; }
            set
            {
                if (_scene2Option != value)
                {
                    _scene2Option = value;
                    OnPropertyChanged("Scene2Option");
                }
            }
        }

        /// <summary>
        /// Scene 3 Option. 
        /// </summary>
        public OptionRangeValued<int> Scene3Option
        {
            get { return _scene3Option; }
            set
            {
                if (_scene3Option != value)
                {
                    _scene3Option = value;
                    OnPropertyChanged("Scene3Option");
                }
            }
        }

        /// <summary>
        /// Scene 4 Option. 
        /// </summary>
        public OptionRangeValued<int> Scene4Option
        {
            get { return _scene4Option; }
            set
            {
                if (_scene4Option != value)
                {
                    _scene4Option = value;
                    OnPropertyChanged("Scene4Option");
                }
            }
        }

        /// <summary>
        /// Scene 5 Option.
        /// </summary>   
        public OptionRangeValued<int> Scene5Option
        {
            get { return _scene5Option; }
            set
            {
                if (_scene5Option != value)
                {
                    _scene5Option = value;
                    OnPropertyChanged("Scene5Option");
                }
            }
        }


        #region Construction
        /// <summary>
        /// The base constructor runs first. Then each option is fetched from FactoryOption with the
        /// same fun, so all seventeen options belong to the function that owns this item.
        /// </summary>
        public FunctionItemLightDaliOptions(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // The result is converted with as. If the factory returns an object of another type
            // for this family, the field becomes null without an exception, and the failure only
            // shows up later, when Reset dereferences it.
            _enableColorTemperatureControl = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _enableLuxControl = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;

            // Options are created grouped by scene (level, colour, option), while the fields are
            // declared grouped by kind. Each call asks for a separate option, so no two fields
            // share an instance unless the factory hands back one it already holds.
            _scene1LevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene1ColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene1Option = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            _scene2LevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene2ColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene2Option = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            _scene3LevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene3ColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene3Option = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            _scene4LevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene4ColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene4Option = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;

            _scene5LevelSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene5ColorSet = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _scene5Option = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }
        #endregion

        /// <summary>
        /// RESET Function Item.
        /// </summary>
        public override void Reset()
        {
            // Clears the inherited state first, then the two switches, then the scene options
            // scene by scene. Every field has to be non-null here, or the call throws partway
            // through and leaves the later options unreset.
            base.Reset();
            _enableColorTemperatureControl.Reset();
            _enableLuxControl.Reset();

            // Scene options are reset in the same level, colour, option order used in the
            // constructor.
            _scene1LevelSet.Reset();
            _scene1ColorSet.Reset();
            _scene1Option.Reset();

            _scene2LevelSet.Reset();
            _scene2ColorSet.Reset();
            _scene2Option.Reset();

            _scene3LevelSet.Reset();
            _scene3ColorSet.Reset();
            _scene3Option.Reset();

            _scene4LevelSet.Reset();
            _scene4ColorSet.Reset();
            _scene4Option.Reset();

            _scene5LevelSet.Reset();
            _scene5ColorSet.Reset();
            _scene5Option.Reset();
        }

        /// <summary>
        /// The body is empty and does not call the base version, so this item contributes no error
        /// checks.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// The body is empty, so updating from another FunctionItem copies neither the switches nor
        /// any scene values.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
