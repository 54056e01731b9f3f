/*
 * Parameters for the BaseTask hooks: a message, which Error(string) fills, and a user-skipped flag
 * that defaults to false.
 */
namespace FENTATIA.Model.Tasks
{
    public class BaseTaskParameters : AbstractParameters
    {
        public BaseTaskParameters()
        {
            IsUserSkipped = false;
        }

        public string Message { get; set; }

        public bool IsUserSkipped { get; set; }
    }
}
