/*
 * The test drives the singleton converter manager only through request tokens from TokenFactory
 * and casts each response to its known type. Reset runs at the start and at the end, because the
 * manager keeps its list between tests.
 */
using System.Linq;
using FENTATIA.Model.Management.Modbus.Converter;
using Xunit;

namespace FENTATIA.Tests.Model.Management
{
    /// <summary>
    /// The Modbus converters the converter manager keeps: new ids follow the highest one, saving
    /// replaces the list, and readers get copies.
    /// </summary>
    public class ConverterManagerTests
    {
        private static ConverterManager Manager => ConverterManager.Instance;

        private static Converter[] List() =>
            ((GetConverterListResponse)Manager.ProcessToken(TokenFactory.GetConverterListRequest())).ConverterList.ToArray();

        private static Converter Add() =>
            ((AddConverterResponse)Manager.ProcessToken(TokenFactory.AddConverterRequest())).Converter;

        [Fact]
        public void AddSaveAndDeleteConverters()
        {
            Manager.Reset();
            Assert.Equal(1, Add().IdConverter);
            var second = Add();
            Assert.Equal(2, second.IdConverter);
            Assert.True(second.IsEnable);

            // List hands out copies, so editing them changes nothing until the edited array is
            // sent back as an update. The update replaces the whole list.
            var edited = List();
            edited[1].Description = "Gateway";
            edited[1].IdConverter = 7;
            Assert.Null(List()[1].Description);
            Manager.ProcessToken(TokenFactory.UpdateConvertListRequest(edited));
            // After the update the highest id is 7, so the next converter gets 8 rather than 3.
            Assert.Equal(8, Add().IdConverter);

            var got = (GetConverterResponse)Manager.ProcessToken(TokenFactory.GetConverterRequest(7));
            Assert.Equal("Gateway", got.Converter.Description);

            Manager.ProcessToken(TokenFactory.DeleteConverterRequest(7));
            Assert.Null(((GetConverterResponse)Manager.ProcessToken(TokenFactory.GetConverterRequest(7))).Converter);
            // Deleting id 7 leaves ids 1 and 8 in their order. Asking for a missing id returns a
            // null converter, not an error.
            Assert.Equal(new[] { 1, 8 }, List().Select(c => c.IdConverter));
            Manager.Reset();
        }
    }
}
