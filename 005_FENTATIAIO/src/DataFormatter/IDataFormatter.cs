using System.Collections.Generic;

namespace FENTATIA.IO.DataFormatter
{
    /// <summary>
    /// Writes and reads the typed values of a command message, in wire order.
    /// </summary>
    public interface IDataFormatter
    {
        void WriteObjectAs<T>(T obj);

        void WriteCollectionOf<T>(ICollection<T> collection);

        void WriteHastTableOf<K, T>(IDictionary<K, T> hashTable);

        T ReadObjectAs<T>();

        void ReadCollectionOf<T>(ICollection<T> collection);

        void ReadHashTableOf<K, T>(IDictionary<K, T> hashTable);

        bool MoreInputDataAvailable();

        DataType NextDataType();
    }
}
