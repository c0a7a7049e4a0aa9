/*
 * Returns an enum value's DescriptionAttribute text, falling back to the value's name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace pelsaria.Shared
{
  public static class EnumHelper
  {
    public static string GetEnumDescription(Enum value)
    {
      FieldInfo field = value.GetType().GetField(value.ToString());
      // No field matches combined flags or undefined numbers, whose ToString is not a member name.
      if (field == null)
        return value.ToString();
      DescriptionAttribute[] da = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
      if (da.Length > 0)
        return da[0].Description;
      else
        return value.ToString();
    }
  }
}
