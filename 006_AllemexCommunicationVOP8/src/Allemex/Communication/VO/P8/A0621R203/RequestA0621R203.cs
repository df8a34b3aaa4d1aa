/*
 * Holds the request body for the A0621R203 exchange as nine string properties, each a plain
 * get/set over its own private field, on top of RequestMsgBodyEntity. Values are stored exactly as
 * assigned, with no checks for null, empty text or format. CorpSItmLmtCtCd shares its name with a
 * property of MsgProductCreditLimitEntityBasic, which the matching response returns in a list.
 * Nothing in these classes links the two, so any matching is left to the caller.
 */
using Allemex.Communication.Msg;
using System;
using System.Runtime.CompilerServices;
namespace Allemex.Communication.VO.P8.A0621R203
{
    public class RequestA0621R203 : RequestMsgBodyEntity
    {
        private String cstID;
        public String CstID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return cstID;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {cstID = value;}
        }
        private String lmtOcpModeCd;
        public String LmtOcpModeCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return lmtOcpModeCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {lmtOcpModeCd = value;}
        }
        private String crGLnBlngCstID;
        public String CrGLnBlngCstID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return crGLnBlngCstID;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {crGLnBlngCstID = value;}
        }
        private String corpSItmLmtCtCd;
        public String CorpSItmLmtCtCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return corpSItmLmtCtCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {corpSItmLmtCtCd = value;}
        }
        /// <summary>
        /// OcpTempLmtInd is typed as a string, not a bool, so any text, including null, is
        /// accepted.
        /// </summary>
        private String ocpTempLmtInd;
        public String OcpTempLmtInd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return ocpTempLmtInd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {ocpTempLmtInd = value;}
        }
        private String aspdecd;
        /// <summary>
        /// The property is named ASPDECD while its field is aspdecd, so anything that binds by
        /// member name sees the upper-case property name.
        /// </summary>
        public String ASPDECD
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return aspdecd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {aspdecd = value;}
        }
        private String fnMktCstCLCd;
        public String FnMktCstCLCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return fnMktCstCLCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {fnMktCstCLCd = value;}
        }
        private String pdclCd;
        /// <summary>
        /// The same applies here: the property PDCLCd wraps the field pdclCd.
        /// </summary>
        public String PDCLCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return pdclCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {pdclCd = value;}
        }
        private String oriTxnID;
        public String OriTxnID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return oriTxnID;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {oriTxnID = value;}
        }

        /// <summary>
        /// The empty constructor leaves all nine fields null until assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public RequestA0621R203()
        {
        }
    }
}
