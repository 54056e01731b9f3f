/*
 * Request token holding one function row for a configuration index. All eight properties,
 * ConfigurationIndex included, have public setters, so any holder of the token can change them
 * after construction. The constructor copies its arguments one to one; CommandType is a string and
 * CommandValue is an int.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetFunctionTokenRequest : TokenRequest
    {

        public int IdFunction { get; set; }

        public int IdSxWeb { get; set; }

        public int IdGroup { get; set; }

        public string Name { get; set; }

        public string CommandType { get; set; }

        public int CommandValue { get; set; }

        public string PartNumber { get; set; }

        public int ConfigurationIndex { get; set; }

        public SetFunctionTokenRequest(int idFunction, int idSxWeb, int idGroup, string name, string commandType, int commandValue, string partNumber, int configurationIndex)
        {
            this.IdFunction = idFunction;
            this.IdSxWeb = idSxWeb;
            this.IdGroup = idGroup;
            this.Name = name;
            this.CommandType = commandType;
            this.CommandValue = commandValue;
            this.PartNumber = partNumber;
            this.ConfigurationIndex = configurationIndex;
        }
    }
}
