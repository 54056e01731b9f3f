/*
 * Persists a list of ElementStep entries, each carrying only an integer id, as a JSON array of
 * objects. It keeps no live copy: the live-data methods have empty bodies. Elements therefore
 * changes only through SetFromFormattedText or direct assignment. Memento and command factories
 * return null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Assets.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Assets
{
    public class AssetElementContainer : AssetObject
    {
        /// <summary>
        /// Costruttore utilizzato per creare un AssetElementContainer
        /// </summary>
        /// <param name="name">nome dell'asset</param>
        /// <param name="isPersistent">indica se l'asset è persistente quindi se memorizzato su eeprom</param>
        public AssetElementContainer(string name, bool isPersistent)
            : base(name, "ProgramElementsStep", isPersistent)
        {
            Elements = new List<ElementStep>();
        }
        public List<ElementStep> Elements { get; set; }
        public override FENTATIA.Memento.Memento CreateMemento()
        {
            return null;
        }
        public override string GetAsFormattedText()
        {
            // Example: two elements with ids 4 and 9 serialize as [{"id":4},{"id":9}].
            return JsonConvert.SerializeObject(Elements);
        }
        public override AssetCommand GetCommand()
        {
            //Commado non utilizzato
            return null;
        }
        public override void LiveDataClean()
        {
        }
        public override void LiveDataStore()
        {
        }
        public void UpdateLiveData(List<ElementStep> liveValue, DateTime? timestamp = null)
        {
        }

        public DateTime? LiveTimeStamp { get; set; }
        public override void SetFromFormattedText(string encodedSource)
        {
            // Marks the asset restored before parsing. It then replaces the contents of the
            // existing list rather than assigning a new one, so references to Elements stay valid.
            State |= AssetState.Restored;
            List<ElementStep> element = JsonConvert.DeserializeObject<List<ElementStep>>(encodedSource);
            Elements.Clear();
            foreach (var item in element)
            {
                Elements.Add(item);
            }
        }
        public override void SetMemento(FENTATIA.Memento.Memento mem)
        {
        }
        protected override void OnSave()
        {
        }

        /// <summary>
        /// The public parameterless constructor lets Json.NET create each entry while reading the
        /// array; "id" is the only key read or written.
        /// </summary>
        public class ElementStep
        {
            public ElementStep ()
            {
            }
            [JsonProperty(PropertyName = "id")]
            public int Id { get; set; }
        }
    }
}
