/*
 * Explorer widget definition; showaddress and savepath both start true before loading.
 */
using System;

namespace zendador.def
{
    public class VALRITOExplorer : VALRITOXmlDefinition
    {
        public Boolean showaddress = true;
        public Boolean savepath = true;
    }
}
