/*
 * Numbers the value types a report column can hold; table code casts raw integers to these members
 * to pick alignment and formatting.
 */
namespace Interop.skrsd18
{
  #region RsDataType

  /// <summary>RsDataType</summary>
  [System.Runtime.InteropServices.TypeIdentifier("FF391D43-5CE1-4236-9D24-5529CF9ABB15", "Interop.skrsd18.RsDataType")]
  public enum RsDataType
  {
    rsDataTypeBool = 0,
    rsDataTypeLong = 1,
    rsDataTypeDouble = 2,
    rsDataTypeDecimal = 3,
    rsDataTypeMoney = 4,
    rsDataTypeDateTime = 5,
    rsDataTypeDateTimeSpan = 6,
    rsDataTypeString = 7,
    rsDataTypeStyleValue = 8,
    rsDataTypeVariant = 9,
    rsDataTypeObject = 10, // 0x0000000A
    rsDataTypeLast = 11, // 0x0000000B
  }

  #endregion
}
