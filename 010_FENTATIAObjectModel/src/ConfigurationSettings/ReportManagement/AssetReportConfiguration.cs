namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
   using FENTATIA.Assets;
   using FENTATIA.Assets.Commands;
   using FENTATIA.Memento;
   using Newtonsoft.Json;
   using NLog;

   /// <summary>
   /// The Asset that represents the configuration which has a ReportConfigurationInfo type as the configuration object
   /// to export assets configuration to the system. This type of configuration corresponds to the Report Configuration,
   /// the type make it possiblet to keep track of the accounts to send exports and the scheduled times to export. 
   /// </summary>
   public class AssetReportConfiguration : AssetObject
   {
      #region ctor

      /// <summary>
      /// No logic, we do not want to have any logic in the constructor. We want,
      /// that the details are handled with the interfaces / contracts
      /// </summary>
      /// <param name="name">The name of the asset - mandatory for all assets</param>
      /// <param name="isPersistent">Is it persistent asset or is it transient</param>
      public AssetReportConfiguration(string name, bool isPersistent)
              : base(name, "AssetReportConfiguration", isPersistent, true)
      {
         // ConfigurationInfo is non-null from construction on, before any text has been loaded.
         this.ConfigurationInfo = new ReportConfigurationInfo();
      }

      /// <summary>
      /// Represent the report configuration as a json format text.
      /// </summary>
      /// <returns>A string formatted as a json for the report configuration</returns>
      public override string GetAsFormattedText()
      {
         // The whole ReportConfigurationInfo (accounts, schedule, restart flag) becomes one JSON
         // string. SetFromFormattedText reads back this same shape.
         return JsonConvert.SerializeObject(this.ConfigurationInfo);
      }

      /// <summary>
      /// Sets the report configuration from the passed in parameter, which must represent
      /// a json format containg the actual ReportConfigurationInfo type.
      /// </summary>
      /// <param name="encodedSource">The json string which represents the type of ReportConfigurationInfo</param>
      public override void SetFromFormattedText(string encodedSource)
      {
         // The asset is flagged as initialising before its content is replaced. The flag is OR'ed
         // in, so other state bits are kept.
         this.State |= AssetState.InitInProgress;
         // The deserialized object replaces the old one and is not merged into it. JSON text
         // "null" leaves ConfigurationInfo null.
         this.ConfigurationInfo = JsonConvert.DeserializeObject<ReportConfigurationInfo>(encodedSource);
      }

      /// <summary>
      /// No save
      /// </summary>
      protected override void OnSave()
      {
         //Do nothing
      }

      /// <summary>
      /// Memento: is empty, store all in the OnSave, Online storage during changes, having same content as the Disk storage.
      /// </summary>
      public override Memento CreateMemento()
      {
         //To be used in the modification tracker
         return null;
      }

      /// <summary>
      /// Settings are never restored from a memento. What is on disk is the only source.
      /// </summary>
      public override void SetMemento(Memento mem)
      {
         /* nothing in memento, but well ....
          * We do not want any memento setting being stored, the "as is" settings should be 
          * stored on disk, not in any memento.
          * This "UndoModify for the settings" was an experiment to do a "modify" of tool settings.
          * But the user never can "Undo" a settings ...
          * */
      }

      /// <summary>
      /// The report configuration
      /// </summary>
      public ReportConfigurationInfo ConfigurationInfo { get; set; }

      #endregion ctor

      internal void SetDefault()
      {

      }

      /// <summary>
      /// This asset is not sensitive to online changes
      /// </summary>
      public override void LiveDataClean()
      {
         //do nothing
      }

      /// <summary>
      /// This asset is not sensitive to online changes
      /// </summary>
      public override void LiveDataStore()
      {
         //do nothing
      }

      /// <summary>
      /// No command exists for this asset.
      /// </summary>
      public override AssetCommand GetCommand()
      {
         return null;
      }

   }
}
