/*
 * Defines a request body and a response body, derived from RequestMsgBodyEntity and
 * ResponseMsgBodyEntity. The request holds eleven string values that are set through its
 * properties. The response holds two lists, one of CusDetailGroup items and one of CusGroup items.
 * Each property only stores and returns its field, so nothing here validates, trims or converts a
 * value.
 */
using Allemex.Communication.Msg;
using System;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551EA08
{
    /// <summary>
    /// Every field starts as null and stays null unless its setter is called, so code that reads
    /// this object must handle values that were never set.
    /// </summary>
    public class RequestA0551EA08 : RequestMsgBodyEntity
    {
        /// <summary>
        /// CstID
        /// </summary>
        private String cstID;
        public String CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }
        
        /// <summary>
        /// OrgInstRgonCd
        /// </summary>
        private String orgInstRgonCd;
        public String OrgInstRgonCd
        {
            get { return orgInstRgonCd; }
            set { orgInstRgonCd = value; }
        }

        /// <summary>
        /// CcyPairEngShtNm
        /// </summary>
        private String ccyPairEngShtNm;
        public String CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set { ccyPairEngShtNm = value; }
        }
        
        /// <summary>
        /// ChnlLrgClssCd
        /// </summary>
        private String chnlLrgClssCd;
        public String ChnlLrgClssCd
        {
            get { return chnlLrgClssCd; }
            set { chnlLrgClssCd = value; }
        }

        /// <summary>
        /// ChnlSmlCgyCd
        /// </summary>
        private String chnlSmlCgyCd;
        public String ChnlSmlCgyCd
        {
            get { return chnlSmlCgyCd; }
            set { chnlSmlCgyCd = value; }
        }

        /// <summary>
        /// ChnlTpCd
        /// </summary>
        private String chnlTpCd;
        public String ChnlTpCd
        {
            get { return chnlTpCd; }
            set { chnlTpCd = value; }
        }

        /// <summary>
        /// PrefMtdCd
        /// </summary>
        private String prefMtdCd;
        public String PrefMtdCd
        {
            get { return prefMtdCd; }
            set { prefMtdCd = value; }
        }

        /// <summary>
        /// PrefStDt
        /// </summary>
        private String prefStDt;
        /// <summary>
        /// PrefStDt is a plain string: no format is enforced, and nothing here compares it with
        /// PrefTmDt.
        /// </summary>
        public String PrefStDt
        {
            get { return prefStDt; }
            set { prefStDt = value; }
        }

        /// <summary>
        /// PrefTmDt
        /// </summary>
        private String prefTmDt;
        public String PrefTmDt
        {
            get { return prefTmDt; }
            set { prefTmDt = value; }
        }

        /// <summary>
        /// Rmrk
        /// </summary>
        private String rmrk;
        /// <summary>
        /// Rmrk accepts any string, including empty or null, and this class applies no length
        /// limit.
        /// </summary>
        public String Rmrk
        {
            get { return rmrk; }
            set { rmrk = value; }
        }

        /// <summary>
        /// FnMkTnTpCd
        /// </summary>
        private String fnMkTnTpCd;
        public String FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { fnMkTnTpCd = value; }
        }

    }



    /// <summary>
    /// Both lists are null until they are assigned, so to a reader of this object a response whose
    /// lists are empty differs from one whose lists were never set.
    /// </summary>
    public class ResponseA0551EA08 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 고객선호시간대Detail그룹
        /// </summary>
        private List<CusDetailGroup> cusDetailGroupList;
        /// <summary>
        /// The public name cusDetailGroup differs from its backing field cusDetailGroupList. The
        /// setter keeps the caller's list reference, so later changes to that list show through
        /// this property.
        /// </summary>
        public List<CusDetailGroup> cusDetailGroup
        {
            get { return cusDetailGroupList; }
            set { cusDetailGroupList = value; }
        }

        /// <summary>
        /// 고객선호시간대그룹
        /// </summary>
        private List<CusGroup> cusGroupList;
        /// <summary>
        /// As with cusDetailGroup, the getter returns the stored list itself, so a caller that adds
        /// or removes items changes this response's contents.
        /// </summary>
        public List<CusGroup> cusGroup
        {
            get { return cusGroupList; }
            set { cusGroupList = value; }
        }
    }

}
