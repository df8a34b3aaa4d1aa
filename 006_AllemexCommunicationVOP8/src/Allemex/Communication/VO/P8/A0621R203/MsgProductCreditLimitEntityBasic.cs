/*
 * Holds one entry of six string values, each a get/set over a private field with no validation or
 * conversion. ResponseA0621R203 keeps a list of these in MsgProductCreditLimitEntityBasicVO, so
 * each instance is one element of that response.
 */
using System;
using System.Runtime.CompilerServices;
namespace Allemex.Communication.VO.P8.A0621R203
{
    /// <summary>
    /// Unlike the request and response classes, this type derives from no message base class and is
    /// only ever nested inside a response list.
    /// </summary>
    public class MsgProductCreditLimitEntityBasic
    {
        private String corpSItmLmtCtCd;
        public String CorpSItmLmtCtCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return corpSItmLmtCtCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {corpSItmLmtCtCd = value;}
        }
        private String sItmLmtNm;
        public String SItmLmtNm
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return sItmLmtNm;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {sItmLmtNm = value;}
        }
        private String ccyCd;
        public String CcyCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return ccyCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {ccyCd = value;}
        }
        /// <summary>
        /// SItmLmtAmt, CrGSItmLmtOcpLmt and CrGSItmLmtAvlLmt are strings, not numbers, so any
        /// arithmetic or comparison on them needs parsing first and must handle null or text that
        /// does not parse.
        /// </summary>
        private String sItmLmtAmt;
        public String SItmLmtAmt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return sItmLmtAmt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {sItmLmtAmt = value;}
        }
        private String crGSItmLmtOcpLmt;
        public String CrGSItmLmtOcpLmt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return crGSItmLmtOcpLmt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {crGSItmLmtOcpLmt = value;}
        }
        private String crGSItmLmtAvlLmt;
        public String CrGSItmLmtAvlLmt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return crGSItmLmtAvlLmt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {crGSItmLmtAvlLmt = value;}
        }

        /// <summary>
        /// The empty constructor leaves every property null until it is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public MsgProductCreditLimitEntityBasic()
        {
        }
    }
}
