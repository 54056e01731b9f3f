/*
 * Holds the fire damper module's options: a list of selectable frame timeouts, each pairing a
 * label with a number, and an integer asset for the chosen timeout. The constructor registers both
 * assets and then calls Init. Reset calls Init again, which rebuilds the list from six fixed
 * entries and restores the selection's default. The list asset turns into JSON text and reads it
 * back, and reading merges entries by number instead of replacing the list.
 */
namespace FENTATIA.ObjectModel.OptionModels.FireDamper
{
    using FENTATIA.Assets;
    using FENTATIA.Localization.Interfaces;
    using FENTATIA.Localization.Keys;
    using FENTATIA.Memento;
    using Newtonsoft.Json;

    using System.Collections.Generic;
    using System.Linq;
    using FENTATIA.Assets.Commands;
    
    public class FireDamperModuleOptions : OptionBase
    {
        protected const string AssetFramesTimeout = "AssetFramesTimeout";
        protected const string AssetSelectedTimeout = "AssetSelectedTimeout";
        public FireDamperModuleOptions(int id, string ctx, bool isPersistent)
            : base(id, "Options.FireDamperModule", ctx)
        {
 
            var assetFrameTimeout = new AssetFrameTimeout(AssetFramesTimeout, isPersistent);
            AddManagedAsset(assetFrameTimeout);

            var assetSelectedTimeout = new AssetInt(AssetSelectedTimeout, isPersistent, isEditable: true);
            AddManagedAsset(assetSelectedTimeout);
            // Init reads both assets through their properties, so it must come after the two
            // AddManagedAsset calls.
            Init();
        }

        public AssetFrameTimeout FramesTimeout
        {
            get
            {
                return GetManagedAsset(AssetFramesTimeout) as AssetFrameTimeout;
            }
        }

        public AssetInt SelectedTimeout
        {
            get
            {
                return GetManagedAsset(AssetSelectedTimeout) as AssetInt;
            }
        }



        protected void Init()
        {
            FramesTimeout.SetDefault();
            // The range 0 to 375 spans the table's MemberValue entries, and the default 187 equals
            // the entry labelled "30 sec.". Editing the table does not update these numbers.
            SelectedTimeout.SetDefault(0, 375, 187, "Eu.None", Common.AssetContent, 0);
        }

        public override void Reset()
        {
            Init();
        }

        /// <summary>
        /// The public parameterless constructor and settable properties let Json.NET build
        /// instances while deserialising.
        /// </summary>
        public class FrameTimeoutInfo
        {

            public FrameTimeoutInfo()
            {
            }

            public string DisplayValue { get; set; }

            public int MemberValue { get; set; }
        }

        public class AssetFrameTimeout : FENTATIA.Assets.AssetObject
        {


            public AssetFrameTimeout(string name, bool isPersistent)
                : base(name, "AssetFramesTimeout", isPersistent)
            {
                FrameTimeoutInfos = new List<FrameTimeoutInfo>();
            }

            public List<FrameTimeoutInfo> FrameTimeoutInfos { get; set; }

            /// <summary>
            /// Serialises the whole list as a JSON array of DisplayValue and MemberValue objects,
            /// the format SetFromFormattedText reads back.
            /// </summary>
            public override string GetAsFormattedText()
            {
                return JsonConvert.SerializeObject(FrameTimeoutInfos);
            }

            /// <summary>
            /// Adds each parsed entry only if no entry with its MemberValue exists yet. Existing
            /// labels therefore win, and later duplicates within the same input are dropped. Text
            /// holding a JSON null yields a null list, so the loop throws.
            /// </summary>
            public override void SetFromFormattedText(string encodedSource)
            {
                State = State | AssetState.HasBeenRequested;
                foreach (var item in JsonConvert.DeserializeObject<List<FrameTimeoutInfo>>(encodedSource))
                {
                    if (!FrameTimeoutInfos.Any(f => f.MemberValue == item.MemberValue))
                    {
                        FrameTimeoutInfos.Add(item);
                    }
                }
            }


            protected override void OnSave()
            {
            }

            public override Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(Memento mem)
            {
            }

            /// <summary>
            /// Clears the list first, so repeated Reset calls do not pile up entries. The six
            /// entries go in ascending MemberValue order, from 0 to 375.
            /// </summary>
            internal void SetDefault()
            {
                FrameTimeoutInfos.Clear();
                FrameTimeoutInfos.Add(new FrameTimeoutInfo() { DisplayValue = "Disable", MemberValue = 0 });
                FrameTimeoutInfos.Add(new FrameTimeoutInfo() { DisplayValue = "5 sec.", MemberValue = 31 });
                FrameTimeoutInfos.Add(new FrameTimeoutInfo() { DisplayValue = "10 sec.", MemberValue = 62 });
                FrameTimeoutInfos.Add(new FrameTimeoutInfo() { DisplayValue = "20 sec.", MemberValue = 125 });
                FrameTimeoutInfos.Add(new FrameTimeoutInfo() { DisplayValue = "30 sec.", MemberValue = 187 });
                FrameTimeoutInfos.Add(new FrameTimeoutInfo() { DisplayValue = "60 sec.", MemberValue = 375 });

            }


            public override void LiveDataClean()
            {
            }

            public override void LiveDataStore()
            {
            }

            public override AssetCommand GetCommand()
            {
                return null;
            }
        }
    }
}
