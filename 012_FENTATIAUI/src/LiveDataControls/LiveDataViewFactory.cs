/*
 * Process-wide factory for live-data views. A default instance is created once, and SetFactory can
 * swap in another implementation.
 */
using System;
using FENTATIA.Model.Reactive;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight;

namespace FENTATIA.UI.LiveDataControls
{
    public class LiveDataViewFactory : ILiveDataViewFactory
    {
        static LiveDataViewFactory()
        {
            if (Instance == null)
            {
                Instance = new LiveDataViewFactory();
            }
        }

        public static ILiveDataViewFactory Instance { get; private set; }
        public static void SetFactory(ILiveDataViewFactory factory)
        {
            Instance = factory;
        }

        /// <summary>
        /// Only the part number "FN__SmartLight" produces a view, and any other string yields null.
        /// The returned view is bound to uniqueId but not subscribed to ReactiveCollector here.
        /// </summary>
        public IReactiveView GetView(String partNumber, int uniqueId)
        {
            if (partNumber == "FN__SmartLight")
            {
                FnLiveData v = new FnLiveData();
                v.Bind(uniqueId);
                return v;
            }
            return null;
        }
    }
}
