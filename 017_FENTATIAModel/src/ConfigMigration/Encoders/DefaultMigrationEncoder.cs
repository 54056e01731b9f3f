/*
 * Singleton encoder that turns an item name into its JSON string form with Json.NET, adding quotes
 * and escaping special characters; a null name becomes the text null.
 */
using System;

using Newtonsoft.Json;

namespace FENTATIA.Model.ConfigMigration.Encoders
{
    internal class DefaultMigrationEncoder : IMigrationEncoder
    {
        private DefaultMigrationEncoder()
        {
        }

        private static readonly Lazy<IMigrationEncoder> _configModel = new Lazy<IMigrationEncoder>(() =>
        {
            return new DefaultMigrationEncoder();
        });


        public static IMigrationEncoder Instance => _configModel.Value;



        public string EncodeItemForMigration(string itemName)
        {
            return JsonConvert.SerializeObject(itemName);
        }

    }
}
