/*
 * Holds the body of the A0541ET49 request as a mutable bag of values: nine string fields and two
 * lists, each behind a get/set property that stores and returns its field as is. Nothing in this
 * class sets defaults or checks values, so every member starts null and stays null until a caller
 * assigns it. The KywdInfPo and RptCtCdPo lists are kept by reference, not copied, so the request
 * sees later changes made to them.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET49
{
    public class RequestA0541ET49 : RequestMsgBodyEntity
    {

        #region FIELD
        private string rptId;
        private string rptNm;
        private string uploadPsnNm;
        /// <summary>
        /// Stored by reference: adding to or clearing the list after assigning it through
        /// KywdInfGrp changes what this request holds, and a null list is accepted.
        /// </summary>
        private List<KywdInfPo> kywdInfGrp;
        private List<RptCtCdPo> rptCtcdGrp;
        /// <summary>
        /// Kept as a string with no parsing, so the format of BegUploadDt and CtofUploadDt, and any
        /// relation between them, are left to whoever fills the request.
        /// </summary>
        private string begUploadDt;
        private string ctofUploadDt;
        private string tskStdt;
        private string tskEddt;
        private string itMgtpId;
        private string aprvSt;
        #endregion


        #region PROPERTIES
        public string RptId
        {
            get
            {
                return rptId;
            }
            set
            {
               rptId = value;
            }
        }

        public string RptNm
        {
            get
            {
                return rptNm;
            }
            set
            {
                rptNm = value;
            }
        }

        public string UploadPsnNm
        {
            get
            {
                return uploadPsnNm;
            }
            set
            {
               uploadPsnNm = value;
            }
        }

        public List<KywdInfPo> KywdInfGrp
        {
            get
            {
                return kywdInfGrp;
            }
            set
            {
                kywdInfGrp = value;
            }
        }

        /// <summary>
        /// Each RptCtCdPo element holds just one string, so every entry in this list carries a
        /// single RptCtcd value.
        /// </summary>
        public List<RptCtCdPo> RptCtcdGrp
        {
            get
            {
                return rptCtcdGrp;
            }
            set
            {
                rptCtcdGrp = value;
            }
        }

        public string BegUploadDt
        {
            get
            {
                return begUploadDt;
            }
            set
            {
                begUploadDt = value;
            }
        }

        public string CtofUploadDt
        {
            get
            {
                return ctofUploadDt;
            }
            set
            {
                ctofUploadDt = value;
            }
        }

        public string TskStdt
        {
            get
            {
                return tskStdt;
            }
            set
            {
               tskStdt = value;
            }
        }

        public string TskEddt
        {
            get
            {
                return tskEddt;
            }
            set
            {
                tskEddt = value;
            }
        }

        public string ItMgtpId
        {
            get
            {
                return itMgtpId;
            }
            set
            {
                itMgtpId = value;
            }
        }

        public string AprvSt
        {
            get
            {
                return aprvSt;
            }
            set
            {
                aprvSt = value;
            }
        }
        #endregion
    }
}
