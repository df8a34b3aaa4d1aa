/*
 * Response message body whose only added member is a list of STATCDNMSBDYCHARCD entries. Each
 * entry holds three plain string values.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E666
{
    public class ResponseA0551E666 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// No empty list is created, so this stays null until assigned, and readers must check for
        /// null before iterating.
        /// </summary>
        List<STATCDNMSBDYCHARCD> sTATCDNMSBDYCHARCDGUP;

        public List<STATCDNMSBDYCHARCD> STATCDNMSBDYCHARCDGUP { get => sTATCDNMSBDYCHARCDGUP; set => sTATCDNMSBDYCHARCDGUP = value; }
    }

    /// <summary>
    /// One entry of the response list: a plain holder of three strings with no defaults or checks.
    /// </summary>
    public class STATCDNMSBDYCHARCD
    {
        string statCdNmSBdyCharCd;
        string statCdNmDsc;
        string dfaltInd;

        public string StatCdNmSBdyCharCd { get => statCdNmSBdyCharCd; set => statCdNmSBdyCharCd = value; }
        public string StatCdNmDsc { get => statCdNmDsc; set => statCdNmDsc = value; }
        public string DfaltInd { get => dfaltInd; set => dfaltInd = value; }
    }
}
