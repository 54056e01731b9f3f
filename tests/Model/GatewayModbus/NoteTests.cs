using System.Linq;
using FENTATIA.Model.GatewayModbus.Note;
using Xunit;

namespace FENTATIA.Tests.Model.GatewayModbus
{
    /// <summary>
    /// The register notes of the Modbus gateway map: the values a register takes, one row each.
    /// </summary>
    public class NoteTests
    {
        [Fact]
        public void HourCounterActionNoteListsEveryActionOfTheCounter()
        {
            var note = Note.GetNote(Note.NoteEnum.FxHourCounterAction);

            Assert.Equal(new[] { "Action=00", "Action=01", "Action=02", "Action=03", "Action=04", "Action=05" },
                note.Rows.Select(r => r.Substring(0, r.IndexOf(':'))));
            Assert.Same(note, Note.GetNote(Note.NoteEnum.FxHourCounterAction));
        }
    }
}
