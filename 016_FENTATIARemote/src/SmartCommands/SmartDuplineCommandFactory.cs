/*
 * Builds the five-value frames that are passed around as SmartDuplineCommand, each paired with the
 * CommandReference that names it. Frames tagged S start with a fixed prefix (0xFB, 0xFC, 0xFD or
 * 0xFE), followed by constants or the caller's bytes. R, W and discovery frames start with the
 * caller's address add and carry a selector in the second or fourth value. Every array built here
 * has exactly five elements, so the SmartDuplineCommand length check always keeps it, and the byte
 * parameters keep each caller value within 0..255. Builders that check a range return null instead
 * of a command, so callers must test the result.
 */
namespace FENTATIA.Remote.SmartCommands;

public static class SmartDuplineCommandFactory {

    /// <summary>
    /// S1 and S2 share the 0xFB prefix and the three sin bytes in order. S1 ends with the caller's
    /// add, while S2 repeats 0xFB as its last value.
    /// </summary>
    public static SmartDuplineCommand GetS1Command(
        byte sin1,
        byte sin2,
        byte sin3,
        byte add
        ) {
        return new SmartDuplineCommand(new int[]{0xFB, sin1, sin2, sin3, add}, CommandReference.S1);
    }
    

    public static SmartDuplineCommand GetS2Command(
        byte sin1,
        byte sin2,
        byte sin3
        ) {
        return new SmartDuplineCommand(new int[]{0xFB, sin1, sin2, sin3, 0xFB}, CommandReference.S2);
    }
    

    /// <summary>
    /// S3, S4 and S4a are fixed frames that share 0xFC, 0xC8, 0xC9, 0xCA and differ only in the
    /// last value: 0x00, 0x01 and 0x02.
    /// </summary>
    public static SmartDuplineCommand GetS3Command() {
        return new SmartDuplineCommand(new int[]{0xFC, 0xC8, 0xC9, 0xCA, 0x00}, CommandReference.S3);
    }
    

    public static SmartDuplineCommand GetS4Command() {
        return new SmartDuplineCommand(new int[]{0xFC, 0xC8, 0xC9, 0xCA, 0x01}, CommandReference.S4);
    }
    

    public static SmartDuplineCommand GetS4aCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0xC8, 0xC9, 0xCA, 0x02}, CommandReference.S4a);
    }
    

    /// <summary>
    /// S5, like S5f to S5o below, is a fixed frame. Their second to fourth values form groups:
    /// 0x00,0x01,0x02 here, 0x00,0x01,0x03 for S5f and S5g, and 0x00,0x02,0x04 for S5h to S5o. The
    /// last value tells members of a group apart.
    /// </summary>
    public static SmartDuplineCommand GetS5Command() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x01, 0x02, 0x01}, CommandReference.S5);
    }

    
    /// <summary>
    /// S5b, S5c and S5m differ only in the second value (0x14, 0x15 and 0x16) and pass gr, com and
    /// dim unchanged, in that order.
    /// </summary>
    public static SmartDuplineCommand GetS5bCommand(byte gr, byte com, byte dim) {
        return new SmartDuplineCommand(new int[]{0xFC, 0x14, gr, com, dim}, CommandReference.S5b);
    }

    
    public static SmartDuplineCommand GetS5cCommand(byte gr, byte com, byte dim) {
        return new SmartDuplineCommand(new int[]{0xFC, 0x15, gr, com, dim}, CommandReference.S5c);
    }

    
    public static SmartDuplineCommand GetS5mCommand(byte gr, byte com, byte dim) {
        return new SmartDuplineCommand(new int[]{0xFC, 0x16, gr, com, dim}, CommandReference.S5m);
    }


    /// <summary>
    /// S5d puts 0x21 in the second value, followed by gr, tilt and pos.
    /// </summary>
    public static SmartDuplineCommand GetS5dCommand(byte gr, byte tilt, byte pos) {
        return new SmartDuplineCommand(new int[]{0xFC, 0x21, gr, tilt, pos}, CommandReference.S5d);
    }


    /// <summary>
    /// S5e puts 0x22 in the second value and takes its last two values in the order poSlsb, then
    /// poSmsb.
    /// </summary>
    public static SmartDuplineCommand GetS5eCommand(byte gr, byte poSlsb, byte poSmsb) {
        return new SmartDuplineCommand(new int[]{0xFC, 0x22, gr, poSlsb, poSmsb}, CommandReference.S5e);
    }

    
    public static SmartDuplineCommand GetS5fCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x01, 0x03, 0x01}, CommandReference.S5f);
    }
    

    public static SmartDuplineCommand GetS5gCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x01, 0x03, 0x02}, CommandReference.S5g);
    }
    

    public static SmartDuplineCommand GetS5hCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x02, 0x04, 0x00}, CommandReference.S5h);
    }
    

    public static SmartDuplineCommand GetS5iCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x02, 0x04, 0x01}, CommandReference.S5i);
    }
    

    public static SmartDuplineCommand GetS5lCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x02, 0x04, 0x02}, CommandReference.S5l);
    }
    

    public static SmartDuplineCommand GetS5nCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x02, 0x04, 0x03}, CommandReference.S5n);
    }
    

    public static SmartDuplineCommand GetS5oCommand() {
        return new SmartDuplineCommand(new int[]{0xFC, 0x00, 0x02, 0x04, 0x04}, CommandReference.S5o);
    }
    

    /// <summary>
    /// S6 is the only frame with the 0xFD prefix; the four caller values follow unchanged.
    /// </summary>
    public static SmartDuplineCommand GetS6Command(byte val1, byte val2, byte val3, byte val4) {
        return new SmartDuplineCommand(new int[]{0xFD, val1, val2, val3, val4}, CommandReference.S6);
    }
    

    /// <summary>
    /// S7, S7a, S7b and S8 share 0xFE, 0x55, 0x33 and differ in the fourth value: 0xAA, 0xAC, 0xAB
    /// and 0x46. The caller's byte goes last.
    /// </summary>
    public static SmartDuplineCommand GetS7Command(byte sTadd) {
        return new SmartDuplineCommand(new int[]{0xFE, 0x55, 0x33, 0xAA, sTadd}, CommandReference.S7);
    }
    

    public static SmartDuplineCommand GetS7aCommand(byte sTadd) {
        return new SmartDuplineCommand(new int[]{0xFE, 0x55, 0x33, 0xAC, sTadd}, CommandReference.S7a);
    }

    
    public static SmartDuplineCommand GetS7bCommand(byte cHadd) {
        return new SmartDuplineCommand(new int[]{0xFE, 0x55, 0x33, 0xAB, cHadd}, CommandReference.S7b);
    }
    

    public static SmartDuplineCommand GetS8Command(byte cnt) {
        return new SmartDuplineCommand(new int[]{0xFE, 0x55, 0x33, 0x46, cnt}, CommandReference.S8);
    }
    

    /// <summary>
    /// R frames put the address first, then two zeros, a selector in the fourth value and n last.
    /// The selector is 0x00 for R1, 0x01 for R2 and 0x02 for R3; R4 uses 0xFF and sends 0x00 in
    /// place of n.
    /// </summary>
    public static SmartDuplineCommand GetR1Command(byte add, byte n) {
        return new SmartDuplineCommand(new int[]{add, 0x00, 0x00, 0x00, n}, CommandReference.R1);
    }
    

    /// <summary>
    /// This frame is tagged R1 like GetR1Command, so the reference alone cannot tell the two apart.
    /// Only the fourth raw value can: 0x03 here against 0x00.
    /// </summary>
    public static SmartDuplineCommand GetR1EchoImageCommand(byte add, byte n) {
        return new SmartDuplineCommand(new int[]{add, 0x00, 0x00, 0x03, n}, CommandReference.R1);
    }
    

    public static SmartDuplineCommand GetR2Command(byte add, byte n) {
        return new SmartDuplineCommand(new int[]{add, 0x00, 0x00, 0x01, n}, CommandReference.R2);
    }
    

    public static SmartDuplineCommand GetR3Command(byte add, byte n) {
        return new SmartDuplineCommand(new int[]{add, 0x00, 0x00, 0x02, n}, CommandReference.R3);
    }
    

    public static SmartDuplineCommand GetR4Command(byte add) {
        return new SmartDuplineCommand(new int[]{add, 0x00, 0x00, 0xFF, 0x00}, CommandReference.R4);
    }
    

    /// <summary>
    /// Accepts xxxx from 0 to 15 and returns null above that. The second value is 0x40 plus xxxx,
    /// so 5 gives 0x45 and 15 gives 0x4F, which the byte cast holds without wrapping. The last
    /// value is always 0.
    /// </summary>
    public static SmartDuplineCommand GetW1Command(byte add, byte xxxx, byte val1, byte val2) {
        if (xxxx > 15) {
            return null;
        }

        var w1 = (byte)(0x40 + xxxx);

        return new SmartDuplineCommand(new int[]{add, w1, val1, val2, 0x00}, CommandReference.W1);
    }
    

    /// <summary>
    /// W2, W3 and W4 use fixed second values 0x50, 0x60 and 0x70, above the 0x40..0x4F range that
    /// W1 produces, and also end with 0.
    /// </summary>
    public static SmartDuplineCommand GetW2Command(byte add, byte val1, byte val2) {
        return new SmartDuplineCommand(new int[]{add, 0x50, val1, val2, 0x00}, CommandReference.W2);
    }

    
    public static SmartDuplineCommand GetW3Command(byte add, byte val1, byte val2) {
        return new SmartDuplineCommand(new int[]{add, 0x60, val1, val2, 0x00}, CommandReference.W3);
    }
    

    public static SmartDuplineCommand GetW4Command(byte add, byte val1, byte val2) {
        return new SmartDuplineCommand(new int[]{add, 0x70, val1, val2, 0x00}, CommandReference.W4);
    }
    

    /// <summary>
    /// Accepts xxxxx from 3 to 31 and returns null for 0, 1, 2 or anything above 31. The second
    /// value is 0x80 plus xxxxx, so 3 gives 0x83 and 31 gives 0x9F. It therefore never equals 0x80
    /// or 0x81, the values W9 and W13 put in the same place.
    /// </summary>
    public static SmartDuplineCommand GetW5Command(byte add, byte xxxxx, byte val1, byte val2, byte val3) {
        if (xxxxx <= 2 || xxxxx > 31) {
            return null;
        }
        
        var w5 = (byte)(0x80 + xxxxx);

        return new SmartDuplineCommand(new int[]{add, w5, val1, val2, val3}, CommandReference.W5);
    }
    

    /// <summary>
    /// Same range rule as W5 with base 0xA0: inputs 3 to 31 give 0xA3 to 0xBF, clear of W10's 0xA0
    /// and W14's 0xA1.
    /// </summary>
    public static SmartDuplineCommand GetW6Command(byte add, byte xxxxx, byte val1, byte val2, byte val3) {
        if (xxxxx <= 2 || xxxxx > 31) {
            return null;
        }

        var w6 = (byte)(0xA0 + xxxxx);

        return new SmartDuplineCommand(new int[]{add, w6, val1, val2, val3}, CommandReference.W6);
    }


    /// <summary>
    /// Same rule with base 0xC0: inputs 3 to 31 give 0xC3 to 0xDF, clear of W11's 0xC0 and W15's
    /// 0xC1.
    /// </summary>
    public static SmartDuplineCommand GetW7Command(byte add, byte xxxxx, byte val1, byte val2, byte val3) {
        if (xxxxx <= 2 || xxxxx > 31) {
            return null;
        }

        var w7 = (byte)(0xC0 + xxxxx);

        return new SmartDuplineCommand(new int[]{add, w7, val1, val2, val3}, CommandReference.W7);
    }
    

    /// <summary>
    /// Same rule with base 0xE0. An input of 31 gives 0xE0 plus 0x1F, which is 0xFF, the largest
    /// value a byte holds, so no accepted input wraps in the cast.
    /// </summary>
    public static SmartDuplineCommand GetW8Command(byte add, byte xxxxx, byte val1, byte val2, byte val3) {
        if (xxxxx <= 2 || xxxxx > 31) {
            return null;
        }

        var w8 = (byte)(0xE0 + xxxxx);

        return new SmartDuplineCommand(new int[]{add, w8, val1, val2, val3}, CommandReference.W8);
    }
    

    /// <summary>
    /// W9 to W12 return null when n is 2 or less, so 3 is the smallest accepted n. The second value
    /// is the fixed base (0x80, 0xA0, 0xC0 or 0xE0), the fourth is 0 and n goes last.
    /// </summary>
    public static SmartDuplineCommand GetW9Command(byte add, byte val1, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0x80, val1, 0x00, n}, CommandReference.W9);
    }

    
    public static SmartDuplineCommand GetW10Command(byte add, byte val1, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0xA0, val1, 0x00, n}, CommandReference.W10);
    }


    public static SmartDuplineCommand GetW11Command(byte add, byte val1, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0xC0, val1, 0x00, n}, CommandReference.W11);
    }
    

    public static SmartDuplineCommand GetW12Command(byte add, byte val1, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0xE0, val1, 0x00, n}, CommandReference.W12);
    }


    /// <summary>
    /// W13 to W16 follow the same n rule but use base plus one (0x81, 0xA1, 0xC1 or 0xE1) and carry
    /// two values before n.
    /// </summary>
    public static SmartDuplineCommand GetW13Command(byte add, byte val1, byte val2, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0x81, val1, val2, n}, CommandReference.W13);
    }
    

    public static SmartDuplineCommand GetW14Command(byte add, byte val1, byte val2, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0xA1, val1, val2, n}, CommandReference.W14);
    }
    

    public static SmartDuplineCommand GetW15Command(byte add, byte val1, byte Val2, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0xC1, val1, Val2, n}, CommandReference.W15);
    }


    public static SmartDuplineCommand GetW16Command(byte add, byte val1, byte val2, byte n) {
        if (n <= 2) {
            return null;
        }

        return new SmartDuplineCommand(new int[]{add, 0xE1, val1, val2, n}, CommandReference.W16);
    }


    /// <summary>
    /// Discovery start and stop share the address-first layout. Start sends 0x44 with newDiscovery
    /// last; stop sends 0x43 with zeros after it.
    /// </summary>
    public static SmartDuplineCommand GetStartDiscoveryCommand(byte add, byte newDiscovery) {
        return new SmartDuplineCommand(new int[]{add, 0x44, 0x00, 0x00, newDiscovery}, CommandReference.DaliDiscoveryStart);
    }
    public static SmartDuplineCommand GetStopDiscoveryCommand(byte add) {
        return new SmartDuplineCommand(new int[]{add, 0x43, 0x00, 0x00, 0x00}, CommandReference.DaliDiscoveryStop);
    }
    /// <summary>
    /// The car park commands S5cpN take the 0xFC prefix, their number N as second value and then
    /// the values given (two addresses and a value, or an address and two values); the value
    /// missing from S5cp31 is sent as 0.
    /// </summary>
    public static SmartDuplineCommand GetS5cp2Command(byte add1, byte add2, byte com) {
        return GetS5cpCommand(CommandReference.S5cp2, 2, add1, add2, com);
    }
    public static SmartDuplineCommand GetS5cp4Command(byte add1, byte add2, byte val) {
        return GetS5cpCommand(CommandReference.S5cp4, 4, add1, add2, val);
    }
    public static SmartDuplineCommand GetS5cp24Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp24, 24, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp25Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp25, 25, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp26Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp26, 26, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp27Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp27, 27, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp28Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp28, 28, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp29Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp29, 29, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp30Command(byte add, byte val1, byte val2) {
        return GetS5cpCommand(CommandReference.S5cp30, 30, add, val1, val2);
    }
    public static SmartDuplineCommand GetS5cp31Command(byte add, byte val1) {
        return GetS5cpCommand(CommandReference.S5cp31, 31, add, val1, 0);
    }
    /// <summary>
    /// Shared builder for the S5cp commands, which puts number in the second value. For example,
    /// S5cp24 with add 10, val1 1 and val2 2 yields 0xFC, 24, 10, 1, 2.
    /// </summary>
    private static SmartDuplineCommand GetS5cpCommand(CommandReference reference, int number, byte val1, byte val2, byte val3) {
        return new SmartDuplineCommand(new int[]{0xFC, number, val1, val2, val3}, reference);
    }
}
