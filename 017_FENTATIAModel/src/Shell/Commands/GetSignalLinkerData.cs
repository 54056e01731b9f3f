/*
 * Prints every entry held by the consumed-signals linker manager as a semicolon-separated table.
 * The columns are signal id, function id, ordinal, function item name and function part number,
 * and each row ends with a semicolon like the header.
 */
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;

namespace FENTATIA.Model.Shell.Commands
{
    class GetSignalLinkerData : BaseShellCommand
    {
        public GetSignalLinkerData(string cmdParamsStr = null) : base(cmdParamsStr)
        {
        }

        public override string HelpString()
        {
            return "GetSignalLinkerData(): Print content of signal linker data";
        }

        protected override void OnExecute()
        {
           // The manager call returns all linker entries at once; the loop only formats them.
           var response = ConsumedSignalsLinkerManager.Instance.ProcessGetAllConsumedSignalsLinkerManagerToken();
            NotifyProgress("SignalId;FunctionId;Ordinal;FunctionItemName;FunctionPartNumber;");
            foreach (var data in response.ResponseList)
            {
                NotifyProgress(string.Format("{0};{1};{2};{3};{4};",
                    data.SignalId, 
                    data.FuntionId, 
                    data.Ordinal,
                    data.FunctionItemName, 
                    data.FunctionPartNumber));
            }
        }
    }
}
