using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FENTATIA.IO.DataFormatter
{
    /// <summary>
    /// Class DataFormatter for the formatting of the data.
    /// </summary>
    internal class DataFormatter : IDataFormatter
    {
        /// <summary>
        /// The memory stream
        /// </summary>
        private readonly MemoryStream m_stream = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFormatter"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bufLen">Buffer length.</param>
        public DataFormatter(byte[] buffer, int bufLen)
        {
            // The stream covers only the first bufLen bytes of buffer and is not resizable, so
            // writing past bufLen throws.
            m_stream = new MemoryStream(buffer, 0, bufLen);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataFormatter"/> class.
        /// </summary>
        /// <param name="memoryStream">The memory stream.</param>
        public DataFormatter(MemoryStream memoryStream)
        {
            // The caller's stream is used as given and keeps its current position.
            m_stream = memoryStream;
        }

        /// <summary>
        /// Get an object type from DataType enum type.
        /// </summary>
        /// <param name="objectType">The object type.</param>
        /// <returns>Type of the data on the given object</returns>
        private static DataType ObjectTypeToDataType(Type objectType)
        {
            if (objectType == typeof(bool))
            {
                return DataType.Boolean;
            }

            if (objectType == typeof(sbyte))
            {
                return DataType.Integer8;
            }

            if (objectType == typeof(Int16))
            {
                return DataType.Integer16;
            }

            if (objectType == typeof(Int32))
            {
                return DataType.Integer32;
            }

            if (objectType == typeof(Int64))
            {
                return DataType.Integer64;
            }

            if (objectType == typeof(byte))
            {
                return DataType.Unsigned8;
            }

            if (objectType == typeof(UInt16))
            {
                return DataType.Unsigned16;
            }

            if (objectType == typeof(UInt32))
            {
                return DataType.Unsigned32;
            }

            if (objectType == typeof(UInt64))
            {
                return DataType.Unsigned64;
            }

            if (objectType == typeof(Single))
            {
                return DataType.Single;
            }

            if (objectType == typeof(Double))
            {
                return DataType.Double;
            }

            if (objectType == typeof(string))
            {
                return DataType.String;
            }

            if (objectType == typeof(char))
            {
                // A char maps to Integer8, so writing one goes through Convert.ToSByte, which
                // throws for characters above 127.
                return DataType.Integer8;
            }

            // Any type not listed here, such as a collection, gives Unknown, and the writer and
            // reader reject Unknown.
            return DataType.Unknown;
        }

        /// <summary>
        /// Write integer value to memory.
        /// </summary>
        /// <param name="value">The integer value.</param>
        /// <param name="array">The array where the value is written.</param>
        /// <param name="position">The position where to write value.</param>
        /// <param name="numBytes">Number of bytes to write.</param>
        private static void WriteIntValue(int value, byte[] array, ref int position, int numBytes)
        {
            // When numBytes is 2 the value is cut to Int16, so counts above 0x7FFF wrap, but the
            // low two bytes still equal the unsigned count. For example, 40000 is written as 0x40
            // 0x9C.
            var arr = numBytes == 2 ? BitConverter.GetBytes((Int16)value) : BitConverter.GetBytes(value);
            // The wire format is little-endian; on a big-endian host the bytes are reversed so
            // that arr[0] is still the lowest byte.
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(arr);
            }

            for (int i = 0; i < numBytes; i++)
            {
                array[position++] = arr[i];
            }
        }

        /// <summary>
        /// Creates the header data.
        /// </summary>
        /// <param name="objectType">Type of the object to create.</param>
        /// <param name="headerType">Type of the header.</param>
        /// <param name="objectsCount">The object count.</param>
        /// <returns>Byte array with the created header</returns>
        private static byte[] CreateHeaderData(DataType objectType, HeaderType headerType, int objectsCount)
        {
            //// Worst case size: 3 bytes for normal data, 5 bytes for collection headers
            var headerArray = new byte[5];
            int clipArraySize = 0;
            int position = 0;

            // A full header starts with one type byte; an element-length-only header omits it.
            if (headerType == HeaderType.FullHeader)
            {
                headerArray[position++] = (byte)objectType;
                clipArraySize++;
            }

            // Only strings and collections carry a count: 2 bytes for String, Array and HashTable,
            // and 4 bytes for the Big variants. Scalars carry no count.
            switch (objectType)
            {
                case DataType.String:
                case DataType.Array:
                case DataType.HashTable:
                    WriteIntValue(objectsCount, headerArray, ref position, 2);
                    clipArraySize += 2;
                    break;
                case DataType.BigArray:
                case DataType.BigHashTable:
                    WriteIntValue(objectsCount, headerArray, ref position, 4);
                    clipArraySize += 4;
                    break;
            }

            // The buffer is trimmed to the bytes actually written. For example, a full String
            // header is 3 bytes, a full BigArray header is 5, and a scalar without a full header
            // is empty.
            if (headerArray.Length > clipArraySize)
            {
                Array.Resize(ref headerArray, clipArraySize);
            }

            return headerArray;
        }

        /// <summary>
        /// Checks for the same data type.
        /// </summary>
        /// <param name="expectedDataType">Expected type of the data.</param>
        /// <returns>Data type</returns>
        private DataType CheckForSameDataType(DataType expectedDataType)
        {
            byte[] arr = new byte[1];
            // The type byte is consumed even when the check below throws.
            m_stream.Read(arr, 0, arr.Length);
            var foundDataType = (DataType)arr[0];

            // Passing Unknown accepts any type byte and just returns it; collection reads use
            // this.
            if (expectedDataType != DataType.Unknown && foundDataType != expectedDataType)
            {
                throw new Exception(
                        "Object type from stream doesn't match expected object type");
            }

            return foundDataType;
        }

        /// <summary>
        /// Writes the object to the memory.
        /// </summary>
        /// <typeparam name="T">Type of the object to write to memory.</typeparam>
        /// <param name="obj">The object to write to memory.</param>
        /// <param name="headerType">Type of the header to write.</param>
        private void _WriteObjectAs<T>(T obj, HeaderType headerType)
        {
            int length = 0;
            try
            {
                // obj.GetType() throws for a null value, and the catch below passes that on to the
                // caller, so a null string writes nothing.
                var objectType = ObjectTypeToDataType(obj.GetType());
                byte[] arr = null;

                switch (objectType)
                {
                    case DataType.Boolean:
                    case DataType.Integer8:
                        {
                            // A bool goes through Convert.ToSByte, so true becomes 1. GetBytes on
                            // an sbyte gives 2 bytes, and the resize keeps only the low byte.
                            arr = BitConverter.GetBytes((short)Convert.ToSByte(obj));
                            Array.Resize(ref arr, 1);
                        }

                        break;
                    case DataType.Integer16:
                        {
                            arr = BitConverter.GetBytes(Convert.ToInt16(obj));
                        }

                        break;
                    case DataType.Integer32:
                        {
                            arr = BitConverter.GetBytes(Convert.ToInt32(obj));
                        }

                        break;
                    case DataType.Integer64:
                        {
                            arr = BitConverter.GetBytes(Convert.ToInt64(obj));
                        }

                        break;
                    case DataType.Unsigned8:
                        {
                            arr = BitConverter.GetBytes((short)Convert.ToByte(obj));
                            Array.Resize(ref arr, 1);
                        }

                        break;
                    case DataType.Unsigned16:
                        {
                            arr = BitConverter.GetBytes(Convert.ToUInt16(obj));
                        }

                        break;
                    case DataType.Unsigned32:
                        {
                            arr = BitConverter.GetBytes(Convert.ToUInt32(obj));
                        }

                        break;
                    case DataType.Unsigned64:
                        {
                            arr = BitConverter.GetBytes(Convert.ToUInt64(obj));
                        }

                        break;
                    case DataType.Single:
                        {
                            arr = BitConverter.GetBytes(Convert.ToSingle(obj));
                        }

                        break;
                    case DataType.Double:
                        {
                            arr = BitConverter.GetBytes(Convert.ToDouble(obj));
                        }

                        break;
                    case DataType.String:
                        {
                            var str = Convert.ToString(obj);
                            // The length header counts characters. ASCII encoding gives one byte
                            // per character, so the header matches the byte count.
                            length = str.Length;
                            arr = Encoding.ASCII.GetBytes(str);
                        }

                        break;

                    default:
                        {
                            throw new Exception("Unknown datatype to write!");
                        }
                }

                // The value bytes are reversed on big-endian hosts to keep the little-endian
                // layout. For a string this also reverses its characters.
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(arr);
                }

                if (m_stream != null)
                {
                    // The header is written before the value. Both are skipped when an earlier
                    // step has thrown.
                    if (headerType != HeaderType.None)
                    {
                        var headerData = CreateHeaderData(objectType, headerType, length);
                        m_stream.Write(headerData, 0, headerData.Length);
                    }

                    // Nothing is written when the stream is null; the value is dropped without
                    // notice.
                    m_stream.Write(arr, 0, arr.Length);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the object from the memory stream as specified type.
        /// </summary>
        /// <typeparam name="T">The type of the object we want to read.</typeparam>
        /// <param name="headerType">Type of the header.</param>
        /// <returns>Object read from memory as specified type</returns>
        private object _ReadObjectAs<T>(HeaderType headerType)
        {
            if (m_stream == null)
            {
                throw new Exception(
                    "Cannot read from a null stream");
            }

            byte[] arr = null;
            DataType expectedObjectType = ObjectTypeToDataType(typeof(T));
            // Without a full header no type byte is read, so the caller must already know the
            // element type.
            if (headerType == HeaderType.FullHeader)
            {
                CheckForSameDataType(expectedObjectType);
            }

            switch (expectedObjectType)
            {
                case DataType.Boolean:
                case DataType.Integer8:
                case DataType.Unsigned8:
                    {
                        arr = new byte[1];
                    }

                    break;
                case DataType.Integer16:
                case DataType.Unsigned16:
                    {
                        arr = new byte[2];
                    }

                    break;
                case DataType.Integer32:
                case DataType.Unsigned32:
                    {
                        arr = new byte[4];
                    }

                    break;
                case DataType.Integer64:
                case DataType.Unsigned64:
                    {
                        arr = new byte[8];
                    }

                    break;
                case DataType.Single:
                    {
                        arr = new byte[4];
                    }

                    break;
                case DataType.Double:
                    {
                        arr = new byte[8];
                    }

                    break;
                case DataType.String:
                    {
                        arr = new byte[2];
                        m_stream.Read(arr, 0, arr.Length);
                        // The 2-byte length is read unsigned, so strings up to 65535 bytes can be
                        // read.
                        var strLength = BitConverter.ToUInt16(arr, 0);
                        arr = new byte[strLength];
                    }

                    break;

                default:
                    {
                        throw new Exception(
                                "Unknown datatype to read!");
                    }
            }

            // Stream.Read may return fewer bytes than requested at the end of the stream; the
            // count is not checked, and missing bytes stay zero.
            m_stream.Read(arr, 0, arr.Length);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(arr);
            }

            switch (expectedObjectType)
            {
                case DataType.Integer8:
                    {
                            // The single byte is widened to 2 bytes with a zero high byte, so
                            // BitConverter can decode it. Casting back to sbyte restores negative
                            // values. For example, 0xFF becomes 0x00FF, which is 255, and the cast
                            // gives -1.
                            Array.Resize(ref arr, 2);
                            return (sbyte)BitConverter.ToInt16(arr, 0);
                    }

                case DataType.Integer16:
                    {
                            return BitConverter.ToInt16(arr, 0);
                    }

                case DataType.Integer32:
                        return BitConverter.ToInt32(arr, 0);

                case DataType.Integer64:
                        return BitConverter.ToInt64(arr, 0);

                case DataType.Unsigned8:
                    {
                            Array.Resize(ref arr, 2);
                            return (byte)BitConverter.ToUInt16(arr, 0);
                    }

                case DataType.Unsigned16:
                        return BitConverter.ToUInt16(arr, 0);

                case DataType.Unsigned32:
                        return BitConverter.ToUInt32(arr, 0);

                case DataType.Unsigned64:
                        return BitConverter.ToUInt64(arr, 0);

                case DataType.Single:
                        return BitConverter.ToSingle(arr, 0);

                case DataType.Double:
                        return BitConverter.ToDouble(arr, 0);

                case DataType.String:
                        return Encoding.ASCII.GetString(arr, 0, arr.Length);

                case DataType.Boolean:
                        return BitConverter.ToBoolean(arr, 0);

                // Unknown types already threw above, so this branch is not expected to run.
                default:
                        return null;
            }
        }

        /// <summary>
        /// Reads the number items of collection.
        /// </summary>
        /// <returns>Number of items of the collection</returns>
        private int ReadNumItemsOfCollection()
        {
            var foundDataType = this.CheckForSameDataType(DataType.Unknown);
            long numItems;
            if ((foundDataType == DataType.Array) || (foundDataType == DataType.HashTable))
            {
                byte[] arr = new byte[2];
                m_stream.Read(arr, 0, arr.Length);
                numItems = BitConverter.ToUInt16(arr, 0);
            }
            else if ((foundDataType == DataType.BigArray) || (foundDataType == DataType.BigHashTable))
            {
                byte[] arr = new byte[4];
                m_stream.Read(arr, 0, arr.Length);
                numItems = BitConverter.ToUInt32(arr, 0);
            }
            else
            {
                throw new Exception(
                        "Object type from stream doesn't match expected object type");
            }

            // Every item takes at least one byte of the stream.
            if (numItems > m_stream.Length - m_stream.Position)
            {
                throw new Exception(
                        "Number of collection items exceeds the available stream data");
            }

            return (int)numItems;
        }

        /// <summary>
        /// Writes the collection header.
        /// </summary>
        /// <param name="numItems">Number of items of the collection.</param>
        /// <param name="collectionType">Type of the collection.</param>
        private void WriteCollectionHeader(int numItems, DataType collectionType)
        {
            // Counts above 65535 do not fit the 2-byte field, so the Big type with a 4-byte count
            // is used. Other collection types keep their original type.
            if (numItems > 0xffff)
            {
                switch (collectionType)
                {
                    case DataType.Array:
                        collectionType = DataType.BigArray;
                        break;

                    case DataType.HashTable:
                        collectionType = DataType.BigHashTable;
                        break;

                    default:
                        break;
                }
            }

            var arr = CreateHeaderData(collectionType, HeaderType.FullHeader, numItems);
            if (m_stream != null)
            {
                m_stream.Write(arr, 0, arr.Length);
            }
        }

        /// <summary>
        /// Writes the object to memory.
        /// </summary>
        /// <typeparam name="T">Type of the object we want to serialize.</typeparam>
        /// <param name="obj">The object to write to memory.</param>
        public void WriteObjectAs<T>(T obj)
        {
            this._WriteObjectAs(obj, HeaderType.FullHeader);
        }

        /// <summary>
        /// Writes the collection of objects to the memory.
        /// </summary>
        /// <typeparam name="T">The type of the objects.</typeparam>
        /// <param name="collection">The collection of objects.</param>
        public void WriteCollectionOf<T>(ICollection<T> collection)
        {
            this.WriteCollectionHeader(collection.Count, DataType.Array);
            var enumerator = collection.GetEnumerator();
            bool isFirst = true;
            while (enumerator.MoveNext())
            {
                // Only the first element carries a type byte; the rest rely on that type. A string
                // element still gets its own 2-byte length.
                this._WriteObjectAs(enumerator.Current, isFirst ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                isFirst = false;
            }
        }

        /// <summary>
        /// Writes the dictionary content of key and value to the memory.
        /// </summary>
        /// <typeparam name="K">The type of the key.</typeparam>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="hashTable">The dictionary options data.</param>
        public void WriteHastTableOf<K, T>(IDictionary<K, T> hashTable)
        {
            this.WriteCollectionHeader(hashTable.Count, DataType.HashTable);
            var isKey = true;
            foreach (KeyValuePair<K, T> entry in hashTable)
            {
                // The key and the value of the first entry each carry a type byte. Later entries
                // write only lengths, so every key must share one type and every value must share
                // one type.
                this._WriteObjectAs(entry.Key, isKey ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                this._WriteObjectAs(entry.Value, isKey ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                isKey = false;
            }
        }

        /// <summary>
        /// Reserves the place for object on the memory stream buffer and return its position.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <returns>Position where the object is stored.</returns>
        public long ReservePlaceFor<T>() where T : new()
        {
            // The position is taken before writing, so it points at the type byte of the
            // placeholder.
            long mempos = m_stream.Position;
            T obj = new T();
            // Only a fixed-size type gives a placeholder of known size; a new string or char has
            // no parameterless constructor and does not satisfy new().
            this._WriteObjectAs(obj, HeaderType.FullHeader);
            return mempos;
        }

        /// <summary>
        /// Writes the object from the reserved place with specified position.
        /// </summary>
        /// <typeparam name="T">Type of the object.</typeparam>
        /// <param name="obj">The object to write.</param>
        /// <param name="position">The position to write the object.</param>
        public void WriteObjectAtReservedPlace<T>(T obj, long position)
        {
            // The new value must have the same type as the placeholder, or it overwrites the bytes
            // that follow.
            m_stream.Position = position;
            this._WriteObjectAs(obj, HeaderType.FullHeader);
            // The write position returns to the end, so later writes append after the existing
            // data.
            m_stream.Seek(0, SeekOrigin.End);
        }

        /// <summary>
        /// Reads the object as specified type from memory stream.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <returns>Object as specified type</returns>
        public T ReadObjectAs<T>()
        {
            return (T)this._ReadObjectAs<T>(HeaderType.FullHeader);
        }

        /// <summary>
        /// Reads the collection of objects from the memory stream.
        /// </summary>
        /// <typeparam name="T">The type of the objects.</typeparam>
        /// <param name="collection">The collection of objects.</param>
        public void ReadCollectionOf<T>(ICollection<T> collection)
        {
            var numItems = this.ReadNumItemsOfCollection();

            if (numItems == 0)
            {
                // This assigns only the local parameter; the caller's collection keeps its old
                // contents when the count is 0.
                collection = null;
                return;
            }

            // The count has already been consumed before this throws, so the stream cannot be read
            // again from the same point.
            if (collection == null)
            {
                throw new Exception(
                        "NULL Collection passed to deserializer!");
            }

            collection.Clear();
            bool isFirst = true;
            for (int i = 0; i < numItems; i++)
            {
                T toAdd = (T)this._ReadObjectAs<T>(isFirst ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                collection.Add(toAdd);
                isFirst = false;
            }
        }

        /// <summary>
        /// Reads the collection of objects from the memory stream to the array of objects.
        /// </summary>
        /// <typeparam name="T">The type of the objects.</typeparam>
        /// <param name="arrayOfObjects">The array of objects.</param>
        /// <returns>Array of objects</returns>
        public int ReadArrayOf<T>(ref T[] arrayOfObjects)
        {
            var numItems = this.ReadNumItemsOfCollection();
            if (numItems == 0)
            {
                // The array is set to null rather than empty when the count is 0, so callers must
                // check for null.
                arrayOfObjects = null;
                return numItems;
            }

            arrayOfObjects = new T[numItems];

            bool isFirst = true;
            for (int i = 0; i < numItems; i++)
            {
                var toAdd = (T)this._ReadObjectAs<T>(isFirst ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                arrayOfObjects[i] = toAdd;
                isFirst = false;
            }

            return numItems;
        }

        /// <summary>
        /// Read the dictionary content of key and value from memory.
        /// </summary>
        /// <typeparam name="K">The type of the key.</typeparam>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="hashTable">The dictionary options data.</param>
        public void ReadHashTableOf<K, T>(IDictionary<K, T> hashTable)
        {
            var numItems = this.ReadNumItemsOfCollection();

            if (numItems == 0)
            {
                // The caller's dictionary is left unchanged, as in ReadCollectionOf.
                hashTable = null;
                return;
            }

            if (hashTable == null)
            {
                throw new Exception(
                        "NULL HashTable passed to deserializer!");
            }

            hashTable.Clear();
            bool isKey = true;
            for (int i = 0; i < numItems; i++)
            {
                var key = (K)this._ReadObjectAs<K>(isKey ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                var value = (T)this._ReadObjectAs<T>(isKey ? HeaderType.FullHeader : HeaderType.ElementLengthOnly);
                // Using the indexer means a duplicate key overwrites the earlier value instead of
                // throwing.
                hashTable[key] = value;
                isKey = false;
            }
        }

        /// <summary>
        /// Check if there are more data available on memory stream.
        /// </summary>
        /// <returns>If the data are available in memory stream or not.</returns>
        public bool MoreInputDataAvailable()
        {
            return m_stream != null && m_stream.Position < m_stream.Length;
        }

        /// <summary>
        /// Return the type of the next data in the memory stream without consuming it.
        /// </summary>
        /// <returns>Data type</returns>
        public DataType NextDataType()
        {
            if (!this.MoreInputDataAvailable())
            {
                return DataType.Unknown;
            }

            // Peeking needs to seek back one byte, so it reports Unknown on a stream that cannot
            // seek.
            if (!m_stream.CanSeek)
            {
                return DataType.Unknown;
            }

            byte[] arr = new byte[1];
            m_stream.Read(arr, 0, arr.Length);
            var location = arr[0];
            m_stream.Seek(-1, SeekOrigin.Current);
            return (DataType)location;
        }

        /// <summary>
        /// Enum HeaderType.
        /// </summary>
        private enum HeaderType
        {
            /// <summary>
            /// No type.
            /// </summary>
            None,

            /// <summary>
            /// Element length only.
            /// </summary>
            ElementLengthOnly,

            /// <summary>
            /// Full header.
            /// </summary>
            FullHeader,
        }
    }
}
