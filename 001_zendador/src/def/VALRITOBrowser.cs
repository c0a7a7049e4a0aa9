/*
 * Browser widget definition; showaddress starts true unless loading sets it.
 */
using System;

namespace zendador.def
{
    public class VALRITOBrowser : VALRITOXmlDefinition
    {
        public Boolean showaddress = true;
    }
}
