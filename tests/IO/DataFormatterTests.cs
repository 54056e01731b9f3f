/*
 * Round-trips values through DataFormatter, which writes to a stream and reads from a byte array
 * with its length. A scalar goes out as its DataType byte followed by the little-endian value, and
 * a string as a type byte, a two-byte length and its characters. On reading, the type byte must
 * match the requested type. Collections write the element type only once, and the last test shows
 * what both sides refuse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FENTATIA.IO.DataFormatter;
using Xunit;

namespace FENTATIA.Tests.IO {
  public class DataFormatterTests {
    [Fact]
    public void ValuesGoOutTypedAndLittleEndianAndComeBack() {
      var stream = new MemoryStream();
      var writer = new DataFormatter(stream);
      // 40000 is 0x9C40, so after the Unsigned16 type byte it is written low byte first as 0x40,
      // 0x9C.
      writer.WriteObjectAs<ushort>(40000);
      // -1 as an sbyte is the single byte 0xFF.
      writer.WriteObjectAs<sbyte>(-1);
      writer.WriteObjectAs(true);
      // The length 2 goes out as the two bytes 2, 0 ahead of 'a' and 'b'.
      writer.WriteObjectAs("ab");
      writer.WriteObjectAs(2.5);
      var bytes = stream.ToArray();

      // Only the first twelve bytes are compared; the double's type byte and eight value bytes
      // follow and are checked on reading.
      Assert.Equal(new byte[] { (byte)DataType.Unsigned16, 0x40, 0x9C, (byte)DataType.Integer8, 0xFF, (byte)DataType.Boolean, 1,
        (byte)DataType.String, 2, 0, (byte)'a', (byte)'b' }, bytes[..12]);

      var reader = new DataFormatter(bytes, bytes.Length);
      // NextDataType only peeks, because the following ReadObjectAs still returns the same ushort.
      Assert.Equal(DataType.Unsigned16, reader.NextDataType());
      Assert.Equal((ushort)40000, reader.ReadObjectAs<ushort>());
      Assert.Equal((sbyte)-1, reader.ReadObjectAs<sbyte>());
      Assert.True(reader.ReadObjectAs<bool>());
      Assert.Equal("ab", reader.ReadObjectAs<string>());
      Assert.Equal(2.5, reader.ReadObjectAs<double>());
      Assert.False(reader.MoreInputDataAvailable());
    }

    [Fact]
    public void OnlyTheFirstElementOfACollectionCarriesItsType() {
      var stream = new MemoryStream();
      var writer = new DataFormatter(stream);
      writer.WriteCollectionOf(new List<int> { 1, 2 });
      writer.WriteHastTableOf(new Dictionary<string, int> { ["a"] = 5, ["b"] = 6 });
      var bytes = stream.ToArray();

      // Array type, count 2 in two bytes, Integer32 once, then two four-byte ints; the second int
      // carries no type byte.
      Assert.Equal(new byte[] { (byte)DataType.Array, 2, 0, (byte)DataType.Integer32, 1, 0, 0, 0, 2, 0, 0, 0 }, bytes[..12]);

      var reader = new DataFormatter(bytes, bytes.Length);
      var list = new List<int>();
      var table = new Dictionary<string, int>();
      reader.ReadCollectionOf(list);
      reader.ReadHashTableOf(table);
      Assert.Equal(new[] { 1, 2 }, list);
      Assert.Equal(new Dictionary<string, int> { ["a"] = 5, ["b"] = 6 }, table);
    }

    [Fact]
    public void BadValuesAreRefused() {
      var stream = new MemoryStream();
      var writer = new DataFormatter(stream);
      // DateTime has no DataType, and the check below shows nothing reached the stream before the
      // exception.
      Assert.Throws<Exception>(() => writer.WriteObjectAs(DateTime.Now));
      Assert.Equal(0, stream.Length);

      writer.WriteObjectAs("text");
      var bytes = stream.ToArray();
      // The String type byte does not match Integer32, so the int read fails with a message about
      // the mismatch.
      var ex = Assert.Throws<Exception>(() => new DataFormatter(bytes, bytes.Length).ReadObjectAs<int>());
      Assert.Contains("doesn't match", ex.Message);

      // A count larger than the data that follows is refused before any item is read.
      var shortArray = new byte[] { (byte)DataType.Array, 9, 0, (byte)DataType.Integer32, 1, 0, 0, 0 };
      Assert.Throws<Exception>(() => new DataFormatter(shortArray, shortArray.Length).ReadCollectionOf(new List<int>()));
    }
  }
}
