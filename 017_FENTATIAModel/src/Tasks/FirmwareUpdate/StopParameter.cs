/*
 * Task parameters carrying an error flag that is set at construction and read-only afterwards.
 */
namespace FENTATIA.Model.Tasks.FirmwareUpdate
{
    public class StopParameter : BaseTaskParameters
    {
        public StopParameter(bool isError)
        {
            IsError = isError;
        }

        public bool IsError { get; private set; }
    }
}
