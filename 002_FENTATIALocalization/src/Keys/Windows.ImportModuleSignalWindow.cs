namespace FENTATIA.Localization.Keys
{
    public static partial class Windows
    {
        /// <summary>
        /// Keys for importing modules and signals. Errors holds the messages for rejected or
        /// skipped rows, and Window holds the results window.
        /// </summary>
        public static class ImportModuleSignalWindow
        {
            /// <summary>
            /// Each field name equals its key string. Renaming one without the other would make the
            /// name point at a different entry.
            /// </summary>
            public static class Errors
            {
                #region Define 

                //ключ для локализации строки сообщения об ошибки при попытке чтения залоченного файла.
                public static readonly Key LockedFile = "LockedFile";
                //ключ для локализации строки сообщения об ошибки при попытке получения данных о модуле по указанному Part Number.
                public static readonly Key UnknownPartnumber = "UnknownPartnumber";
                //ключ для локализации строки сообщения об ошибки при попытке использования некорреткного индекса SIN.
                public static readonly Key InvalidSin = "InvalidSin";
                //ключ для локализации строки сообщения об ошибки при попытке использовать имя локации, которое содержит запрещенные для иени файла символы.
                public static readonly Key InvalidLocation = "InvalidLocation";
                //ключ для локализации строки сообщения об ошибки при попытке использовать неизвестное направление сигнала.
                public static readonly Key InvalidDirection = "InvalidDirection";
                //ключ для локализации строки сообщения об ошибки при попытке использовать некорректную строку для определения адреса модуля.
                public static readonly Key InvalidOrdinal = "InvalidOrdinal";
                //ключ для локализации строки сообщения об ошибки при попытке использовать уже используемый индекс SIN.
                public static readonly Key DuplicateSin = "DuplicateSin";
                //ключ для локализации строки сообщения об пропуске строки для создания модуля.
                public static readonly Key SkipModule = "SkipModule";
                //ключ для локализации строки сообщения об пропуске строки для создания модуля, если модуль с таким адресом уже добавлен или существует.
                public static readonly Key SkipModuleAlreadyPresent = "SkipModuleAlreadyPresent";
                //ключ для локализации строки сообщения об пропуске строки для создания сигнала.
                public static readonly Key SkipSignal = "SkipSignal";
                //ключ для локализации строки сообщения об пропуске строки для создания локации.
                public static readonly Key SkipLocation = "SkipLocation";
                //ключ для локализации строки сообщения об ошибки при попытке использовать запись о субмастере, который для добавления на сеть.
                public static readonly Key SubMasterWithoutNetwork = "SubMasterWithoutNetwork";
                //ключ для локализации строки сообщения об ошибки при попытке добавить субмастер на не-ARCNET сеть.
                public static readonly Key SubMasterNotAllowed = "SubMasterNotAllowed";
                //ключ для локализации строки сообщения об общей ошибке, например, при невозможности чтения файла.
                public static readonly Key SomeErrorHasOccurred = "SomeErrorHasOccurred";
                //ключ для локализации строки сообщения об ошибки в случае превышения допустимого количества сигналов в модуле.
                public static readonly Key MoreThanSignal = "MoreThanSignal";

                /// <summary>
                /// Declared after every error key. Static fields initialize in textual order, so
                /// new keys belong above this line.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    /// <summary>
                    /// Lets each error key be set from a string literal. The older key is null.
                    /// </summary>
                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }

                #endregion
            }

            /// <summary>
            /// Keys for the window that shows the import results.
            /// </summary>
            public static class Window
            {
                #region Define 

                //ключ для локализации названия окна про результатах импорта.
                public static readonly Key WindowTitle = "WindowTitle";

                //ключ для локализации строки о том, что обработка файла завершена без ошибок.
                public static readonly Key CompletedWithoutErrors = "CompletedWithoutErrors";
                //ключ для локализации строки о том, что обработка файла завершена успешно, но были созданы сообщения об ошибках.
                public static readonly Key ResultImportFile = "ResultImportFile";

                /// <summary>
                /// Declared after the keys so that it initializes after them.
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                public class Key : BaseKey
                {
                    public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

                    public static implicit operator Key(string key) => new Key(key, null);
                }

                public class StringKey : BaseStringKey
                {
                    public StringKey(string key, string str = null) : base(key, str) { }

                    public static implicit operator StringKey(string key) => new StringKey(key, null);
                }

                public class AllKey : AllKeysBase
                {
                    public AllKey() : base(false)
                    {
                    }
                }

                #endregion
            }
        }
    }
}
