using System;
using Pelsaria.ZVISO.Global.Enums;

namespace Pelsaria.ZVISO
{
    /// <summary>
    /// One payment block (PmtInf) of a SEPA file, with its sending account and agent.
    /// </summary>
    public class PmtInf
    {
        public Art Art { get; set; }
        public DateTime ReqdExctnDt { get; set; }
        public ChrgBr ChrgBr { get; set; }
        public Account Account { get; set; } = new Account();
        public Agent Agent { get; set; } = new Agent();
        public string PmtInfId { get; set; }
    }

    public class Account
    {
        public string IBAN { get; set; }
    }

    public class Agent
    {
        public string BIC { get; set; }
    }
}
