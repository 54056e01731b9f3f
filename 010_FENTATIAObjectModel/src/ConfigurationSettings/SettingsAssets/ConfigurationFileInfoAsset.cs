/*
 * Asset that keeps a configuration file's full name together with an SxVersion and stores both as
 * one JSON object. The live-data hooks do nothing and no command is offered.
 */
namespace FENTATIA.ObjectModel.ConfigurationSettings.SettingsAssets
{
   using Newtonsoft.Json;
   using FENTATIA.Memento;
   using FENTATIA.Assets;
   using FENTATIA.Assets.Commands;
   using FENTATIA.ObjectModel.CommonReference;

   public class ConfigurationFileInfoAsset : AssetObject
   {
      #region Ctor destrr

      public ConfigurationFileInfoAsset(string name, bool isPersistent)
         : base(name, "AssetConfigurationFileInfo", isPersistent, true)
      {
      }

      #endregion Ctor destrr

      #region Properties ---------------------------

      public string FullFileName
      {
         get;
         set;
      }
      public SxVersion SxVersion
      {
         get;
         set;
      }
      // WARNING: add new properties only here

      #endregion Properties ------------------------

      public override string GetAsFormattedText()
      {
         // Only the members named in this anonymous object are written, so a new property must be
         // added here and to the template in SetFromFormattedText.
         return JsonConvert.SerializeObject(new { FullFileName, SxVersion });
      }

      public override void SetFromFormattedText(string encodedSource)
      {
         // The template only supplies the member types; a field missing from the JSON comes back
         // as null.
         var info = JsonConvert.DeserializeAnonymousType(encodedSource, new { FullFileName = "", SxVersion = (SxVersion)null });
         FullFileName = info.FullFileName;
         SxVersion = info.SxVersion;
      }

      public override void LiveDataClean()
      {
         //do nothing
      }

      public override void LiveDataStore()
      {
         //do nothing
      }

      public override AssetCommand GetCommand()
      {
         return null;
      }
   }
}
