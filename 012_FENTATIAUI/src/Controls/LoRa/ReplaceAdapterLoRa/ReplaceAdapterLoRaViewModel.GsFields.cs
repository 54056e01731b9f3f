using System.Windows.Threading;
using FENTATIA.Extensions;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Lora;
using FENTATIA.Model.Management.Import.LoRa.LoRaObjects;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;
using FENTATIA.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.Commands;
using FENTATIA.UI.Logs;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa
{
   public partial class ReplaceAdapterLoRaViewModel
   {
      /// <summary>
      /// Holds the handle returned by the last Subscribe call; each import or confirm run
      /// overwrites it, so only the latest subscription is released on close.
      /// </summary>
      private int _evtServiceProgressionEventId;

      #region Objects

      /// <summary>
      /// The service responsible for make the import
      /// </summary>
      private static LoraManager LoRaManager
      {
         // Each access returns the shared manager instance, so Reset in one dialog affects any
         // other user of the same manager.
         get { return LoraManager.Instance; }
      }

      /// <summary>
      /// The log view model manager instance
      /// </summary>
      private static LogViewModelManager LogViewModelManager
      {
         get { return LogViewModelManager.Instance; }
      }

      /// <summary>
      /// The configuration model instance
      /// </summary>
      protected static ConfigurationModel ConfigurationModel
      {
         get { return ConfigurationModel.Instance; }
      }

      /// <summary>
      /// The current/actual installation active
      /// </summary>
      private static Installation CurrInstallation
      {
         // Read on every access rather than cached, so it always reflects whatever installation is
         // current at the time of the call.
         get { return Installation.GetInstance(); }
      }
      /// <summary>
      /// The event service
      /// </summary>
      private static IEventService _evtService
      {
         // Resolved through the factory on every access; subscribe and unsubscribe both go through
         // this getter.
         get { return FactoryEventService.GetEventService(); }
      }

      /// <summary>
      /// The configured networks repository instance
      /// </summary>
      private static ConfiguredNetworksRepository NetworkRepository
      {
         get { return ConfiguredNetworksRepository.Instance; }
      }

      /// <summary>
      /// The context helper
      /// </summary>
      protected static ContextHelper Context
      {
         // Returns the shared context helper instance on each access instead of holding its own
         // copy.
         get { return ContextHelper.GetInstance(); }
      }

      #endregion Objects
   }
}
