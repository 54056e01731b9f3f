/*
 * Singleton factory that builds option models from their system name. Both GetOption overloads end
 * in a switch that creates the matching options class for an element id and context, then casts it
 * to T. An unknown name returns null. So does a T that the created object is not.
 */
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;

namespace FENTATIA.ObjectModel.OptionModels
{
    public class OptionsFactory : IOptionFactory
    {
        /// <summary>
        /// Esta parte es el single-ton de la factoria
        /// </summary>
        private static readonly OptionsFactory _repo;

        /// <summary>
        /// construccion estatica
        /// </summary>
        static OptionsFactory()
        {
            // The static constructor runs once, before the class is first used, so Instance is
            // already set by the time any caller reads it.
            if (_repo == null)
            {
                _repo = new OptionsFactory();
            }
        }

        /// <summary>
        /// Esta propiedad es parte del single-ton
        /// </summary>
        public static OptionsFactory Instance { get { return _repo; } }

        public T GetOption<T>(OptionIdentifier optId, bool isPersistent = true)
            where T : OptionBase
        {
            // The identifier's OwnerId is used as the element id.
            return GetOption<T>(optId.OwnerId, optId.SystemName, optId.Context, isPersistent);
        }

        public T GetOption<T>(int elementId, string optionSystemName, string context, bool isPersistent = true)
            where T : OptionBase
        {
            OptionBase option = null;
            switch (optionSystemName)
            {
                case "Options.CarParkCounterModule":
                    option = new CarParkCounterModuleOptions(elementId, context, isPersistent);
                    break;

                case "Options.CarParkIndicatorModule":
                    option = new CarParkIndicatorModuleOptions(elementId, context, isPersistent);
                    break;

                // This key produces CarParkLaneModuleOptions, so the key name and the class name
                // do not match.
                case "Options.CarParkIndoorModule":
                    option = new CarParkLaneModuleOptions(elementId, context, isPersistent);
                    break;

                case "Options.CarParkDisplayModule":
                    option = new CarParkDisplayModuleOptions(elementId, context, isPersistent);
                    break;

                case "Options.LoRaModule":
                    option = new LoRaModuleOptions(elementId, context, isPersistent);
                    break;

                case "Options.LoRaSignal":
                    option = new LoRaSignalOptions(elementId, context, isPersistent);
                    break;

                case "Options.FireDamperModule":
                    option = new FireDamperModuleOptions(elementId, context, isPersistent);
                    break;
            }
            // For example, GetOption<LoRaSignalOptions>(5, "Options.LoRaModule", ctx) builds a
            // LoRaModuleOptions, and the as cast then returns null.
            return option as T;
        }

        #region Implementation of INamedObject

        public string SystemName
        {
            // Fixed name that the factory reports for INamedObject.
            get { return "UWP.ObjectModel.OptionModels.OptionsFactory"; }
        }

        #endregion Implementation of INamedObject
    }
}
