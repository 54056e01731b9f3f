/*
 * Supplies the state behind the module match dialog. UpdateDataModules lists the discovered
 * modules that could stand for a reference module: submasters with the same part number, or, for
 * other modules, modules with that part number found under submasters matching the network's
 * submaster. SINs already used in the installation are left out. The user selects a row, and then
 * ConfirmCommand writes the selection into ModuleToFind while CancelCommand discards it. Both
 * commands clear ModulesSource and set IsDone, and they listen to this object's PropertyChanged to
 * re-query their enabled state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FactoryModule = FENTATIA.Model.Core.Modules.FactoryModule;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Windows.ModuleDiscoveryMatch.Commands;
using EXTERN_LABELS_COMMON = FENTATIA.Localization.Keys.Application.CommonEntries;

namespace FENTATIA.UI.Windows.ModuleDiscoveryMatch
{
    public class ModuleDiscoveryMatchViewModel : BaseViewModel
    {
        #region Nested

        /// <summary>
        /// Plain auto-properties with no change notification; bindings see new captions only when
        /// the whole Locals object is replaced.
        /// </summary>
        public class Localization
        {
            public string WindowTitle { get; set; }
            public string CmdCancelLabel { get; set; }
            public string CmdConfirmLabel { get; set; }

        }
        #endregion
        #region Fields
        private AsyncObservableCollection<ModuleDiscoveryMatchRowViewModel> modulesSource;
        //command Confirm
        private ConfirmCommand confirm;
        //command Cancel
        private CancelCommand cancel;
        private Localization locals;

        //flag used for closing the window
        private bool _isDone;
        //flag used for knowing padle is busy
        private bool _isWorking;

        private ModuleDiscoveryMatchRowViewModel _selectedModule;

        /// <summary>
        /// Stores the module that will be matched against the discovered modules
        /// </summary>        
        private IModule moduleToFind;

        #endregion
        #region ctor
        /// <summary>
        /// The commands are created first, and each subscribes to this object's PropertyChanged in
        /// its constructor, so every later property change reaches them.
        /// </summary>
        public ModuleDiscoveryMatchViewModel()
        {
            Confirm = new ConfirmCommand(this);
            Cancel = new CancelCommand(this);
            // UpdateDataModules clears this collection in place and relies on the instance created
            // here; both commands set ModulesSource to null when they run.
            ModulesSource = new AsyncObservableCollection<ModuleDiscoveryMatchRowViewModel>();
            Locals = new Localization();
            LocalizeComponent();
        }
        #endregion
        #region methods

        /// <summary>
        /// Runs once from the constructor, so the captions reflect the language active at
        /// construction.
        /// </summary>
        private void LocalizeComponent()
        {
            Locals.WindowTitle = UILabels.DiscoveryManager.Localize();
            Locals.CmdCancelLabel = EXTERN_LABELS_COMMON.Button.Cancel;
            Locals.CmdConfirmLabel = EXTERN_LABELS_COMMON.Button.Ok;
        }
        #endregion
        #region properties
        //Table of modules found
        public AsyncObservableCollection<ModuleDiscoveryMatchRowViewModel> ModulesSource
        {
            get { return modulesSource; }
            set
            {
                // Collections compare by reference here, so only assigning a different instance
                // raises the event.
                if (Equals(modulesSource, value)) return;
                modulesSource = value;
                OnPropertyChanged("ModulesSource");
            }
        }

        public ConfirmCommand Confirm
        {
            get { return confirm; }
            set
            {
                if (Equals(confirm, value)) return;
                confirm = value;
                OnPropertyChanged("Confirm");
            }
        }
        public CancelCommand Cancel
        {
            get { return cancel; }
            set
            {
                if (Equals(cancel, value)) return;
                cancel = value;
                OnPropertyChanged("Cancel");
            }
        }

        public Localization Locals
        {
            get { return locals; }
            set
            {
                if (Equals(locals, value)) return;
                locals = value;
                OnPropertyChanged("Locals");
            }
        }

        /// <summary>
        /// Both commands set this to true after they have cleared ModulesSource.
        /// </summary>
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        /// <summary>
        /// True only while UpdateDataModules is filling the list; each change makes both commands
        /// raise CanExecuteChanged.
        /// </summary>
        public bool IsWorking
        {
            get { return _isWorking; }
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                }
            }
        }

        /// <summary>
        /// Changing the selection enables or disables Confirm through its PropertyChanged handler.
        /// </summary>
        public ModuleDiscoveryMatchRowViewModel SelectedModule
        {
            get { return _selectedModule; }
            set
            {
                if (_selectedModule != value)
                {
                    _selectedModule = value;
                    OnPropertyChanged("SelectedModule");
                } 
            }
        }

        /// <summary>
        /// This is the module object that ConfirmCommand changes in place and passes to
        /// Installation.Update.
        /// </summary>
        public IModule ModuleToFind
        {
            get
            {
                return moduleToFind;
            }

            set
            {
                if (Equals(moduleToFind, value)) return;
                    moduleToFind = value;
                    OnPropertyChanged("ModuleToFind");
            }
        }


        #endregion

        /// <summary>
        /// Rebuilds ModulesSource from the discovery result for one reference module; a null module
        /// leaves the list empty, with IsWorking raised and lowered around the work.
        /// </summary>
        public void UpdateDataModules(IList<DiscoveredSubMasterModel> foundSubmasters,IModule module)
        {
            this.IsWorking = true;
            this.ModuleToFind = module;
            // Clearing first keeps rows from a previous call from piling up when the same view
            // model is reused.
            ModulesSource.Clear();            

            if (module != null)
            {
                //if the reference module is a master or a sub master
                if (module.PartNumber.IsSubmasterModule())
                {

                    // Submaster branch: each discovered submaster whose part number equals the
                    // reference module's and whose SIN is not yet in the installation becomes one
                    // row; Family, SubFamily, FwRevision and NetworkName are left unset.
                    foreach (var item in foundSubmasters)
                    {
                        //if is a module of the same part number and is not already present
                        if (item.PartNumber.Equals(module.PartNumber) && InstallationNotContainsSin(item.Sin))            
                        {
                            //add to matching modules
                            var mod = new ModuleDiscoveryMatchRowViewModel();
                            mod.PartNumber = item.PartNumber.ToUserString();
                            mod.Sin = item.Sin.ToString();
                            mod.SinHigh = item.Sin.High;
                            mod.SinMed = item.Sin.Medium;
                            mod.SinLow = item.Sin.Low;
                            // The image comes from the reference module, since discovery supplies
                            // no image of its own.
                            mod.ImagePath = module.Informations.ImageFileInfo.FullName;
                            this.ModulesSource.Add(mod);

                        }
                    }
                }
                else
                {
                    //retrieve the submaster of the given module(from our module)
                    var sub = Installation.GetInstance().NetRepos.GetNetwork(module).SubMaster;
                    //skip the 000.000 sin
                    if (!sub.FormattedSin.IsZeroSinAddress())
                    {
                        //foreach discovered sub master
                        foreach (var item in foundSubmasters)
                        {
                            //if is a submaster of the same part number as our submaster
                            if (item.PartNumber.Equals(sub.PartNumber))
                            {
                                //foreach module that this submaster hold
                                foreach (var moduleDiscovered in item.FoundModules)
                                {
                                    // Non-submaster branch: the submaster of the reference
                                    // module's network is looked up, and when its SIN is the zero
                                    // address no rows are added. Otherwise every discovered
                                    // submaster with that submaster's part number is searched, and
                                    // each found module's part number is rebuilt from family,
                                    // subfamily and firmware revision so it can be compared with
                                    // the reference module's.
                                    var partNumber = FactoryModule.GetModulePartNumber(moduleDiscovered.Family, moduleDiscovered.SubFamily, moduleDiscovered.FwRevision);
                                    //if the module found is the same part number we are looking for
                                    //and the sin is not already present
                                    if (
                                        partNumber.Equals(module.PartNumber)
                                        && InstallationNotContainsSin(moduleDiscovered.Sin)
                                        )
                                    {
                                        // Unlike submaster rows, these rows keep Family, SubFamily
                                        // and FwRevision, and ConfirmCommand uses FwRevision to
                                        // switch the module's revision.
                                        var mod = new ModuleDiscoveryMatchRowViewModel();
                                        mod.Family = moduleDiscovered.Family;
                                        mod.SubFamily = moduleDiscovered.SubFamily;
                                        mod.FwRevision = moduleDiscovered.FwRevision;
                                        // Taken from the reference module, which the check above
                                        // made equal to the rebuilt part number.
                                        mod.PartNumber = module.PartNumber.ToUserString();
                                        mod.Sin = moduleDiscovered.Sin.ToString();
                                        mod.SinHigh = moduleDiscovered.Sin.High;
                                        mod.SinMed = moduleDiscovered.Sin.Medium;
                                        mod.SinLow = moduleDiscovered.Sin.Low;
                                        mod.ImagePath = module.Informations.ImageFileInfo.FullName;
                                        // The network label shows the reference module's network,
                                        // not anything reported by discovery.
                                        mod.NetworkName = module.GetNetworkEnum().LocalizeNetwork();
                                        ModulesSource.Add(mod);
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
            // Lowering the flag makes both commands re-query, so the buttons update once the list
            // is complete.
            this.IsWorking = false;
        }

        /// <summary>
        /// Returns true when no module in the installation has a FormattedSin equal to this
        /// address's ToString text; matching is plain string equality, so both forms must be
        /// formatted the same way for a used SIN to be excluded.
        /// </summary>
        private bool InstallationNotContainsSin(SinAddress sinAddress)
        {
            return !Installation.GetInstance().AllModules.Where(p => p.FormattedSin.Equals(sinAddress.ToString())).Any();
        }
    }
}
