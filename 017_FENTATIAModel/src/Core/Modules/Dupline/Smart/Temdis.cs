/*
 * Declares the concrete part-number modules of two Smart Dupline panel families and the abstract
 * dimmer base. Four temperature-display classes extend PNSHSmartIglassTemdis and four light-switch
 * classes extend PNSHSmartIglassDimmer. Each has a new and a restore constructor, plus a static
 * GetNewInstance factory that picks between them from InstanceParameter.Uid and sets
 * CurrentLocation. Its OnInit runs the base setup and then records firmware type, subfamily and
 * revision data. PNSHDimmer's GetDimmerProperty and GetIglassSignal reject null signals and
 * signals from another provider, then hand the rest to abstract hooks implemented by subclasses.
 */
using System;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    //###########################  SHG060BSLT
    internal class PNSHG060BSLT : PNSHSmartIglassTemdis
    {
        /// <summary>
        /// New-module constructor: fixes the part number and the TempDisplay element family; the
        /// network family is supplied by the base class.
        /// </summary>
        public PNSHG060BSLT()
            : base("SHG060BSLT", ElementFamilies.Module__TempDisplay)
        { }
        /// <summary>
        /// Restore constructor: same part number and family, plus the identifier to reuse.
        /// </summary>
        public PNSHG060BSLT(int idToRestore)
                   : base("SHG060BSLT", ElementFamilies.Module__TempDisplay, idToRestore)
        { }

        /// <summary>
        /// Creates or restores the module from instance parameters; callers get a fully constructed
        /// object with its location set.
        /// </summary>
        public static PNSHG060BSLT GetNewInstance(InstanceParameter instParam)
        {
            PNSHG060BSLT retObj = null;
            // A Uid with a value selects the restore constructor, so Uid = 12 gives new
            // PNSHG060BSLT(12); an empty Uid builds a new module.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG060BSLT(instParam.Uid.Value);
            else
                retObj = new PNSHG060BSLT();
            // Location is applied after construction, so both creation paths set it the same way.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// Signals and options come from the base OnInit; this override adds only firmware identity
        /// and revision rules, and must call the base first.
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            // Type family and subfamily are the identity bytes of this part; all four temdis
            // classes share the family and differ only in subfamily.
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassTemdis;
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG060BSLT;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            // The chained assignment above sets both Current and MaxFwRevision to revision 0x3, so
            // a new module starts at the highest allowed revision; the minimum is 0.
            Revision.MinFwRevision = 0;
            // Byte values become decimal text when concatenated with a string. The first entry
            // joins 0x0 and 0x1 with a comma, matching SwitchToRevision, which treats those two
            // revisions alike.
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            // Prefixing an empty string turns a single byte into its decimal text, giving separate
            // entries for 0x2 and 0x3.
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }

    //###########################  SHG060WSLT
    internal class PNSHG060WSLT : PNSHSmartIglassTemdis
    {
        /// <summary>
        /// White variant of the 060 temperature display; only the part number and subfamily differ
        /// from PNSHG060BSLT.
        /// </summary>
        public PNSHG060WSLT()
            : base("SHG060WSLT", ElementFamilies.Module__TempDisplay)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG060WSLT(int idToRestore)
                   : base("SHG060WSLT", ElementFamilies.Module__TempDisplay, idToRestore)
        { }

        public static PNSHG060WSLT GetNewInstance(InstanceParameter instParam)
        {
            PNSHG060WSLT retObj = null;
            // Chooses the restore constructor only when Uid has a value.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG060WSLT(instParam.Uid.Value);
            else
                retObj = new PNSHG060WSLT();
            // Location is set on the new object whichever constructor ran.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// Calls the base first so signals and options exist before revision data is added.
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassTemdis;
            // Subfamily is the only identity value that differs from the other temdis classes.
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG060WSLT;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            // Revision range and compatibility groups match the other temdis parts: 0x0 and 0x1 in
            // one entry, then 0x2 and 0x3 alone.
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }

    //###########################  SHG503BSLT
    internal class PNSHG503BSLT : PNSHSmartIglassTemdis
    {
        /// <summary>
        /// 503 temperature display, black variant, on the same TempDisplay family.
        /// </summary>
        public PNSHG503BSLT()
            : base("SHG503BSLT", ElementFamilies.Module__TempDisplay)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG503BSLT(int idToRestore)
                   : base("SHG503BSLT", ElementFamilies.Module__TempDisplay, idToRestore)
        { }

        public static PNSHG503BSLT GetNewInstance(InstanceParameter instParam)
        {
            PNSHG503BSLT retObj = null;
            // The Uid decides between restoring an existing identifier and building a new module.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG503BSLT(instParam.Uid.Value);
            else
                retObj = new PNSHG503BSLT();
            // Location is assigned once, after construction.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// Firmware data is set after the base OnInit has built the signal layout.
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassTemdis;
            // Same temdis firmware family with this part's own subfamily.
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG503BSLT;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            Revision.MinFwRevision = 0;
            // Compatibility entries follow the same three groups as the other temdis parts.
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }

    //###########################  SHG503WSLT
    internal class PNSHG503WSLT : PNSHSmartIglassTemdis
    {
        /// <summary>
        /// 503 temperature display, white variant.
        /// </summary>
        public PNSHG503WSLT()
            : base("SHG503WSLT", ElementFamilies.Module__TempDisplay)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG503WSLT(int idToRestore)
                   : base("SHG503WSLT", ElementFamilies.Module__TempDisplay, idToRestore)
        { }

        public static PNSHG503WSLT GetNewInstance(InstanceParameter instParam)
        {
            PNSHG503WSLT retObj = null;
            // A Uid with a value restores with that identifier; otherwise a new module is built.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG503WSLT(instParam.Uid.Value);
            else
                retObj = new PNSHG503WSLT();
            // Location is set on whichever object was built.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// Runs the base setup before recording firmware identity.
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassTemdis;
            // Subfamily distinguishes this part within the shared temdis family.
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG503WSLT;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            Revision.MinFwRevision = 0;
            // The comma-joined entry groups 0x0 and 0x1; 0x2 and 0x3 each stand alone.
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }


 
  

    /// <summary>
    /// This is the base dimmer class from which every Dimmer types should inherit from.
    /// </summary>
    internal abstract class PNSHDimmer : SmartDuplineBase
    {
        #region Constructors
        /// <summary>
        /// Generic class constructor.
        /// </summary>
        /// <param name="partNumber">Defines the catalogue number of the device.</param>
        /// <param name="family">Defines the module family</param>
        public PNSHDimmer(string partNumber, ElementFamilies family)
               : base(partNumber, family, NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// Restore constructor: forwards idToRestore with the fixed SmartDupline network family.
        /// </summary>
        public PNSHDimmer(string partNumber, ElementFamilies family, int idToRestore)
            : base(partNumber, family, idToRestore, NetworkFamilies.SmartDupline) { }
        #endregion

        #region Interface Methods
        /// <summary>
        /// returns the dimmerOptionProperty associated to the given signal.
        /// Useful for signal to definde an IGlass Brightness flag in the output
        /// command (in case of dimmer module, the module will check the given 
        /// signal)
        /// </summary>
        ///   <param name="dimmerOutVirtualGroupSignal">the signal to be verified</param>
        public FENTATIA.Model.Options.OptionDimmerModule GetDimmerProperty(ISignal dimmerOutVirtualGroupSignal)
        {
            // validation check
            if (dimmerOutVirtualGroupSignal == null)
                return null;
            // Ownership check: the signal's provider UId must equal this module's UId, so a signal
            // from another module yields null instead of reaching the hook.
            if (dimmerOutVirtualGroupSignal.Provider.UId != this.UId)
                return null;

            // The as cast hands null to OnGetDimmerProperty when the signal is not a ModuleSignal,
            // so implementations must accept null.
            return OnGetDimmerProperty(dimmerOutVirtualGroupSignal as ModuleSignal);
        }

        /// <summary>
        /// returns the Iglass signal associated to the given signal.
        /// </summary>
        ///   <param name="dimmerOutVirtualGroupSignal">the signal to be verified</param>
        public ISignal GetIglassSignal(ISignal dimmerOutVirtualGroupSignal)
        {
            // validation check
            if (dimmerOutVirtualGroupSignal == null)
                return null;
            // Same provider check as GetDimmerProperty: only this module's own signals reach the
            // hook.
            if (dimmerOutVirtualGroupSignal.Provider.UId != this.UId)
                return null;

            // OnGetIglassSignal receives null when the signal passes the checks but is not a
            // ModuleSignal.
            return OnGetIglassSignal(dimmerOutVirtualGroupSignal as ModuleSignal);
        }
        #endregion
        #region abstract Methods
        /// <summary>
        /// subclass specific event abstract function for GetIglassSignal() method
        /// </summary>
        /// <param name="dimmerOutVirtualGroupSignal">the signal to be verified</param>
        public abstract ModuleSignal OnGetIglassSignal(ModuleSignal dimmerOutVirtualGroupSignal);

        /// <summary>
        ///  subclass specific event abstract function for GetDimmerProperty() method
        /// </summary>
        public abstract FENTATIA.Model.Options.OptionDimmerModule OnGetDimmerProperty(ModuleSignal dimmerOutVirtualGroupSignal);


        #endregion
    }

    //###########################  SHG503WSLD

    /// <summary>
    /// The implementation of SHG503 Module.
    /// </summary>
    internal class PNSHG503WSLD : PNSHSmartIglassDimmer
    {
        /// <summary>
        /// 503 light switch, white variant, registered under the LightSwitch element family.
        /// </summary>
        public PNSHG503WSLD()
            : base("SHG503WSLD",
                     ElementFamilies.Module__LightSwitch)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG503WSLD(int idToRestore)
            : base("SHG503WSLD",
                     ElementFamilies.Module__LightSwitch, idToRestore)
        { }

        /// <summary>
        /// Factory Method 
        /// </summary>
        public static PNSHG503WSLD GetNewInstance(InstanceParameter instParam)
        {
            PNSHG503WSLD retObj = null;
            // Restores with the Uid when present, otherwise creates a new module.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG503WSLD(instParam.Uid.Value);
            else
                retObj = new PNSHG503WSLD();
            // Location is applied after construction on both paths.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// OnInit Handler
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            // Identity uses the dimmer firmware family, unlike the temdis classes above, with this
            // part's own subfamily.
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassDimmer;
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG503WSLD;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            // Minimum revision 0 and maximum 0x3, with the same three compatibility groups as the
            // temdis parts.
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }

    }

    //###########################  SHG503BSLD
    /// <summary>
    /// The implementation of SHG503 Module.
    /// </summary>
    internal class PNSHG503BSLD : PNSHSmartIglassDimmer
    {
        /// <summary>
        /// 503 light switch, black variant.
        /// </summary>
        public PNSHG503BSLD()
            : base("SHG503BSLD",
                     ElementFamilies.Module__LightSwitch)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG503BSLD(int idToRestore)
            : base("SHG503BSLD",
                     ElementFamilies.Module__LightSwitch, idToRestore)
        { }

        /// <summary>
        /// Factory Method 
        /// </summary>
        public static PNSHG503BSLD GetNewInstance(InstanceParameter instParam)
        {
            PNSHG503BSLD retObj = null;
            // The Uid decides between the restore and new-module constructors.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG503BSLD(instParam.Uid.Value);
            else
                retObj = new PNSHG503BSLD();
            // Location is set once the object exists.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// OnInit Handler
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            // Dimmer firmware family with the SHG503BSLD subfamily.
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassDimmer;
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG503BSLD;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            // Revisions 0 to 0x3, grouped as 0x0/0x1, 0x2 and 0x3.
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }

    //###########################  SHG060WSLD
    /// <summary>
    /// The implementation of SHG060 Module.
    /// </summary>
    internal class PNSHG060WSLD : PNSHSmartIglassDimmer
    {
        /// <summary>
        /// 060 light switch, white variant.
        /// </summary>
        public PNSHG060WSLD()
            : base("SHG060WSLD",
                     ElementFamilies.Module__LightSwitch)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG060WSLD(int idToRestore)
            : base("SHG060WSLD",
                     ElementFamilies.Module__LightSwitch, idToRestore)
        { }

        /// <summary>
        /// Factory Method 
        /// </summary>
        public static PNSHG060WSLD GetNewInstance(InstanceParameter instParam)
        {
            PNSHG060WSLD retObj = null;
            // A Uid with a value restores that identifier; otherwise a new module is built.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG060WSLD(instParam.Uid.Value);
            else
                retObj = new PNSHG060WSLD();
            // Location is applied after construction.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// OnInit Handler
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            // Dimmer firmware family with the SHG060WSLD subfamily.
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassDimmer;
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG060WSLD;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            // Same revision range and compatibility groups as the other dimmer parts.
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }

    //########################### SHG060BSLD

    /// <summary>
    /// The implementation of SHG060 Module.
    /// </summary>
    internal class PNSHG060BSLD : PNSHSmartIglassDimmer
    {
        /// <summary>
        /// 060 light switch, black variant.
        /// </summary>
        public PNSHG060BSLD()
            : base("SHG060BSLD",
                     ElementFamilies.Module__LightSwitch)
        { }
        /// <summary>
        /// Restore path, keeping the given identifier.
        /// </summary>
        public PNSHG060BSLD(int idToRestore)
            : base("SHG060BSLD",
                     ElementFamilies.Module__LightSwitch, idToRestore)
        { }

        /// <summary>
        /// Factory Method 
        /// </summary>
        public static PNSHG060BSLD GetNewInstance(InstanceParameter instParam)
        {
            PNSHG060BSLD retObj = null;
            // Chooses the restore constructor only when Uid has a value.
            if (instParam.Uid.HasValue)
                retObj = new PNSHG060BSLD(instParam.Uid.Value);
            else
                retObj = new PNSHG060BSLD();
            // Location is set on whichever object was built.
            retObj.CurrentLocation = instParam.Location;
            return retObj;
        }

        /// <summary>
        /// OnInit Handler
        /// </summary>
        protected override void OnInit()
        {
            // Init module
            base.OnInit();
            // Dimmer firmware family with the SHG060BSLD subfamily.
            Revision.TypeFamily = (Byte)TypeFamily.FwIGlassDimmer;
            Revision.TypeSubFamily = (Byte)TypeSubFamily.SHG060BSLD;
            // the fwrev upgrades to 0x3 on 11-07-2019
            Revision.Current = (Revision.MaxFwRevision = (Byte)ModuleRevision.FwRev._0x3);
            // Revisions 0 to 0x3, with 0x0 and 0x1 sharing one compatibility entry.
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add((Byte)ModuleRevision.FwRev._0x0 + "," + (Byte)ModuleRevision.FwRev._0x1);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x2);
            Revision.Compatibility.Add("" + (Byte)ModuleRevision.FwRev._0x3);
        }
    }



}
