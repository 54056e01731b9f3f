using SxTOOL.Commands;

using FENTATIA.UI.Controls;

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        #region Commands in core

        /// <summary>
        /// Every command property in this file follows the same pattern. The getter returns the
        /// backing field, and the setter stores a new command and raises PropertyChanged only when
        /// the value actually differs. Bindings read the command through the getter, so replacing a
        /// command at run time only reaches the view through the setter. Writing the backing field
        /// directly would leave the bound buttons and menu items on the old command.
        /// </summary>
        public CustomizableCommand ModbusTcpOutputBridgeFx
        {
            get => am;
            set
            {
                // The static object.Equals first checks for the same reference, then null on
                // either side, then the command's own Equals. Assigning the same instance again,
                // or null when the field is already null, therefore raises no notification. This
                // keeps bindings from re-querying the command on repeated assignments.
                if (Equals(am, value)) return;
                am = value;
                // nameof keeps the notified name tied to the property, so a rename cannot silently
                // break the binding. Copies of this setter must pass their own property name, or
                // the view refreshes the wrong binding.
                OnPropertyChanged(nameof(ModbusTcpOutputBridgeFx));
            }
        }
        public CustomizableCommand RemoteModbusVariableFx
        {
            get => an;
            set
            {
                if (Equals(an, value)) return;
                an = value;
                OnPropertyChanged(nameof(RemoteModbusVariableFx));
            }
        }
        public CustomizableCommand AnalogueOutputFx
        {
            get => ao;
            set
            {
                if (Equals(ao, value)) return;
                ao = value;
                OnPropertyChanged(nameof(AnalogueOutputFx));
            }
        }
        public CustomizableCommand TwinAnalogueOutputFx
        {
            get => ap;
            set
            {
                if (Equals(ap, value)) return;
                ap = value;
                OnPropertyChanged(nameof(TwinAnalogueOutputFx));
            }
        }
        public CustomizableCommand TwinDigitalOutputFx
        {
            get => aq;
            set
            {
                if (Equals(aq, value)) return;
                aq = value;
                OnPropertyChanged(nameof(TwinDigitalOutputFx));
            }
        }
        public CustomizableCommand TwinDigitalOutputGroupFx
        {
            get => ar;
            set
            {
                if (Equals(ar, value)) return;
                ar = value;
                OnPropertyChanged(nameof(TwinDigitalOutputGroupFx));
            }
        }
        public CustomizableCommand TwinAnalogueOutputGroupFx
        {
            get => at;
            set
            {
                if (Equals(at, value)) return;
                at = value;
                OnPropertyChanged(nameof(TwinAnalogueOutputGroupFx));
            }
        }
        public CustomizableCommand HourCountingFx
        {
            get => au;
            set
            {
                if (Equals(au, value)) return;
                au = value;
                OnPropertyChanged(nameof(HourCountingFx));
            }
        }

        #endregion

        #region Commands in main program functionalities

        /// <summary>
        /// These setters raise PropertyChanged on the calling thread. Replacing a command from a
        /// background thread relies on the base view model and WPF binding to marshal the change.
        /// </summary>
        public CustomizableCommand CompileSubProject
        {
            get => av;
            set
            {
                if (Equals(av, value)) return;
                av = value;
                OnPropertyChanged(nameof(CompileSubProject));
            }
        }
        /// <summary>
        /// A single command serves both connect and disconnect. Swapping in a different instance
        /// here changes both actions for every bound control at once.
        /// </summary>
        public CustomizableCommand ConnectDisconnectToController
        {
            get => aw;
            set
            {
                if (Equals(aw, value)) return;
                aw = value;
                OnPropertyChanged(nameof(ConnectDisconnectToController));
            }
        }
        public CustomizableCommand RemoveContext
        {
            get => ax;
            set
            {
                if (Equals(ax, value)) return;
                ax = value;
                OnPropertyChanged(nameof(RemoveContext));
            }
        }
        public CustomizableCommand SendConfigurationToController
        {
            get => ay;
            set
            {
                if (Equals(ay, value)) return;
                ay = value;
                OnPropertyChanged(nameof(SendConfigurationToController));
            }
        }
        public CustomizableCommand ReceiveConfigurationFromController
        {
            get => az;
            set
            {
                if (Equals(az, value)) return;
                az = value;
                OnPropertyChanged(nameof(ReceiveConfigurationFromController));
            }
        }
        public CustomizableCommand ControllerDiscovery
        {
            get => ba;
            set
            {
                if (Equals(ba, value)) return;
                ba = value;
                OnPropertyChanged(nameof(ControllerDiscovery));
            }
        }
        public CustomizableCommand CpyDiscovery
        {
            get => bb;
            set
            {
                if (Equals(bb, value)) return;
                bb = value;
                OnPropertyChanged(nameof(CpyDiscovery));
            }
        }
        public CustomizableCommand ModulesDiscovery
        {
            get => bc;
            set
            {
                if (Equals(bc, value)) return;
                bc = value;
                OnPropertyChanged(nameof(ModulesDiscovery));
            }
        }
        public CustomizableCommand OrphanModulesDiscovery
        {
            get => bd;
            set
            {
                if (Equals(bd, value)) return;
                bd = value;
                OnPropertyChanged(nameof(OrphanModulesDiscovery));
            }
        }
        public CustomizableCommand ModuleInLocationDiscovered
        {
            get => be;
            set
            {
                if (Equals(be, value)) return;
                be = value;
                OnPropertyChanged(nameof(ModuleInLocationDiscovered));
            }
        }
        public CustomizableCommand UpdateControllerFirmware
        {
            get => bf;
            set
            {
                if (Equals(bf, value)) return;
                bf = value;
                OnPropertyChanged(nameof(UpdateControllerFirmware));
            }
        }
        public CustomizableCommand ControllerReboot
        {
            get => bg;
            set
            {
                if (Equals(bg, value)) return;
                bg = value;
                OnPropertyChanged(nameof(ControllerReboot));
            }
        }
        public CustomizableCommand ControllerResetConfiguration
        {
            get => bh;
            set
            {
                if (Equals(bh, value)) return;
                bh = value;
                OnPropertyChanged(nameof(ControllerResetConfiguration));
            }
        }
        /// <summary>
        /// The reset and factory reset commands are ordinary replaceable properties like the rest.
        /// Any confirmation or guard they need lives inside the command assigned here, not in this
        /// setter.
        /// </summary>
        public CustomizableCommand ControllerFactoryReset
        {
            get => bi;
            set
            {
                if (Equals(bi, value)) return;
                bi = value;
                OnPropertyChanged(nameof(ControllerFactoryReset));
            }
        }
        public CustomizableCommand RestoreCustom
        {
            get => bj;
            set
            {
                if (Equals(bj, value)) return;
                bj = value;
                OnPropertyChanged(nameof(RestoreCustom));
            }
        }
        public CustomizableCommand SaveCustom
        {
            get => bk;
            set
            {
                if (Equals(bk, value)) return;
                bk = value;
                OnPropertyChanged(nameof(SaveCustom));
            }
        }
        public CustomizableCommand ControllerPassword
        {
            get => bl;
            set
            {
                if (Equals(bl, value)) return;
                bl = value;
                OnPropertyChanged(nameof(ControllerPassword));
            }
        }
        public CustomizableCommand InstallationDebugWindow
        {
            get => bm;
            set
            {
                if (Equals(bm, value)) return;
                bm = value;
                OnPropertyChanged(nameof(InstallationDebugWindow));
            }
        }
        public CustomizableCommand DynDNSSetup
        {
            get => bn;
            set
            {
                if (Equals(bn, value)) return;
                bn = value;
                OnPropertyChanged(nameof(DynDNSSetup));
            }
        }
        public CustomizableCommand ImportSettings
        {
            get => bo;
            set
            {
                if (Equals(bo, value)) return;
                bo = value;
                OnPropertyChanged(nameof(ImportSettings));
            }
        }
        public CustomizableCommand ExportSettings
        {
            get => bp;
            set
            {
                if (Equals(bp, value)) return;
                bp = value;
                OnPropertyChanged(nameof(ExportSettings));
            }
        }
        public CustomizableCommand DebugFilter
        {
            get => bq;
            set
            {
                if (Equals(bq, value)) return;
                bq = value;
                OnPropertyChanged(nameof(DebugFilter));
            }
        }
        public CustomizableCommand CreateModbuscsvMap
        {
            get => br;
            set
            {
                if (Equals(br, value)) return;
                br = value;
                OnPropertyChanged(nameof(CreateModbuscsvMap));
            }
        }
        public CustomizableCommand CreateModbusFrameEditor
        {
            get => bs;
            set
            {
                if (Equals(bs, value)) return;
                bs = value;
                OnPropertyChanged(nameof(CreateModbusFrameEditor));
            }
        }
        public CustomizableCommand ModbusDriverEditor
        {
            get => bt;
            set
            {
                if (Equals(bt, value)) return;
                bt = value;
                OnPropertyChanged(nameof(ModbusDriverEditor));
            }
        }
        public CustomizableCommand ModbusConverter
        {
            get => bu;
            set
            {
                if (Equals(bu, value)) return;
                bu = value;
                OnPropertyChanged(nameof(ModbusConverter));
            }
        }
        public CustomizableCommand GenerateParameters
        {
            get => bv;
            set
            {
                if (Equals(bv, value)) return;
                bv = value;
                OnPropertyChanged(nameof(GenerateParameters));
            }
        }
        public CustomizableCommand ParameterAccessPolicies
        {
            get => bw;
            set
            {
                if (Equals(bw, value)) return;
                bw = value;
                OnPropertyChanged(nameof(ParameterAccessPolicies));
            }
        }
        public CustomizableCommand ModbusManagement
        {
            get => bx;
            set
            {
                if (Equals(bx, value)) return;
                bx = value;
                OnPropertyChanged(nameof(ModbusManagement));
            }
        }
        public CustomizableCommand ExportDriver
        {
            get => bz;
            set
            {
                if (Equals(bz, value)) return;
                bz = value;
                OnPropertyChanged(nameof(ExportDriver));
            }
        }
        public CustomizableCommand ImportDriverFromNet
        {
            get => ca;
            set
            {
                if (Equals(ca, value)) return;
                ca = value;
                OnPropertyChanged(nameof(ImportDriverFromNet));
            }
        }
        public CustomizableCommand ImportDriverFromFileSystem
        {
            get => cb;
            set
            {
                if (Equals(cb, value)) return;
                cb = value;
                OnPropertyChanged(nameof(ImportDriverFromFileSystem));
            }
        }
        public CustomizableCommand ImportDriverDctFromFileSystem
        {
            get => cc;
            set
            {
                if (Equals(cc, value)) return;
                cc = value;
                OnPropertyChanged(nameof(ImportDriverDctFromFileSystem));
            }
        }
        public CustomizableCommand ModbusTCPConnectionEditor
        {
            get => cd;
            set
            {
                if (Equals(cd, value)) return;
                cd = value;
                OnPropertyChanged(nameof(ModbusTCPConnectionEditor));
            }
        }
        public CustomizableCommand DiscoveryNetworkDevice
        {
            get => ce;
            set
            {
                if (Equals(ce, value)) return;
                ce = value;
                OnPropertyChanged(nameof(DiscoveryNetworkDevice));
            }
        }
        public CustomizableCommand CreateEdeFile
        {
            get => cf;
            set
            {
                if (Equals(cf, value)) return;
                cf = value;
                OnPropertyChanged(nameof(CreateEdeFile));
            }
        }
        /// <summary>
        /// The erase commands carry no guard at this level either. Whatever is assigned here runs
        /// directly from the bound control.
        /// </summary>
        public CustomizableCommand EraseHistoryDatabase
        {
            get => cg;
            set
            {
                if (Equals(cg, value)) return;
                cg = value;
                OnPropertyChanged(nameof(EraseHistoryDatabase));
            }
        }
        public CustomizableCommand EraseEventDatabase
        {
            get => ch;
            set
            {
                if (Equals(ch, value)) return;
                ch = value;
                OnPropertyChanged(nameof(EraseEventDatabase));
            }
        }
        public CustomizableCommand DeleteDatabaseManagement
        {
            get => ci;
            set
            {
                if (Equals(ci, value)) return;
                ci = value;
                OnPropertyChanged(nameof(DeleteDatabaseManagement));
            }
        }
        public CustomizableCommand DatabaseManagement
        {
            get => cj;
            set
            {
                if (Equals(cj, value)) return;
                cj = value;
                OnPropertyChanged(nameof(DatabaseManagement));
            }
        }
        public CustomizableCommand ReadDatabase
        {
            get => ck;
            set
            {
                if (Equals(ck, value)) return;
                ck = value;
                OnPropertyChanged(nameof(ReadDatabase));
            }
        }
        public CustomizableCommand OpenWebUrlForReports
        {
            get => cl;
            set
            {
                if (Equals(cl, value)) return;
                cl = value;
                OnPropertyChanged(nameof(OpenWebUrlForReports));
            }
        }
        #endregion

        #region Discovery View Commands

        /// <summary>
        /// The Add commands in this region are independent properties. Assigning one does not
        /// notify or update any other, except the SimpleDupline generator below.
        /// </summary>
        public CustomizableCommand AddCom1ModbusMaster
        {
            get => cm;
            set
            {
                if (Equals(cm, value)) return;
                cm = value;
                OnPropertyChanged(nameof(AddCom1ModbusMaster));
            }
        }
        public CustomizableCommand AddCom1ModbusSlave
        {
            get => cn;
            set
            {
                if (Equals(cn, value)) return;
                cn = value;
                OnPropertyChanged(nameof(AddCom1ModbusSlave));
            }
        }
        public CustomizableCommand AddCom2ModbusMaster
        {
            get => co;
            set
            {
                if (Equals(co, value)) return;
                co = value;
                OnPropertyChanged(nameof(AddCom2ModbusMaster));
            }
        }
        public CustomizableCommand AddCom2ModbusSlave
        {
            get => cp;
            set
            {
                if (Equals(cp, value)) return;
                cp = value;
                OnPropertyChanged(nameof(AddCom2ModbusSlave));
            }
        }
        public CustomizableCommand AddTCPIPModbusMaster
        {
            get => cq;
            set
            {
                if (Equals(cq, value)) return;
                cq = value;
                OnPropertyChanged(nameof(AddTCPIPModbusMaster));
            }
        }
        public CustomizableCommand AddTCPIPModbusMasterDCT
        {
            get => cr;
            set
            {
                if (Equals(cr, value)) return;
                cr = value;
                OnPropertyChanged(nameof(AddTCPIPModbusMasterDCT));
            }
        }
        public CustomizableCommand AddTCPIPModbusSlave
        {
            get => cs;
            set
            {
                if (Equals(cs, value)) return;
                cs = value;
                OnPropertyChanged(nameof(AddTCPIPModbusSlave));
            }
        }

        /// <summary>
        /// The Show and Hide commands are separate properties with separate backing fields, not one
        /// toggle. Each pair must be assigned on its own, and setting one leaves its counterpart
        /// unchanged.
        /// </summary>
        public CustomizableCommand ShowSubnetModules
        {
            get => ct;
            set
            {
                if (Equals(ct, value)) return;
                ct = value;
                OnPropertyChanged(nameof(ShowSubnetModules));
            }
        }

        public CustomizableCommand AddMasterGenerator
        {
            get => cu;
            set
            {
                if (Equals(cu, value)) return;
                cu = value;
                OnPropertyChanged(nameof(AddMasterGenerator));
            }
        }

        /// <summary>
        /// This setter raises two notifications, unlike the other commands in this file. A view
        /// element's visibility is derived from whether this command is set, so clearing or
        /// replacing it must also refresh that visibility binding.
        /// </summary>
        public CustomizableCommand AddMasterGeneratorSimpleDupline
        {
            get => cv;
            set
            {
                if (Equals(cv, value)) return;
                cv = value;
                // The visibility binding is raised first because it depends on this command, so
                // the view re-evaluates it before the command itself. Without this notification,
                // the button bound to that visibility would keep its old state after the command
                // is replaced.
                OnPropertyChanged(nameof(BindingVisibilityAddMasterGeneratorSimpleDupline));
                OnPropertyChanged(nameof(AddMasterGeneratorSimpleDupline));
            }
        }

        public CustomizableCommand AddMasterGeneratorWireless
        {
            get => cw;
            set
            {
                if (Equals(cw, value)) return;
                cw = value;
                OnPropertyChanged(nameof(AddMasterGeneratorWireless));
            }
        }

        public CustomizableCommand AddMasterGeneratorWirelessV2
        {
            get => cx;
            set
            {
                if (Equals(cx, value)) return;
                cx = value;
                OnPropertyChanged(nameof(AddMasterGeneratorWirelessV2));
            }
        }

        public CustomizableCommand AddMasterGeneratorLora
        {
            get => cy;
            set
            {
                if (Equals(cy, value)) return;
                cy = value;
                OnPropertyChanged(nameof(AddMasterGeneratorLora));
            }
        }

        public CustomizableCommand AddMasterGeneratorLoraNorthAmerica
        {
            get => cz;
            set
            {
                if (Equals(cz, value)) return;
                cz = value;
                OnPropertyChanged(nameof(AddMasterGeneratorLoraNorthAmerica));
            }
        }

        public CustomizableCommand AddMasterGeneratorCarPark
        {
            get => da;
            set
            {
                if (Equals(da, value)) return;
                da = value;
                OnPropertyChanged(nameof(AddMasterGeneratorCarPark));
            }
        }

        public CustomizableCommand AddModule
        {
            get => db;
            set
            {
                if (Equals(db, value)) return;
                db = value;
                OnPropertyChanged(nameof(AddModule));
            }
        }
        public CustomizableCommand AddLocation
        {
            get => dc;
            set
            {
                if (Equals(dc, value)) return;
                dc = value;
                OnPropertyChanged(nameof(AddLocation));
            }
        }
        public CustomizableCommand ShowModules
        {
            get => dd;
            set
            {
                if (Equals(dd, value)) return;
                dd = value;
                OnPropertyChanged(nameof(ShowModules));
            }
        }
        public CustomizableCommand ShowLocations
        {
            get => de;
            set
            {
                if (Equals(de, value)) return;
                de = value;
                OnPropertyChanged(nameof(ShowLocations));
            }
        }
        public CustomizableCommand ShowSignals
        {
            get => df;
            set
            {
                if (Equals(df, value)) return;
                df = value;
                OnPropertyChanged(nameof(ShowSignals));
            }
        }
        public CustomizableCommand ShowFunctions
        {
            get => dg;
            set
            {
                if (Equals(dg, value)) return;
                dg = value;
                OnPropertyChanged(nameof(ShowFunctions));
            }
        }

        public CustomizableCommand ShowLogs
        {
            get => dh;
            set
            {
                if (Equals(dh, value)) return;
                dh = value;
                OnPropertyChanged(nameof(ShowLogs));
            }
        }

        public CustomizableCommand HideLogs
        {
            get => di;
            set
            {
                if (Equals(di, value)) return;
                di = value;
                OnPropertyChanged(nameof(HideLogs));
            }
        }

        public CustomizableCommand HideSubnetModules
        {
            get => dj;
            set
            {
                if (Equals(dj, value)) return;
                dj = value;
                OnPropertyChanged(nameof(HideSubnetModules));
            }
        }
        public CustomizableCommand HideModules
        {
            get => dk;
            set
            {
                if (Equals(dk, value)) return;
                dk = value;
                OnPropertyChanged(nameof(HideModules));
            }
        }
        public CustomizableCommand HideLocations
        {
            get => dl;
            set
            {
                if (Equals(dl, value)) return;
                dl = value;
                OnPropertyChanged(nameof(HideLocations));
            }
        }
        public CustomizableCommand HideSignals
        {
            get => dm;
            set
            {
                if (Equals(dm, value)) return;
                dm = value;
                OnPropertyChanged(nameof(HideSignals));
            }
        }
        /// <summary>
        /// HideAll is its own command. Replacing it does not change or notify the individual Hide
        /// commands.
        /// </summary>
        public CustomizableCommand HideAll
        {
            get => dn;
            set
            {
                if (Equals(dn, value)) return;
                dn = value;
                OnPropertyChanged(nameof(HideAll));
            }
        }
        public CustomizableCommand HideFunctions
        {
            get => dp;
            set
            {
                if (Equals(dp, value)) return;
                dp = value;
                OnPropertyChanged(nameof(HideFunctions));
            }
        }
        #endregion
    }
}
