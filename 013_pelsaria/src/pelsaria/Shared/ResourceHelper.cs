/*
 * Opens an embedded resource, named ns + "." + path, as text.
 */
using System;
using System.IO;
using System.Reflection;

namespace pelsaria.Shared
{
  public class ResourceHelper
  {
    public static StreamReader LoadFromResource(Type type, string ns, string path)
    {
      Assembly thisAssembly = type.Assembly;
      string resourceName = ns + "." + path;
      // Searches the calling assembly; an unknown name yields a null stream, which the constructor
      // rejects.
      StreamReader streamReader = new StreamReader(Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName));
      return streamReader;
    }
  }
}
