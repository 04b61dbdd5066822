/*
 * Builds pairs of an integer code and a text label in storage the caller supplies, with one
 * MakePair overload for each pairing of a code type (VpnEnums.Results, VpnEnums.States,
 * VpnEnums.OpType, vpn_nat_mode_t or vpn_crypto_t) and a label type that appears here. Every
 * MakePair body runs the same steps. It copies the first 4 bytes of the code as an int to offset 0
 * of result and sets up an empty string at offset 4. It then measures _Val2 as a run of bytes
 * ending in zero, passes the start pointer and the count to StdStringAssign, and returns result.
 * The Forward overloads return their pointer argument unchanged and touch no memory. Nothing is
 * kept between calls, and each call works only on the memory it is passed.
 */
using bcmwlrmt;

internal partial class Module1
{
    /// <summary>
    /// Hands back the pointer it receives without reading through it, so a null argument comes back
    /// as null and the memory it points to is neither copied nor checked.
    /// </summary>
    unsafe internal static a.kfw* Forward(a.kfw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The pair is not allocated here. result is the caller's storage, and the same address is
    /// returned. _Val1 must point to 4 readable bytes, and a zero byte must be reachable from
    /// _Val2, because the scan below stops only at one.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kfw* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        // The label string starts 4 bytes into result, right after the code. Its fields sit at
        // text+16 and text+20, so the pair spans 28 bytes and result must point to at least that
        // much writable storage. Before StdStringAssign runs, three stores make the string empty: 15 at
        // text+20, 0 at text+16 and a zero first byte. StdStringAssign receives text with these values
        // already in place, so the stores must stay ahead of the call.
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        // The scan begins at the label's first byte. _Val2 is only read, never written, so the
        // caller's label is left as it was.
        sbyte* end = (sbyte*)_Val2;
        // This test handles an empty label. If the first byte is already zero, end stays at _Val2
        // and length is 0. Without the test, the do-while would step past that zero before its
        // first check and keep reading past the label.
        if (*end != 0)
        {
            do
            {
                // After the loop, end rests on the terminating zero, which is therefore not
                // counted.
                end++;
            } while (*end != 0);
        }

        // The count is the pointer difference. For the bytes 'a','b','c',0, end stops at _Val2+3,
        // so length is 3.
        int length = (int)(end - (sbyte*)_Val2);

        // StdStringAssign gets the start pointer and the count found by the scan, so exactly
        // length bytes of the label are offered to the string at text. The terminator is not among
        // them.
        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        // The returned pointer is result itself, so the pair is reached through the caller's own
        // buffer.
        return result;
    }

    /// <summary>
    /// Identity on an a.kfx pointer, like every Forward overload here: no read, no write, same
    /// address out.
    /// </summary>
    unsafe internal static a.kfx* Forward(a.kfx* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same steps as the a.kfw overload. Only the declared type of _Val2 changes, and the body
    /// reinterprets it as a byte pointer before scanning.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kfx* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        // text points into result rather than to a separate object, so every write through text
        // lands in the caller's buffer and ends up in the returned pair.
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        // The bytes are read as sbyte, and the loop compares only with zero. A byte with the high
        // bit set reads as negative but is still non-zero, so it is counted like any other.
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        // length counts bytes, not characters. A character encoded in two bytes adds 2 to the
        // total.
        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Returns the a.kfy pointer unchanged. A null argument comes back as null.
    /// </summary>
    unsafe internal static a.kfy* Forward(a.kfy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The code is copied as a raw int, with no check against the enum's members. If _Val1 points
    /// at the value 2, the first 4 bytes of result hold 2 afterwards.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kfy* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        // The code takes bytes 0 to 3, and the string starts at byte 4. Its fields at text+16 and
        // text+20 therefore sit at result+20 and result+24.
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        // end only moves forward from _Val2, so the difference is never negative. It is taken as
        // an int and converted to uint at the call below.
        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.ibw pointer.
    /// </summary>
    unsafe internal static a.ibw* Forward(a.ibw* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Pairs a Results code with an a.ibw label. The code is written first, then the empty string,
    /// then the scan, and StdStringAssign comes last.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.ibw* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        // The label pointer is reinterpreted as bytes. Whatever a.ibw declares, only its bytes up
        // to the first zero matter here.
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        // For a label whose first byte is zero, this is 0 and StdStringAssign is called with a
        // count of 0.
        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.us pointer. The same overload serves the States pairing with a.us further
    /// down.
    /// </summary>
    unsafe internal static a.us* Forward(a.us* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.us label. result is treated as raw storage: the code and string
    /// fields are written without reading what was there before.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.us* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        // The scan uses its own pointer, end, so _Val2 keeps pointing at the label's start for the
        // length calculation and the copy.
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kfz pointer.
    /// </summary>
    unsafe internal static a.kfz* Forward(a.kfz* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kfz label. _Val1 is only read, and the code it holds is left
    /// unchanged.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kfz* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        // A label such as 'x',0 gives one loop step: end moves from _Val2 to _Val2+1, finds zero
        // there and stops, so length is 1.
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kga pointer.
    /// </summary>
    unsafe internal static a.kga* Forward(a.kga* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kga label. The only memory written is result's 28 bytes, together
    /// with whatever StdStringAssign itself writes.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kga* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        // The count equals the position of the first zero byte counted from _Val2.
        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.ug pointer. The States pairing with a.ug below uses the same type.
    /// </summary>
    unsafe internal static a.ug* Forward(a.ug* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.ug label, built by the same sequence as every MakePair here.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.ug* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        // The first byte is read before any increment, and the loop then reads one byte per step
        // until it reaches zero.
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kgb pointer.
    /// </summary>
    unsafe internal static a.kgb* Forward(a.kgb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kgb label. The overload is picked at compile time from the pointer
    /// types of _Val1 and _Val2.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kgb* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kcj pointer. It covers both the Results and the States pairings that take
    /// a.kcj.
    /// </summary>
    unsafe internal static a.kcj* Forward(a.kcj* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kcj label. The same label type is paired with a States code further
    /// down.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kcj* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.at pointer.
    /// </summary>
    unsafe internal static a.at* Forward(a.at* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.at label. The string fields are set to their empty state before the
    /// scan, so they are ready whether the label turns out empty or not.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.at* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kgc pointer.
    /// </summary>
    unsafe internal static a.kgc* Forward(a.kgc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kgc label. Writing the code first does not affect the string steps,
    /// because the two regions of result do not overlap: the code uses bytes 0 to 3 and the string
    /// starts at byte 4.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kgc* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kgd pointer.
    /// </summary>
    unsafe internal static a.kgd* Forward(a.kgd* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kgd label, following the usual sequence of code, empty string, scan
    /// and assign.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kgd* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.au pointer. It also covers the vpn_nat_mode_t pairing with a.au.
    /// </summary>
    unsafe internal static a.au* Forward(a.au* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.au label. The same label type is paired with a vpn_nat_mode_t code
    /// near the end.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.au* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.bj pointer.
    /// </summary>
    unsafe internal static a.bj* Forward(a.bj* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.bj label. result comes back unchanged as an address, so a caller can
    /// use the return value or its own pointer to reach the pair.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.bj* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kge pointer.
    /// </summary>
    unsafe internal static a.kge* Forward(a.kge* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kge label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kge* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kgf pointer.
    /// </summary>
    unsafe internal static a.kgf* Forward(a.kgf* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kgf label. A label of 15 non-zero bytes followed by zero gives length
    /// 15, which is passed to StdStringAssign as 15u.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kgf* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.kcl pointer. It covers both the Results and the States pairings that take
    /// a.kcl.
    /// </summary>
    unsafe internal static a.kcl* Forward(a.kcl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.kcl label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.kcl* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.an pointer.
    /// </summary>
    unsafe internal static a.an* Forward(a.an* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Results code with an a.an label. This is the last overload that takes a VpnEnums.Results
    /// code.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.Results* _Val1, a.an* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on a VpnEnums.States pointer. Like the label versions, it does not dereference its
    /// argument.
    /// </summary>
    unsafe internal static VpnEnums.States* Forward(VpnEnums.States* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// From here on, the code comes from a VpnEnums.States pointer. As with Results, only its first
    /// 4 bytes are read, as one int.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.kcj* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.kgg* Forward(a.kgg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// States code with an a.kgg label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.kgg* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.bg pointer.
    /// </summary>
    unsafe internal static a.bg* Forward(a.bg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// States code with an a.bg label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.bg* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// States code with an a.ug label. The body is the same as the Results and a.ug overload, and
    /// only the code type differs.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.ug* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on an a.bh pointer.
    /// </summary>
    unsafe internal static a.bh* Forward(a.bh* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// States code with an a.bh label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.bh* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// States code with an a.us label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.us* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// States code with an a.kcl label. This is the last overload that takes a VpnEnums.States
    /// code.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.States* _Val1, a.kcl* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on a VpnEnums.OpType pointer.
    /// </summary>
    unsafe internal static VpnEnums.OpType* Forward(VpnEnums.OpType* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity on an a.ccq pointer.
    /// </summary>
    unsafe internal static a.ccq* Forward(a.ccq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// From here the code comes from a VpnEnums.OpType pointer, again read as one int from its
    /// first 4 bytes.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.ccq* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.bn* Forward(a.bn* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// OpType code with an a.bn label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.bn* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.bm* Forward(a.bm* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// OpType code with an a.bm label. The same label type is paired with a vpn_nat_mode_t code
    /// below.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.bm* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.bl* Forward(a.bl* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// OpType code with an a.bl label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.bl* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.bf* Forward(a.bf* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// OpType code with an a.bf label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.bf* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.ud* Forward(a.ud* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// OpType code with an a.ud label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.ud* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// OpType code with an a.bk label. The same label type is paired with a vpn_crypto_t code near
    /// the end.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.bk* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// OpType code with an a.aw label. The same label type is paired with a vpn_crypto_t code near
    /// the end.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.aw* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.bo* Forward(a.bo* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// OpType code with an a.bo label. This is the last overload that takes a VpnEnums.OpType code.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, VpnEnums.OpType* _Val1, a.bo* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on a vpn_nat_mode_t pointer.
    /// </summary>
    unsafe internal static vpn_nat_mode_t* Forward(vpn_nat_mode_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// From here the code comes from a vpn_nat_mode_t pointer. Its first 4 bytes are read as an
    /// int, whatever the declared size of that type.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, vpn_nat_mode_t* _Val1, a.bm* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    unsafe internal static a.be* Forward(a.be* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// vpn_nat_mode_t code with an a.be label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, vpn_nat_mode_t* _Val1, a.be* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// vpn_nat_mode_t code with an a.au label.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, vpn_nat_mode_t* _Val1, a.au* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on a vpn_crypto_t pointer.
    /// </summary>
    unsafe internal static vpn_crypto_t* Forward(vpn_crypto_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A vpn_crypto_t code is read as an int from its first 4 bytes and paired with an a.bk label.
    /// The steps are the same as every other pair: code at offset 0, then an empty string at offset
    /// 4 that StdStringAssign fills.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, vpn_crypto_t* _Val1, a.bk* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// vpn_crypto_t code with an a.aw label. A label whose first byte is zero skips the loop and
    /// yields a count of 0.
    /// </summary>
    unsafe internal static std.pair_int_string* MakePair(std.pair_int_string* result, vpn_crypto_t* _Val1, a.aw* _Val2)
    {
        *(int*)result = *(int*)_Val1;
        std.basic_string_char* text = (std.basic_string_char*)((sbyte*)result + 4);
        *(int*)((sbyte*)text + 20) = 15;
        *(int*)((sbyte*)text + 16) = 0;
        *(sbyte*)text = 0;
        sbyte* end = (sbyte*)_Val2;
        if (*end != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }

        int length = (int)(end - (sbyte*)_Val2);

        StdStringAssign(text, (sbyte*)_Val2, (uint)length);
        return result;
    }

    /// <summary>
    /// Identity on a vpn_hash_t pointer. No MakePair here takes a vpn_hash_t code.
    /// </summary>
    unsafe internal static vpn_hash_t* Forward(vpn_hash_t* _Arg)
    {
        return _Arg;
    }
}
