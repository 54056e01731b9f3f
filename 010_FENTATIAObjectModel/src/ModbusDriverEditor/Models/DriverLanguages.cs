/*
 * Maps installation-language names to driver language values and back, through one shared instance
 * that is created on first use and whose private constructor fills a fixed dictionary. The forward
 * lookup reads the dictionary by key. The reverse lookup scans it for the first pair holding a
 * value. The distinct set of values serves as the list of languages.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
  public class DriverLanguages
  {
    private static DriverLanguages _instance = null;
    public static DriverLanguages Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new DriverLanguages();
        };
        return _instance;
      }
    }
    /// <summary>
    /// Keys are installation names. Two pairs of keys share a value ("Default"/"English" and
    /// "Nederlands"/"Dutch"), so the map is not one-to-one.
    /// </summary>
    private Dictionary<string, FentatiaDriverLanguageType> _driverLanguagesMatch;

    #region ++++++++++++++++++++ PUBLIC METHODS ++++++++++++++++++++
    public IEnumerable<FentatiaDriverLanguageType> GetFentatiaDatabaseLanguages()
    {
      // Distinct folds those shared values, so the 18 entries yield 16 languages.
      return _driverLanguagesMatch.Select(l => l.Value).Distinct();
    }
    public FentatiaDriverLanguageType GetDriverLanguage(string installationLanguage)
    {
      // An unknown name leaves lang at default(FentatiaDriverLanguageType), the enum's zero value.
      // A null key makes the dictionary throw ArgumentNullException.
      _driverLanguagesMatch.TryGetValue(installationLanguage, out FentatiaDriverLanguageType lang);
      return lang;
    }
    public string GetInstallationLanguage(FentatiaDriverLanguageType driverLanguage)
    {
      // When no pair matches, FirstOrDefault gives a default pair whose Key is null, and the empty
      // check below catches it.
      string language = _driverLanguagesMatch
        .FirstOrDefault(pair => pair.Value == driverLanguage).Key;

      // The alias keys are normalised so that either key found for a shared value gives the same
      // answer. ENGLISH yields "English" whether "Default" or "English" is hit, and DUTCH yields
      // "Dutch" whether "Nederlands" or "Dutch" is hit.
      if (string.IsNullOrEmpty(language))
      {
        return "English";
      }
      else if (language == "Nederlands")
      {
        return "Dutch";
      }
      else if (language == "Default")
      {
        return "English";
      }

      return language;
    }
    #endregion

    #region ++++++++++++++++++++ PRIVATE METHODS ++++++++++++++++++++
    private DriverLanguages()
    {
      InitializeDriverLanguagesMatch();
    }
    private void InitializeDriverLanguagesMatch()
    {
      _driverLanguagesMatch = new Dictionary<string, FentatiaDriverLanguageType> { 
        { "Default"            , FentatiaDriverLanguageType.ENGLISH   }, 
        { "English"            , FentatiaDriverLanguageType.ENGLISH   }, 
        { "Deutsch"            , FentatiaDriverLanguageType.GERMAN    },
        { "Italiano"           , FentatiaDriverLanguageType.ITALIAN   },
        { "Francais"           , FentatiaDriverLanguageType.FRENCH    },
        { "Nederlands"         , FentatiaDriverLanguageType.DUTCH     }, 
        { "Dutch"              , FentatiaDriverLanguageType.DUTCH     }, 
        { "Espanol"            , FentatiaDriverLanguageType.SPANISH   },
        { "Dansk"              , FentatiaDriverLanguageType.DANSK     },
        { "Svensk"             , FentatiaDriverLanguageType.SWEDISH   },
        { "Suomi"              , FentatiaDriverLanguageType.FINNISH   },
        { "Norsk"              , FentatiaDriverLanguageType.NORWEGIAN },
        { "Greek"              , FentatiaDriverLanguageType.GREEK     },
        { "Russian"            , FentatiaDriverLanguageType.RUSSIAN   },
        { "Polish"             , FentatiaDriverLanguageType.POLISH    },
        { "TraditionalChinese" , FentatiaDriverLanguageType.CHINESE   },
        { "SimplifiedChinese"  , FentatiaDriverLanguageType.CHINESE_S },
        { "Portuguese"         , FentatiaDriverLanguageType.PORTUGUESE}};
    }
    #endregion
  }
}
