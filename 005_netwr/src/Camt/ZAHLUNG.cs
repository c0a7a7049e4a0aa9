using System.Runtime.InteropServices;

/// <summary>
/// The host's native payment record, handed over as raw bytes. Offsets from ImportHelper's
/// writers: 15 partner BLZ(10), 25 partner IBAN(34), 100 own BLZ(10), 110 own IBAN(34),
/// 189 partner name(28), 217 own name(28), 245 own Knr(12), 257 own BIC(35), 292 partner Knr(12),
/// 304 partner BIC(35), 1241/1246/1250 booking code parts(5/4/5), 1259 partner bank(28),
/// 1287 own bank(28), 1315 ultimate debtor(28), 1343 ultimate creditor(28).
/// Assumed where the code shows none: 0 signed amount "-000001234,50"(15), 59 date
/// yyyyMMdd(9), 339 purpose(141).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct ZAHLUNG
{
    private fixed sbyte data[1371];
}
