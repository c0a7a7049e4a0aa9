using System;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;

/// <summary>
/// Code that reads its settings from the .config runs in an AppDomain whose .config holds them.
/// </summary>
internal static class TestDomain
{
    public static T Create<T>(string name, string configFile, out AppDomain domain)
    {
        domain = AppDomain.CreateDomain(name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile });
        return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
    }

    /// <summary>Writes a .config with one appSetting.</summary>
    public static string AppSetting(string configFile, string key, string value)
    {
        new XDocument(new XElement("configuration", new XElement("appSettings",
            new XElement("add", new XAttribute("key", key), new XAttribute("value", value))))).Save(configFile);
        return configFile;
    }

    public static int FreePort()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }
}
