/*
 * Stores the six values that identify one payment-information block, so that Find can act as a
 * match predicate over PmtInf objects. It returns true only when all six values agree.
 */
using System;
using Pelsaria.ZVISO;
using Pelsaria.ZVISO.Global;
using Pelsaria.ZVISO.Global.Enums;

public class FindPmt
{
    Art art;
    DateTime requestedExecutionDate;
    ChrgBr chargBr;
    string absenderIBAN;
    string absenderBIC;
    string PaymentInformationID;
    public FindPmt(Art art, DateTime requestedExecutionDate, ChrgBr chargBr,
        string absenderIBAN,
        string absenderBIC,
        string PaymentInformationID)
    {
        this.art = art;
        this.requestedExecutionDate=requestedExecutionDate;
        this.chargBr=chargBr;
        this.absenderIBAN=absenderIBAN;
        this.absenderBIC=absenderBIC;
        this.PaymentInformationID=PaymentInformationID;
    }
    /// <summary>
    /// Uses == throughout, so the date must match to the tick, time of day included. The IBAN, BIC
    /// and ID strings must match exactly, case included. x.Account and x.Agent must not be null.
    /// </summary>
    public bool Find(PmtInf x)
    {
        return
            x.Art==this.art
            && x.ReqdExctnDt==this.requestedExecutionDate
            && x.ChrgBr==this.chargBr
            && x.Account.IBAN==this.absenderIBAN
            && x.Agent.BIC==this.absenderBIC
            && x.PmtInfId == this.PaymentInformationID;
    }
}
