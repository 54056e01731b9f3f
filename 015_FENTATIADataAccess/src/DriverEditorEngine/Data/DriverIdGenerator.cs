using System;
using System.Linq;
using System.Net.NetworkInformation;
using FENTATIA.DataAccess.DriverEditorEngine.Extensions;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data;

public static class DriverIdGenerator
{
    /// <summary>
    /// The driver-id high bits are compared with this value to recognise factory-made drivers.
    /// </summary>
    private const long CALMETO_CONTROLS_VMUC_OUI_MAE_SUM = 6638;

    public static long GenerateNewIdDriver()
    {
        // The deci-second epoch value takes the bits from 4 upward, and its high bits are ORed
        // with the MAC field from bit 40.
        var epochDeci = DateTime.Now.GetEpochDecis();
        var macAddress = GetPcMacAddress();

        return IdDriverCalculation(macAddress,epochDeci);
    }

    /// <summary>
    /// This only looks at the bits above 40, so the time and random parts play no role in the
    /// result.
    /// </summary>
    public static bool IdDriverFromVmuc(long iddriver)
    {
        var ouiMacSum = IdDriverOuiMacExtract(iddriver);
        return ouiMacSum == CALMETO_CONTROLS_VMUC_OUI_MAE_SUM;
    }

    public static bool IdDriverIsCalmeto(long iddriver)
    {
        // Any id below this bound, whatever its high bits, counts as factory-made.
        return iddriver < 111368208384;
    }

    public static long IdDriverCalculation(long macAddress, long epochDeci)
    {
        // r.Next has an exclusive upper bound, so the random nibble is 0 to 14 and never 15.
        var r = new Random();
        // Controllo binario rigoloso sull'addendo del xor dell'iddriver
        var randomConst =
        Convert.ToByte(0B1111 & r.Next(0B0000,0B1111));

        // xor dell'indirizzo mac suddiviso in due addendi(SxOUI e DxMAC)
        var macAddressL = macAddress >> 24; // prelevo i 24bit più significativi(OUI)

        var shiftVal = macAddressL >> 16; // prelevo gli 8bit più significativi del mac salvandoli in shiftVal
        // Taking the value modulo 127 keeps it to 7 bits. For example, 0xFE becomes 254 % 127 = 0,
        // which is then forced to 1.
        var shiftVal2 = (shiftVal) % 0B1111111; // li riduco a 7bit(sto sacrificando un bit inevitabilmente)

        if (shiftVal2 == 0)
            shiftVal2 = 0b1;

        var macAddressXor = shiftVal2 << 0x10 | macAddressL & 0xFFFF; // reinserisco nel mac i bit prelevati

        // Controllo binario rigoloso per far si che il risultato sia un intero
        var macAddressBitLocked =  macAddressXor<<0x28; // lo sposto a sx di 40bit

        // The three fields are ORed, not added, so overlapping bits merge together.
        var idDriver = (ulong)(randomConst | epochDeci << 4 | macAddressBitLocked);
        return (long)idDriver;
    }

    private static long GetPcMacAddress()
    {
        var nics = NetworkInterface.GetAllNetworkInterfaces();
        var isNic = nics.Where(x => x.OperationalStatus == OperationalStatus.Up);
        var oNic = isNic.FirstOrDefault();
        // If no interface is up, the first interface is used, and if there is none,
        // PhysicalAddress.None is used.
        oNic     ??= nics.FirstOrDefault();
        var sMac = (oNic?.GetPhysicalAddress() ?? PhysicalAddress.None).ToString();

        // An empty address gives 0, so the MAC part of the id contributes nothing.
        if (string.IsNullOrEmpty(sMac))
            return 0;
        var lMac = Convert.ToInt64(sMac, 16);
        return lMac;
    }

    public static long IdDriverOuiMacExtract(long iddriver)
    {
        var idDriverL = iddriver >> 40;//droppo le multiple del 16
        return idDriverL; // il risultato e' la somma del prefisso OUI e del MAC
    }
}
