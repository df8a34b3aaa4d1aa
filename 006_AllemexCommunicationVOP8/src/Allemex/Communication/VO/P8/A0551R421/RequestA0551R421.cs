/*
 * Holds the request body for the A0551R421 exchange as thirteen string properties on top of
 * RequestMsgBodyEntity. Each property is a plain get/set over its own private field. No accessor
 * validates, converts or trims, so whatever a caller assigns, including null or an empty string,
 * is stored and returned unchanged. Properties that look paired, such as TxnBegTm with TxnEdTm,
 * are independent strings, and nothing here relates one to the other.
 */
using Allemex.Communication.Msg;
using System;
using System.Runtime.CompilerServices;
namespace Allemex.Communication.VO.P8.A0551R421
{
    /// <summary>
    /// As a subclass of RequestMsgBodyEntity, this body can be passed wherever that base type is
    /// expected, and it adds only stored fields with no behaviour of its own.
    /// </summary>
    public class RequestA0551R421 : RequestMsgBodyEntity
    {
        private String cstID;
        public String CstID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return cstID;}
            // Assignment simply replaces the field, with no change notification, so a copy of the
            // value read earlier will not reflect later writes.
            [MethodImpl(MethodImplOptions.NoInlining)]set {cstID = value;}
        }
        private String fnMkTnTpCd;
        public String FnMkTnTpCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return fnMkTnTpCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {fnMkTnTpCd = value;}
        }
        private String fnMktDrtnStCd;
        public String FnMktDrtnStCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return fnMktDrtnStCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {fnMktDrtnStCd = value;}
        }
        private String frCltFnMkTnARID;
        public String FrCltFnMkTnARID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return frCltFnMkTnARID;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {frCltFnMkTnARID = value;}
        }
        private String fnMktInsnID;
        public String FnMktInsnID
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return fnMktInsnID;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {fnMktInsnID = value;}
        }
        private String nmlPnpCcyCd;
        public String NmlPnpCcyCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return nmlPnpCcyCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {nmlPnpCcyCd = value;}
        }
        private String txnPpsCd;
        public String TxnPpsCd
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return txnPpsCd;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {txnPpsCd = value;}
        }
        /// <summary>
        /// TxnBegTm and TxnEdTm are separate strings with no check tying them together, so an
        /// empty, null or reversed pair passes through exactly as given.
        /// </summary>
        private String txnBegTm;
        public String TxnBegTm
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return txnBegTm;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {txnBegTm = value;}
        }
        private String txnEdTm;
        public String TxnEdTm
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return txnEdTm;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {txnEdTm = value;}
        }
        /// <summary>
        /// StrtValDt with EndValDt, and StrtExDat with EndExDat further down, behave the same way:
        /// they are stored as text and never compared or parsed here.
        /// </summary>
        private String strtValDt;
        public String StrtValDt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return strtValDt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {strtValDt = value;}
        }
        private String endValDt;
        public String EndValDt
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return endValDt;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {endValDt = value;}
        }
        private String strtExDat;
        public String StrtExDat
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return strtExDat;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {strtExDat = value;}
        }
        private String endExDat;
        public String EndExDat
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return endExDat;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {endExDat = value;}
        }

        /// <summary>
        /// The constructor body is empty, so all thirteen fields stay null until something assigns
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public RequestA0551R421()
        {
        }
    }
}
