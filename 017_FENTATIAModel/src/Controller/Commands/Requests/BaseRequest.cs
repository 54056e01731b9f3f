/*
 * Abstract base for request commands. It holds the module address (Sin0–Sin2, SubNet), the system
 * name and the command string, and requires each subclass to write itself to JSON and refill
 * itself from JSON.
 */
namespace FENTATIA.Model.Controller.Commands.Requests
{
    public abstract class BaseRequest : CommandDali
    {
        public abstract void UpdateFromSerializedObject(string jSonText);
        public abstract string GetSerializedObject();

        public int Sin0 { get; set; }
        public int Sin1 { get; set; }
        public int Sin2 { get; set; }
        public string SystemName { get; set; }
        public string Command { get; set; }
        public int SubNet { get; set; }
    }
}
