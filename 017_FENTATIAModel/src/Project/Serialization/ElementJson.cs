using System.Collections.Generic;
using NLog;
using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.Model.Project.Serialization
{
  #region CLASS:ElementJson - Class with implementation of devices and settings of an installation

  /// <summary>
  ///  Class with implementation of all settings of an installation
  /// </summary>
  public class ElementJson
  {
    #region CONSTRUCTOR

    /// <summary>
    ///   Creacion de una nueva instancia de la clase <see cref="ElementJson"/>.
    /// </summary>
    public ElementJson()
    {
      // The three element maps start empty so callers can add entries without a null check; the
      // settings objects and the totals are left null and zero until assigned.
      Modules = new Dictionary<int, ModuleJson>();
      Functions = new Dictionary<int, FunctionJson>();
      Locations = new Dictionary<int, LocationJson>();
    }

    #endregion CONSTRUCTOR

    #region SETTINGS


    /// <summary>
    /// Application settings of the installation, serialized as given; null until a caller assigns
    /// it.
    /// </summary>
    public DataApp App
    {
      get;
      set;
    }

    public DataRecovery Backup
    {
      get;
      set;
    }

    public DataInfo Info
    {
      get;
      set;
    }

    public DataModem Modem
    {
      get;
      set;
    }

    public DataMail Mail
    {
      get;
      set;
    }

    public DataSentilo Sentilo
    {
      get;
      set;
    }

    #endregion SETTINGS

    #region ELEMENTS

    public IDictionary<int, ModuleJson> Modules
    {
      get;
      set;
    }

    public IDictionary<int, FunctionJson> Functions
    {
      get;
      set;
    }

    public IDictionary<int, LocationJson> Locations
    {
      get;
      set;
    }

    #endregion ELEMENTS

    #region COUNTING

    /// <summary>
    /// Totals are set by the caller and are not derived from the maps, so they can differ from
    /// Modules.Count and the other counts.
    /// </summary>
    public int TotalModule
    {
      get;
      set;
    }

    public int TotalFunction
    {
      get;
      set;
    }

    public int TotalLocation
    {
      get;
      set;
    }

    #endregion COUNTING
  }

  #endregion CLASS:ElementJson - Class with implementation of devices and settings of an installation

  #region CLASS:FunctionJson - Class with implementation of each function of the project

  /// <summary>
  ///   Clase <see cref="FunctionJson"/> con la implementación de cada función del proyecto.
  /// </summary>
  public class FunctionJson
  {
    /// <summary>
    /// Builds the serialized form of a function and, as a side effect, writes the parent location,
    /// parent module and provider ids into the function's own name property.
    /// </summary>
    public FunctionJson(IFunction iFun)
    {
      // These ids must be written before GetPropertyObject reads PropName, or the serialized name
      // would carry the previous ids. A null ParentLoc, ParentMod or Provider throws here.
      iFun.PropName.ParentLocId.Value = iFun.ParentLoc.UId;
      iFun.PropName.ParentModId.Value = iFun.ParentMod.UId;
      iFun.PropName.ProviderId.Value = iFun.Provider.UId;

      PropertyName = Project.GetInstance().GetPropertyObject(iFun.PropName);

      Signals = new Dictionary<int, SignalJson>();

      // Unlike modules and groups, a function serializes every signal, whether used or not.
      foreach(KeyValuePair<string, ISignal> item in iFun.SignalList) {
        // Keyed by signal UId; two signals with the same UId make Add throw.
        Signals.Add(item.Value.UId, new SignalJson(item.Value));
      }
    }

    /// <summary>
    ///   Nombre, descripción y posicion de la función.
    /// </summary>
    public JSonParameter PropertyName
    {
      get;
      set;
    }
    

    /// <summary>
    ///   Lista de las señales de la función.
    /// </summary>
    public IDictionary<int, SignalJson> Signals
    {
      get;
      set;
    }
  }

  #endregion CLASS:FunctionJson - Class with implementation of each function of the project

  #region CLASS:GroupJson - Class with implementation of each group of the project

  /// <summary>
  ///  CLass <see cref="GroupJson"/> con la implementación de cada grupo del proyecto.
  /// </summary>
  public class GroupJson
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Builds a group, its used signals and, recursively, all its subgroups; it also writes the
    /// parent and provider ids into the group's name property.
    /// </summary>
    public GroupJson(IGroup iGrp)
    {
      iGrp.PropName.ParentLocId.Value = iGrp.ParentLoc.UId;
      iGrp.PropName.ParentModId.Value = iGrp.ParentMod.UId;
      iGrp.PropName.ProviderId.Value = iGrp.Provider.UId;

      PropertyName = Project.GetInstance().GetPropertyObject(iGrp.PropName);
      PropertyGroup = Project.GetInstance().GetPropertyObject(iGrp.GetGroupProperty());

      // An empty default name does not stop serialization; it is only logged as a "Compile" error
      // against the group's UId.
      if(string.IsNullOrEmpty(iGrp.PropName.DefName.Value)) {
        Logger.AddError(GetMessageWithElement(FENTATIA.Localization.Keys.Logger.Errors.lgrErrDefaultEmpty, iGrp), new[] { "Compile" }, null, iGrp.UId);
      }

      Signals = new Dictionary<int, SignalJson>();

      foreach(KeyValuePair<string, ISignal> item in iGrp.SignalList) {
        // Signals whose used status is zero are left out of the output.
        if(item.Value.GetUsedStatus() != 0) {
          Signals.Add(item.Value.UId, new SignalJson(item.Value));
        }
      }

      Groups = new Dictionary<int, GroupJson>();

      // Each subgroup recurses through this constructor, so a group that reaches itself through
      // GroupList never ends.
      foreach(KeyValuePair<string, IGroup> item in iGrp.GroupList) {
        Groups.Add(item.Value.UId, new GroupJson(item.Value));
      }
    }

    /// <summary>
    ///   Nombre, descripción y posicion del grupo.
    /// </summary>
    public JSonParameter PropertyName
    {
      get;
      set;
    }

    public JSonParameter PropertyGroup
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de las señales del grupo.
    /// </summary>
    public IDictionary<int, SignalJson> Signals
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de los subgrupos del grupo.
    /// </summary>
    public IDictionary<int, GroupJson> Groups
    {
      get;
      set;
    }

    /// <summary>
    /// Prefixes the message with family index, name and UId so the error can be traced to its
    /// element; with a null element the message is returned unchanged.
    /// </summary>
    private static string GetMessageWithElement(string msg, IElement iEle)
    {
      if(iEle != null) {
        return $"{iEle.GetFamilyIndex()} {iEle.PropName.Name.Value} [Id={iEle.UId}] " + msg;
      }

      return msg;
    }
  }

  #endregion CLASS:GroupJson - Class with implementation of each group of the project

  #region CLASS:LocationJson - Class with implementation of each location of the project

  /// <summary>
  ///   Clase <see cref="LocationJson"/> con la implementación de cada location del proyecto.
  /// </summary>
  public class LocationJson
  {
    /// <summary>
    /// Only the name property is serialized for a location, after its parent and provider ids have
    /// been written into it.
    /// </summary>
    public LocationJson(ILocation iLoc)
    {
      iLoc.PropName.ParentLocId.Value = iLoc.ParentLoc.UId;
      iLoc.PropName.ParentModId.Value = iLoc.ParentMod.UId;
      iLoc.PropName.ProviderId.Value = iLoc.Provider.UId;

      PropertyName = Project.GetInstance().GetPropertyObject(iLoc.PropName);
    }

    /// <summary>
    ///  Nombre, descripción y posicion de la location.
    /// </summary>
    public JSonParameter PropertyName
    {
      get;
      set;
    }
  }

  #endregion CLASS:LocationJson - Class with implementation of each location of the project

  #region CLASS:ModuleJson - Class with implementation of each module of the project

  /// <summary>
  ///  Clase <see cref="ModuleJson"/> con la implementación de cada módulo del proyecto.
  /// </summary>
  public class ModuleJson
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Builds a module with its addresses, properties, used signals and groups, writing the parent
    /// and provider ids into its name property first.
    /// </summary>
    public ModuleJson(IModule iMod)
    {
      NetFamily = iMod.NetFamily.ToString();
      Family = iMod.Family.ToString();

      // Sin and Sa are read before any property object is built; they do not depend on the ids
      // written below.
      Sin = iMod.GetSinInt();
      Sa = iMod.GetShortAddress();

      iMod.PropName.ParentLocId.Value = iMod.ParentLoc.UId;
      iMod.PropName.ParentModId.Value = iMod.ParentMod.UId;
      iMod.PropName.ProviderId.Value = iMod.Provider.UId;

      PropertyName = Project.GetInstance().GetPropertyObject(iMod.PropName);
      PropertyStatus = Project.GetInstance().GetPropertyObject(iMod.GetStatusProperty());
      PropertyAdvance = Project.GetInstance().GetPropertyObject(iMod.GetGlobalProperty());

      Signals = new Dictionary<int, SignalJson>();

      // A missing default name is logged as a "Compile" error, but the module is still serialized
      // in full.
      if(string.IsNullOrEmpty(iMod.PropName.DefName.Value)) {
        Logger.AddError(GetMessageWithElement(FENTATIA.Localization.Keys.Logger.Errors.lgrErrDefaultEmpty, iMod), new[] { "Compile" }, null, iMod.UId);
      }

      foreach(KeyValuePair<string, ISignal> item in iMod.SignalList) {
        // Only signals with a nonzero used status are kept, as in groups.
        if(item.Value.GetUsedStatus() != 0) {
          Signals.Add(item.Value.UId, new SignalJson(item.Value));
        }
      }

      Groups = new Dictionary<int, GroupJson>();

      // Keyed by group UId; a duplicate UId makes Add throw.
      foreach(KeyValuePair<string, IGroup> item in iMod.GroupList) {
        Groups.Add(item.Value.UId, new GroupJson(item.Value));
      }
    }

    /// <summary>
    ///  Tipo de red soportada por el módulo: radio o cable.
    /// </summary>
    public string NetFamily
    {
      get;
      set;
    }

    /// <summary>
    ///  Familia del módulo.
    /// </summary>
    public string Family
    {
      get;
      set;
    }

    /// <summary>
    ///  Dirección SIN del módulo.
    /// </summary>
    public int Sin
    {
      get;
      set;
    }

    /// <summary>
    ///  Dirección SA del módulo.
    /// </summary>
    public int Sa
    {
      get;
      set;
    }

    /// <summary>
    ///   Nombre, descripción y posicion del módulo.
    /// </summary>
    public JSonParameter PropertyName
    {
      get;
      set;
    }

    /// <summary>
    ///   Estado del proveedor, batería y señal del módulo.
    /// </summary>
    public JSonParameter PropertyStatus
    {
      get;
      set;
    }

    /// <summary>
    ///   Opción avanzada para establecer timer de sondeo, skip, subcluster, repetidor y diagnosis.
    /// </summary>
    public JSonParameter PropertyAdvance
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de las señales del módulo.
    /// </summary>
    public IDictionary<int, SignalJson> Signals
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de los grupos del módulo.
    /// </summary>
    public IDictionary<int, GroupJson> Groups
    {
      get;
      set;
    }

    private static string GetMessageWithElement(string msg, IElement iEle)
    {
      if(iEle != null) {
        return $"{iEle.GetFamilyIndex()} {iEle.PropName.Name.Value} [Id={iEle.UId}] " + msg;
      }

      return msg;
    }
  }

  #endregion CLASS:ModuleJson - Class with implementation of each module of the project

  #region CLASS:PropertyJson - Class with implementation of each json property

  /// <summary>
  ///  Clase <see cref="PropertyJson"/> con la implementación de cada property json del proyecto.
  /// </summary>
  public class PropertyJson
  {
    /// <summary>
    /// With a null option both properties stay null. An option of none of the three known bases
    /// keeps its name but has a null Property.
    /// </summary>
    public PropertyJson(OptionBase opt)
    {
      if(opt != null) {
        PropertyName = opt.Identifier.SystemName;

        if(opt is ObjectModel.OptionModels.Signals.SignalOptionBase sigOpt)
          Property = sigOpt.GetSerializedParameter();
        if(opt is ObjectModel.OptionModels.Modules.ModuleOptionBase modOpt)
          Property = modOpt.GetSerializedParameter();
        if(opt is ObjectModel.OptionModels.Functions.FunctionOptionBase funOpt)
          Property = funOpt.GetSerializedParameter();
      }
    }

    public string PropertyName
    {
      get;
      set;
    }

    public JSonParameter Property
    {
      get;
      set;
    }
  }

  #endregion CLASS:PropertyJson - Class with implementation of each json property

  #region CLASS:SignalJson - Class with implementation of each signal of the project

  /// <summary>
  ///  Clase <see cref="SignalJson"/> con la implementación de cada señal del proyecto.
  /// </summary>
  public class SignalJson
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Serializes one signal; its name property gets the parent and provider ids before the
    /// property objects are built.
    /// </summary>
    public SignalJson(ISignal iSig)
    {
      ObjectType = iSig.ObjectType.ToString();

      iSig.PropName.ParentLocId.Value = iSig.ParentLoc.UId;
      iSig.PropName.ParentModId.Value = iSig.ParentMod.UId;
      iSig.PropName.ProviderId.Value = iSig.Provider.UId;

      PropertyName = Project.GetInstance().GetPropertyObject(iSig.PropName);
      PropertySignal = Project.GetInstance().GetPropertyObject(iSig.GetSignalProperty());
      PropertyAdvance = Project.GetInstance().GetPropertyObject(iSig.GetSignalAdvanceProperty());

      // Logged as a "Compile" error against the signal's UId; the signal is still returned.
      if(string.IsNullOrEmpty(iSig.PropName.DefName.Value)) {
        Logger.AddError(GetMessageWithElement(FENTATIA.Localization.Keys.Logger.Errors.lgrErrDefaultEmpty, iSig), new[] { "Compile" }, null, iSig.UId);
      }
    }

    public string ObjectType
    {
      get;
      set;
    }

    /// <summary>
    ///   Nombre, descripción y posicion de la señal.
    /// </summary>
    public JSonParameter PropertyName
    {
      get;
      set;
    }

    /// <summary>
    ///   Configuración de la señal.
    /// </summary>
    public JSonParameter PropertySignal
    {
      get;
      set;
    }

    public JSonParameter PropertyAdvance
    {
      get;
      set;
    }

    private static string GetMessageWithElement(string msg, IElement iEle)
    {
      if(iEle != null) {
        return $"{iEle.GetFamilyIndex()} {iEle.PropName.Name.Value} [Id={iEle.UId}] " + msg;
      }

      return msg;
    }
  }

  #endregion CLASS:SignalJson - Class with implementation of each signal of the project
}
