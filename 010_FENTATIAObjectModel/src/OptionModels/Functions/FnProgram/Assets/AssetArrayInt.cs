/*
 * Holds an ordered list of integer steps as an asset. The stored copy lives in Steps and is
 * exchanged as a JSON array. Incoming values land in LiveValue and reach Steps only when
 * LiveDataStore copies them over. Memento and command factories both return null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Assets.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Assets
{
    public class AssetArrayInt : AssetObject
    {

        /// <summary>
        /// Costruttore utilizzato per creare un AssetArrayInt
        /// </summary>
        /// <param name="name">nome dell'asset</param>
        /// <param name="isPersistent">indica se l'asset è persistente quindi se memorizzato su eeprom</param>
        public AssetArrayInt(string name, bool isPersistent)
            : base(name, "ProgramRunningSteps", isPersistent)
        {
            Steps = new List<int>();
        }
        public List<int> Steps { get; set; }

        public List<int> LiveValue { get; set; }
        public override FENTATIA.Memento.Memento CreateMemento()
        {
            return null;
        }
        /// <summary>
        /// Example: Steps holding 2, 5, 7 gives the text "[2,5,7]", which SetFromFormattedText
        /// reads back into the same values.
        /// </summary>
        public override string GetAsFormattedText()
        {
            return JsonConvert.SerializeObject(Steps);            
        }
        public override AssetCommand GetCommand()
        {
            //Commado non utilizzato
            return null;
        }
        public override void LiveDataClean()
        {
            LiveValue.Clear();
        }
        public override void LiveDataStore()
        {
            // Clears and refills the existing list instance, so any holder of the Steps reference
            // sees the new values.
            Steps.Clear();
            Steps.AddRange(LiveValue.ToList());
        }
        public void UpdateLiveData(List<int> liveValue, DateTime? timestamp = null)
        {
            // Keeps the caller's list by reference. A missing timestamp falls back to local
            // DateTime.Now.
            LiveValue = liveValue;
            LiveTimeStamp = timestamp ?? DateTime.Now;
        }

        public DateTime? LiveTimeStamp { get; set; }
        public override void SetFromFormattedText(string encodedSource)
        {
            // The OR keeps any flags already set in State while adding Restored.
            State |= AssetState.Restored;

            List<int> step = JsonConvert.DeserializeObject<List<int>>(encodedSource);
            Steps.Clear();
            foreach (var item in step)
            {
                Steps.Add(item);
            }
        }
        public override void SetMemento(FENTATIA.Memento.Memento mem)
        {
        }
        protected override void OnSave()
        {
        }
    }
}
