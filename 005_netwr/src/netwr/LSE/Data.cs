using System.Runtime.InteropServices;

namespace netwr.LSE
{
    /// <summary>
    /// One native LSE record, 133 bytes: the tag (zero-terminated) at 0, an amount as CY (int64 in
    /// 1/10000) at 41 and a text value at 49. Balances use tag and amount, master data tag and text.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 133, Pack = 1)]
    internal unsafe struct Data
    {
        [FieldOffset(0)] public fixed sbyte tag[41];
        [FieldOffset(41)] public long betrag;
        [FieldOffset(49)] public fixed sbyte text[84];
    }

    /// <summary>
    /// One native workplace record, 192 bytes: zero-terminated texts KZS at 0, ASADR at 10, ASPLZ
    /// at 101, ASORT at 106, ASTAET at 157; the employee count at 164; wages, investments and
    /// turnover as CY (int64 in 1/10000) at 168, 176 and 184.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 192, Pack = 1)]
    internal unsafe struct Arbeitsstättenmerkmale
    {
        [FieldOffset(0)] public fixed sbyte KZS[10];
        [FieldOffset(10)] public fixed sbyte ASADR[91];
        [FieldOffset(101)] public fixed sbyte ASPLZ[5];
        [FieldOffset(106)] public fixed sbyte ASORT[51];
        [FieldOffset(157)] public fixed sbyte ASTAET[7];
        [FieldOffset(164)] public int ASBESCH;
        [FieldOffset(168)] public long ASLOHN;
        [FieldOffset(176)] public long ASINV;
        [FieldOffset(184)] public long ASUMS;
    }
}
