/*
 * Derives a key with PBKDF2 over HMAC-SHA256 through BouncyCastle, either as raw bytes or as hex.
 * The string-salt overload encodes the salt as ASCII, hands it to the byte-salt derivation, then
 * converts the result with ByteArrayToString.
 */
using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Digests;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;

public class BouncyCastleHashing
{
    public string PBKDF2_SHA256_GetHashHex(string password, string salt, int iterations, int hashByteSize)
    {
        // Encoding.ASCII maps every character outside 0–127 to '?', so salts that differ only in
        // such characters give the same bytes.
        byte[] bytes = Encoding.ASCII.GetBytes(salt);
        return ByteArrayToString(PBKDF2_SHA256_GetHash(password, bytes, iterations, hashByteSize));
    }

    public static string ByteArrayToString(byte[] ba)
    {
        // BitConverter gives "0A-FF"; stripping the dashes leaves "0AFF", two uppercase hex digits
        // per byte.
        return BitConverter.ToString(ba).Replace("-", "");
    }

    public byte[] PBKDF2_SHA256_GetHash(string password, byte[] salt, int iterations, int hashByteSize)
    {
        var pbeParametersGenerator = new Pkcs5S2ParametersGenerator(new Sha256Digest());
        pbeParametersGenerator.Init(
            PbeParametersGenerator.Pkcs5PasswordToBytes(password.ToCharArray()),
            salt,
            iterations);

        // The generator takes a length in bits, hence the *8: hashByteSize 32 asks for 256 bits,
        // returns 32 bytes and 64 hex characters.
        return ((KeyParameter)pbeParametersGenerator.GenerateDerivedMacParameters(hashByteSize * 8)).GetKey();
    }
}
