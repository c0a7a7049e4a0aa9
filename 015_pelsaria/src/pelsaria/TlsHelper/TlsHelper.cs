namespace pelsaria.TlsHelper
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.Net;
    using System.Text;

    /// <summary>
    /// <see cref="SecurityProtocolType"/> extension methods to configure TLS version to be used.
    /// </summary>
    // <see cref="http://stackoverflow.com/questions/28286086/default-securityprotocol-in-net-4-5"/>
    // <seealso cref="http://blogs.msdn.com/b/kaushal/archive/2012/06/26/decoding-the-securityprotocoltype-enum.aspx"/>
    public static class TlsHelper
    {
        /// <summary>
        /// Used to initialize <see cref="ServicePointManager.SecurityProtocol"/> to avoid errors on clients with older .NET framework versions.
        /// Also required for HTTPS connection.
        /// </summary>
        public static void InitTlsSettings()
        {
            // Required for .NET 4.6 or lower.
            // TLS 1.2 = 3072, TLS 1.3 = 12288
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | (SecurityProtocolType)12288;

            // A missing, empty or unparsable setting leaves traceTlsSettings false, so tracing
            // only happens when the value parses as true.
            bool.TryParse(ConfigurationManager.AppSettings["netwr.tlshelper.TraceTlsSettings"], out var traceTlsSettings);
            if (traceTlsSettings)
            {
                // Runs after the assignment above, so the trace shows the protocols just set.
                TraceTlsSettings();
            }
        }

        /// <summary>
        /// Trace current TLS settings.
        /// </summary>
        public static void TraceTlsSettings()
        {
            var sb = new StringBuilder();
            sb.Append("ServicePoint::SecurityProtocol={");
            var securityProtocol = ServicePointManager.SecurityProtocol;
            sb.Append(securityProtocol);

            // Log specified types (copied from SecurityProtocolType, except the default which means 'None')
            var specifiedTypes = new List<string>();
            // Zero is SystemDefault, which has no bits to test, so it is reported by name instead.
            if (securityProtocol != default(SecurityProtocolType))
            {
                // Each flag is tested with a mask, so a combined value such as Tls12 with 12288
                // lists both names.
                if ((securityProtocol & SecurityProtocolType.Ssl3) == SecurityProtocolType.Ssl3)
                {
                    specifiedTypes.Add(SecurityProtocolType.Ssl3.ToString());
                }

                if ((securityProtocol & SecurityProtocolType.Tls) == SecurityProtocolType.Tls)
                {
                    specifiedTypes.Add(SecurityProtocolType.Tls.ToString());
                }

                if ((securityProtocol & SecurityProtocolType.Tls11) == SecurityProtocolType.Tls11)
                {
                    specifiedTypes.Add(SecurityProtocolType.Tls11.ToString());
                }

                if ((securityProtocol & SecurityProtocolType.Tls12) == SecurityProtocolType.Tls12)
                {
                    specifiedTypes.Add(SecurityProtocolType.Tls12.ToString());
                }

                // 12288 has no named member in older framework versions, so its ToString may print
                // the number rather than a name.
                if ((securityProtocol & (SecurityProtocolType)12288) == (SecurityProtocolType)12288)
                {
                    specifiedTypes.Add(((SecurityProtocolType)12288).ToString());
                }
            }
            else
            {
                specifiedTypes.Add(SecurityProtocolType.SystemDefault.ToString());
            }

            // Doubled braces are escapes, giving for example " Types={Tls12,12288}" before the
            // closing brace.
            sb.AppendFormat(" Types={{{0}}}", string.Join(",", specifiedTypes));
            sb.Append("}");
            Trace.WriteLine(sb.ToString());
        }
    }
}
