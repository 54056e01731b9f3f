/*
 * Lets the user pick a function part number and a location family, then fills a DevExpress grid
 * with one column per installation function that matches both. PopulateFilters fills the
 * key-to-label dictionaries behind the function, location and area combo boxes, and the
 * constructor then preselects a function key and the None location. Building the map reads the two
 * selections, queries the installation returned by Installation.GetInstance() and adds a Name
 * column plus one column per match. The area dictionary stays bound and is emptied by the function
 * selection handler, while unbinding on apply and on closing detaches the combo boxes from their
 * dictionaries.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.Grid;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.ConsumedSignalEditor
{
    /// <summary>
    /// Fenetre de définition des signaux consommés
    /// </summary>
    public partial class ConsumedSignalEditorWindow : DevExpress.Xpf.Core.DXWindow
    {
        /// <summary>
        /// Location choices keyed by family; the None entry means no location filter when the map
        /// is built.
        /// </summary>
        private System.Collections.Generic.Dictionary<ElementFamilies, string> _dicAvailableLoc;
        /// <summary>
        /// Function choices keyed by part number string; btnBuildFunctionMap_Click compares the key
        /// with each function's PartNumber, and the value is the localization key shown as the
        /// label.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _dicAvailableFun;
        /// <summary>
        /// Area choices, shared with cmbArea by reference, so clearing this dictionary and
        /// rebinding changes that list.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> _dicAvailableArea;
        private ObservableCollection<FxCollection> _obsFunctions;

        public ConsumedSignalEditorWindow()
        {
            #region InitializeComponent
            // InitializeComponent must run first because it creates the combo boxes and grid that
            // the following lines use.
            InitializeComponent();
            #endregion

            // The dictionaries are created before PopulateFilters, which clears and adds to them
            // and would hit null references otherwise.
            _dicAvailableLoc = new System.Collections.Generic.Dictionary<ElementFamilies, string>();
            _dicAvailableFun = new System.Collections.Generic.Dictionary<string, string>();
            _dicAvailableArea = new System.Collections.Generic.Dictionary<string, string>();
            _obsFunctions = new ObservableCollection<FxCollection>();
            PopulateFilters();
            // Preselection comes after PopulateFilters so the value can be matched: with
            // SelectedValuePath "Key", the combo box selects the KeyValuePair whose Key equals
            // "FN__LGT002". Setting ElementFamilies.None means the map starts with no location
            // filter.
            cmbFunctionType.SelectedValue = "FN__LGT002";
            cmbLocation.SelectedValue = ElementFamilies.None;
        }

        /// <summary>
        /// Méthode permettant de peupler les filtres
        /// </summary>
        private void PopulateFilters()
        {
            // Clearing first lets the method run again without Dictionary.Add throwing
            // ArgumentException on keys already present; the area dictionary is not cleared here.
            _dicAvailableFun.Clear();
            _dicAvailableLoc.Clear();

            // Every key must be unique, since Add throws on a duplicate and stops the rest of the
            // filling.
            _dicAvailableFun.Add("FN__LGT002", FENTATIA.Localization.Keys.Function.Light.Standard.FunctionType);
            _dicAvailableFun.Add("FN__LGT004", FENTATIA.Localization.Keys.Function.Light.Dimmable.FunctionType);
            _dicAvailableFun.Add("FN__LGT005", FENTATIA.Localization.Keys.Function.Light.Constant.FunctionType);
            _dicAvailableFun.Add("FN__Rollerblind001", FENTATIA.Localization.Keys.Function.Rollerblind.TiltingCurtain.FunctionType);
            _dicAvailableFun.Add("FN__Rollerblind002", FENTATIA.Localization.Keys.Function.Rollerblind.SimpleCurtain.FunctionType);
            _dicAvailableFun.Add("FN__WindowControl001", FENTATIA.Localization.Keys.Function.Rollerblind.WindowControl.FunctionType);
            _dicAvailableFun.Add("FN__TempZone001", FENTATIA.Localization.Keys.Function.Temperature.Zone.FunctionType);
            _dicAvailableFun.Add("FN__TempSysCool001", FENTATIA.Localization.Keys.Function.Temperature.Cool.FunctionType);
            _dicAvailableFun.Add("FN__TempSysHeat002", FENTATIA.Localization.Keys.Function.Temperature.Heat.FunctionType);
            _dicAvailableFun.Add("FN__IntruderMain001", FENTATIA.Localization.Keys.Function.Alarm.IntruderAlarm.Group.FunctionType);
            _dicAvailableFun.Add("FN__IntruderSec002", FENTATIA.Localization.Keys.Function.Alarm.IntruderAlarm.Zone.FunctionType);
            _dicAvailableFun.Add("FN__SmokeAlarm001", FENTATIA.Localization.Keys.Function.Alarm.Smoke.FunctionType);
            _dicAvailableFun.Add("FN__WaterAlarm001", FENTATIA.Localization.Keys.Function.Alarm.Water.FunctionType);
            _dicAvailableFun.Add("FN__SIREN001", FENTATIA.Localization.Keys.Function.Alarm.Siren.FunctionType);
            _dicAvailableFun.Add("FN__SCHEDULER002", FENTATIA.Localization.Keys.Function.Scheduler.FunctionType);
            _dicAvailableFun.Add("FN__Sequence001", FENTATIA.Localization.Keys.Function.Sequence.Simple.FunctionType);
            _dicAvailableFun.Add("FN__DimmerSequence001", FENTATIA.Localization.Keys.Function.Sequence.Dimmer.FunctionType);
            _dicAvailableFun.Add("FN__Timer001", FENTATIA.Localization.Keys.Function.Timer.Delay.FunctionType);
            _dicAvailableFun.Add("FN__Timer002", FENTATIA.Localization.Keys.Function.Timer.Recycling.FunctionType);
            _dicAvailableFun.Add("FN__Timer003", FENTATIA.Localization.Keys.Function.Timer.Interval.FunctionType);
            _dicAvailableFun.Add("FN__Multigate001", FENTATIA.Localization.Keys.Function.LogicGates.FunctionType);
            _dicAvailableFun.Add("FN__AnalogComparator001", FENTATIA.Localization.Keys.Function.AnalogComparator.FunctionType);
            _dicAvailableFun.Add("FN__SimulatedHabitation001", FENTATIA.Localization.Keys.Function.Playback.FunctionType);
            _dicAvailableFun.Add("FN__FnSms001", FENTATIA.Localization.Keys.Function.Sms.FunctionType);
            _dicAvailableFun.Add("FN_Mail001", FENTATIA.Localization.Keys.Function.Mail.FunctionType);
            _dicAvailableFun.Add("FN__CarHeating001", FENTATIA.Localization.Keys.Function.CarHeating.FunctionType);
            _dicAvailableFun.Add("FN__TemperatureRegulation010", FENTATIA.Localization.Keys.Function.Temperature.Compatibility.TemperatureRegulation.FunctionType);
            _dicAvailableFun.Add("FN__LGT014", FENTATIA.Localization.Keys.Function.Light.Compatibility.Dimmable.FunctionType);
            _dicAvailableFun.Add("FN__DigitalThermostat010", FENTATIA.Localization.Keys.Function.Temperature.Compatibility.DigitalThermostat.FunctionType);
            _dicAvailableFun.Add("FN__Rollerblind010", FENTATIA.Localization.Keys.Function.Rollerblind.Compatibility.SimpleCurtain.FunctionType);
            _dicAvailableFun.Add("FN__WindowControl010", FENTATIA.Localization.Keys.Function.Rollerblind.Compatibility.WindowControl.FunctionType);
            _dicAvailableFun.Add("FN__Mzc001", FENTATIA.Localization.Keys.Function.CarPark.Mzc.FunctionType);
            _dicAvailableFun.Add("FN__Dpo001", FENTATIA.Localization.Keys.Function.CarPark.Dpo.FunctionType);
            _dicAvailableFun.Add("FN__FastDisplay001", FENTATIA.Localization.Keys.Function.CarPark.FastDisplay.FunctionType);
            _dicAvailableFun.Add("FN__FnIndicator001", FENTATIA.Localization.Keys.Function.CarPark.Indicator.FunctionType);
                      
            // A Dictionary enumerates as KeyValuePair items, so "Key" makes SelectedValue the part
            // number string and "Value" shows the label.
            this.cmbFunctionType.SelectedValuePath = "Key";
            this.cmbFunctionType.DisplayMemberPath = "Value";
            this.cmbFunctionType.ItemsSource = _dicAvailableFun;

            // None is labelled with a general UI string rather than its own enum localization.
            _dicAvailableLoc.Add(ElementFamilies.None, UILabels.None.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Application, ElementFamilies.Application.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Area, ElementFamilies.Area.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Building, ElementFamilies.Building.Localize());
            _dicAvailableLoc.Add(ElementFamilies.GenerationCnt, ElementFamilies.GenerationCnt.Localize());
            _dicAvailableLoc.Add(ElementFamilies.June, ElementFamilies.June.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Installation, ElementFamilies.Installation.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Floor, ElementFamilies.Floor.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Garden, ElementFamilies.Garden.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Generation, ElementFamilies.Generation.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Basement, ElementFamilies.Basement.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Entity, ElementFamilies.Entity.Localize());
            _dicAvailableLoc.Add(ElementFamilies.PublicSpaces, ElementFamilies.PublicSpaces.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Elevator, ElementFamilies.Elevator.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Room, ElementFamilies.Room.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Garage, ElementFamilies.Garage.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Emergency, ElementFamilies.Emergency.Localize());
            _dicAvailableLoc.Add(ElementFamilies.HotelFloor, ElementFamilies.HotelFloor.Localize());
            _dicAvailableLoc.Add(ElementFamilies.HotelArea, ElementFamilies.HotelArea.Localize());
            _dicAvailableLoc.Add(ElementFamilies.Technical, ElementFamilies.Technical.Localize());
            _dicAvailableLoc.Add(ElementFamilies.SPARE2, ElementFamilies.SPARE2.Localize());
            _dicAvailableLoc.Add(ElementFamilies.SPARE3, ElementFamilies.SPARE3.Localize());
            _dicAvailableLoc.Add(ElementFamilies.CarPark, ElementFamilies.CarPark.Localize());

            // Here the paths are set after ItemsSource; the selected value is the ElementFamilies
            // key, which btnBuildFunctionMap_Click unboxes with a cast.
            this.cmbLocation.ItemsSource = _dicAvailableLoc;
            this.cmbLocation.SelectedValuePath = "Key";
            this.cmbLocation.DisplayMemberPath = "Value";
            // The area combo box is bound to the same dictionary instance that the function
            // selection handler clears and rebinds.
            this.cmbArea.ItemsSource = _dicAvailableArea;
        }

        /// <summary>
        /// Méthode gérant la sélection du bouton de validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyChanges_Click(object sender, RoutedEventArgs e)
        {
            // Unbinding empties the function and location combo boxes, which clears their
            // selections; cmbArea stays bound until the closing handler runs.
            UnbindAll();

            this.Close();
        }

        /// <summary>
        /// Permet de délier les items source
        /// </summary>
        private void UnbindAll()
        {
            this.cmbFunctionType.ItemsSource = null;
            this.cmbLocation.ItemsSource = null;
        }

        /// <summary>
        /// Calls Installation.GetInstance() on every access instead of holding a reference, so each
        /// use sees whatever that call returns at that moment.
        /// </summary>
        private Installation CurrentInstallation
        {
            get { return Installation.GetInstance(); }

        }

        /// <summary>
        /// Méthode déclenchée par le changement de valeur dans l'item "function type"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFunctionType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The area list is emptied before any early return, so every selection change,
            // including one to null, leaves it without entries.
            _dicAvailableArea.Clear();
            var selectedValue = cmbFunctionType.SelectedValue;
            // A null SelectedValue occurs when the combo box has no selection, such as after its
            // ItemsSource is set to null on apply or closing.
            if (selectedValue == null)
            {
                return;
            }

            // The selected value is parsed and used as an installation index. The handler stops
            // unless it is numeric and the element there is an IFunction.
            int index;
            // The short-circuit || reaches the indexer only after a successful parse, and the is
            // test is false for a null element, so a null entry at that index also stops the
            // handler.
            if (!int.TryParse(selectedValue.ToString(), out index) || !(CurrentInstallation[index] is IFunction))
            {
                return;
            }
            // Dictionary raises no collection change notifications, so the combo box is set to
            // null and back to make it re-read the emptied dictionary.
            cmbArea.ItemsSource = null;
            cmbArea.ItemsSource = _dicAvailableArea;
        }

        private void DXWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The chained assignment sets all three ItemsSource properties to null, including
            // cmbArea, which UnbindAll leaves bound.
            cmbFunctionType.ItemsSource = cmbLocation.ItemsSource = cmbArea.ItemsSource = null;
        }

        private void btnBuildFunctionMap_Click(object sender, RoutedEventArgs e)
        {
            // Columns from an earlier build are removed so repeated clicks do not stack columns.
            grdControl.Columns.Clear();
            var selectedLocation = ElementFamilies.None;
            // "NONE" stands for no function selected; no key in the function dictionary equals it,
            // so only a null selection keeps this default, and then only the clear above takes
            // effect.
            var selectedFunctionType = "NONE";
            if (cmbLocation.SelectedValue != null)
            {
                // The cast unboxes the selected ElementFamilies key and depends on cmbLocation's
                // value path being "Key".
                selectedLocation = (ElementFamilies)cmbLocation.SelectedValue;
            }

            if (cmbFunctionType.SelectedValue != null)
            {
                selectedFunctionType = cmbFunctionType.SelectedValue.ToString();
            }
            // A default-constructed criteria object is passed unchanged to GetElement.
            FunctionsSearchCriteria fsc = new FunctionsSearchCriteria();

            if (selectedFunctionType != "NONE")
            {
                // The first column carries the localized Name header; function columns are
                // appended after it.
                GridColumn col = new GridColumn();
                col.Header = FENTATIA.Localization.Keys.Application.CommonEntries.Name;
                grdControl.Columns.Add(col);
                //initialisation des fonctions
                foreach (IFunction f in CurrentInstallation.GetElement(fsc))
                {
                    // The foreach casts every returned element to IFunction, so each must
                    // implement it or an InvalidCastException is thrown. Example: with
                    // "FN__LGT002" and location Room, three matching functions of which two are in
                    // rooms give three columns, Name plus those two.
                    if (selectedFunctionType == f.PartNumber)
                    {
                        //si locationFilter à None alors on remonte toutes les entités
                        if (selectedLocation == ElementFamilies.None)
                        {
                            // With location None, each function of the selected type gets a column
                            // headed by its name, in the order GetElement yields them.
                            GridColumn newCol = new GridColumn();
                            newCol.Header = f.Name;
                            grdControl.Columns.Add(newCol);
                        }
                        else
                        { 
                            // Compares the family of the function's current location with the
                            // chosen one; only an equal family adds the column.
                            if (selectedLocation == f.CurrentLocation.Family)
                            { 
                                //on ajoute la colonne dans la grid
                                GridColumn newCol = new GridColumn();
                                newCol.Header = f.Name;
                                grdControl.Columns.Add(newCol);
                            }
                        }
                    }
                }

            }
        }

        private void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {

        }
    }

    /// <summary>
    /// Holds an id and a name and raises PropertyChanged when either changes, so WPF bindings on it
    /// refresh.
    /// </summary>
    public class FxCollection : INotifyPropertyChanged
    {
        private int id;
        public int Id
        {
            get { return id; }
            set
            {
                // An equal value returns early, so setting the same id raises no event.
                if (id == value) return;
                id = value;
                RaisePropertyChanged("Id");
            }
        }

        string name;

        public string Name
        {
            get { return name; }
            set
            {
                // String == compares content, so assigning an equal string, or null over null,
                // raises no event.
                if (name == value) return;
                name = value;
                RaisePropertyChanged("Name");
            }
        }
        public FxCollection()
        {

        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when handlers are attached, passing the property name that
        /// bindings listen for.
        /// </summary>
        void RaisePropertyChanged(string fieldName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(fieldName));
        }
    }
}
