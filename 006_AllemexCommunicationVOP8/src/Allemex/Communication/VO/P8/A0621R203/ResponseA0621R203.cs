/*
 * Holds the A0621R203 response body on top of ResponseMsgBodyEntity: ten string properties plus a
 * list of MsgProductCreditLimitEntityBasic entries. Each property is a plain get/set over a
 * private field with no parsing or validation, so values such as AvlLmt and InlQlfdFncPDExmptPctg
 * arrive and leave as text. The list holds the only nested data. Its elements carry their own
 * CcyCd, and nothing here checks that they agree with the top-level CcyCd.
 */
using Allemex.Communication.Msg;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace Allemex.Communication.VO.P8.A0621R203
{
    public class ResponseA0621R203 : ResponseMsgBodyEntity
    {
        private String ccyCd;
        public String CcyCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return ccyCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {ccyCd = value;}
        }
        private String avlLmt;
        /// <summary>
        /// AvlLmt and NtlAvlLmt are independent strings; neither is computed from the other or from
        /// the list entries.
        /// </summary>
        public String AvlLmt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return avlLmt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {avlLmt = value;}
        }
        private String inlQlfdFncPDExmptPctg;
        public String InlQlfdFncPDExmptPctg
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return inlQlfdFncPDExmptPctg;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {inlQlfdFncPDExmptPctg = value;}
        }
        private String thOneTxnOcpLmt;
        public String ThOneTxnOcpLmt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return thOneTxnOcpLmt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {thOneTxnOcpLmt = value;}
        }
        private String exDat;
        public String ExDat
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return exDat;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {exDat = value;}
        }
        private String crGTLmtID;
        public String CrGTLmtID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return crGTLmtID;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {crGTLmtID = value;}
        }
        private String multitenancyId;
        /// <summary>
        /// The property is spelled MULTITENANCYID while its field is multitenancyId, so name-based
        /// mapping sees the upper-case form.
        /// </summary>
        public String MULTITENANCYID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return multitenancyId;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {multitenancyId = value;}
        }
        private String ocpNtlLmtStCd;
        public String OcpNtlLmtStCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return ocpNtlLmtStCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {ocpNtlLmtStCd = value;}
        }
        private String ntlLmtCtyRgonCd;
        public String NtlLmtCtyRgonCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return ntlLmtCtyRgonCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {ntlLmtCtyRgonCd = value;}
        }
        private String ntlAvlLmt;
        public String NtlAvlLmt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return ntlAvlLmt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {ntlAvlLmt = value;}
        }
        /// <summary>
        /// The list starts as null rather than empty, so a response that never sets it leaves it
        /// null, and readers should check before iterating.
        /// </summary>
        private List<MsgProductCreditLimitEntityBasic> msgProductCreditLimitEntityBasicVO;
        public List<MsgProductCreditLimitEntityBasic> MsgProductCreditLimitEntityBasicVO
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return msgProductCreditLimitEntityBasicVO;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {msgProductCreditLimitEntityBasicVO = value;}
        }

        /// <summary>
        /// The empty constructor leaves all fields, the list included, null until assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public ResponseA0621R203()
        {
        }
    }
}
