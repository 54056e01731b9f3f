using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Project.Serialization.Functions
{
  /// <summary>
  ///   Clase <see cref="BaseJson"/> con la implementación de cada función del proyecto.
  /// </summary>
  public class BaseJson
  {
    /// <summary>
    /// Sets up the empty property, link and signal maps before AddSignals runs, because AddSignals
    /// fills this object.
    /// </summary>
    public BaseJson(IFunction iFun)
    {
      PartNumber = iFun.GetPartNumber();
      Properties = new Dictionary<string, JSonParameter>();
      Links = new Dictionary<string, JSonParameter>();
      Signals = new Dictionary<int, string>();

      Project.GetInstance().AddSignals(this, iFun);
    }

    /// <summary>
    ///   PartNumber de la función.
    /// </summary>
    public string PartNumber
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de los datos tipo Property de la función.
    /// </summary>
    public IDictionary<string, JSonParameter> Properties
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de los datos tipo Link de la función.
    /// </summary>
    public IDictionary<string, JSonParameter> Links
    {
      get;
      set;
    }

    /// <summary>
    ///   Lista de identificadores de las señales de la función.
    /// </summary>
    public IDictionary<int, string> Signals
    {
      get;
      set;
    }
  }
}
