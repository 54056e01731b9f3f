using ResourceLoader.Interfaces;

namespace FENTATIA.Model.ToolBehaviour.Tags
{
    public class DctVarItem
    {

        public string Key { get; set; }
        /// <summary>
        /// do poprawnego typowania zmiennych,
        /// </summary>
        public DctVarEnum Group { get; set; }
        /// <summary>
        /// Tłumaczona etykieta wyświetlana na UI
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Tłumaczona etykieta wyświetlana na UI grupy zmiennych np. tag: zmienna "a", Name Name="Analog Jednokierunkowy Wejście", "NameGroup": "Zmienne analogowe"
        /// </summary>
        public string NameGroup { get; set; }

        /// <summary>
        /// flaga zliczania skojarzeń zmiennych z Layoutem/Centralą/Przewoniaków
        /// </summary>
        public bool Counter;

        /// <param name="key">klucz zmiennej</param>
        public DctVarItem(string key, DctVarEnum group, ILocalizationKey name, bool counter = false)
        {
            Key = key;
            Group = group;
            // A null key yields an empty label rather than null, so the UI always gets a string.
            // The key is localized once, here, so a later change of language does not update this
            // item.
            Name = name != null ? name.Localize(null) : "";

            // Derived from the group only at construction, so assigning Group later leaves
            // NameGroup showing the old group's label.
            NameGroup = DctVarHelper.GetGroupName(group);
            Counter = counter;
        }

        /// <summary>
        /// Takes an already translated label, and counting is always off here.
        /// </summary>
        public DctVarItem(string key, DctVarEnum group, string name)
        {
            Key = key;
            Group = group;
            Name = name ?? "";

            NameGroup = DctVarHelper.GetGroupName(group);
            Counter = false;
        }
    }
}
