/*
 * A command with a family, text and an enabled flag, all settable.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    public interface ICommand {
        CommandFamilies CommandFamily { get; set; }
        string CommandText { get; set; }
        bool Enabled { get; set; }
    }
}
