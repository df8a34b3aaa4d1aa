/*
 * Holds the body of the A0541ET50 response as a flat record of twenty-one string fields and one
 * list, each behind a get/set property that assigns and returns its field with no conversion or
 * checks. The list reuses KywdInfPo from the A0541ET49 namespace, so the same element objects can
 * appear in both that request and this response. Every member starts null. Values such as ClckCnt
 * are strings, so any numeric use needs parsing by the reader.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET50
{
    public class ResponseA0541ET50 : ResponseMsgBodyEntity
    {

        #region FIELD
        private string rptId;
        private string rptNm;
        private string rptCntnt;
        /// <summary>
        /// Written with the full namespace because this file imports only Allemex.Communication.Msg
        /// and System.Collections.Generic, not the A0541ET49 namespace that declares KywdInfPo.
        /// </summary>
        private List<Allemex.Communication.VO.P8.A0541ET49.KywdInfPo> kywdInfGrp;
        private string atchUploadPsnId;
        private string uploadPsnNm;
        /// <summary>
        /// A single string here, whereas RequestA0541ET49 carries a list of RptCtCdPo; a value
        /// copied from this response into a request has to be wrapped in a RptCtCdPo entry.
        /// </summary>
        private string rptCtCd;
        private string ancInsId;
        private string ancInstNm;
        /// <summary>
        /// UploadDt, DelDt and RcrdUdtDtTm are plain strings, so no format is enforced and sorting
        /// them compares text character by character.
        /// </summary>
        private string uploadDt;
        private string delPsnEcd;
        private string delPsnNm;
        private string mdfInsid;
        private string mdfInstNm;
        private string delDt;
        private string dataDelRdsc;
        private string itMgtpId;
        /// <summary>
        /// AprvSt and ItMgtpId share names and the string type with RequestA0541ET49 members, so
        /// values pass between the two classes without conversion.
        /// </summary>
        private string aprvSt;
        private string p9FileIndxNo;
        private string atchFileNm;
        /// <summary>
        /// Held as text; a caller that increments or compares it must parse it first, and int.Parse
        /// throws on null or non-numeric text.
        /// </summary>
        private string clckCnt;
        private string rcrdUdtDtTm;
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

        public string RptCntnt
        {
            get
            {
                return rptCntnt;
            }
            set
            {
               rptCntnt = value;
            }
        }

        /// <summary>
        /// The setter keeps the given list itself, so later changes to that list show through this
        /// property.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET49.KywdInfPo> KywdInfGrp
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

        public string AtchUploadPsnId
        {
            get
            {
                return atchUploadPsnId;
            }
            set
            {
                atchUploadPsnId = value;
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

        public string RptCtCd
        {
            get
            {
                return rptCtCd;
            }
            set
            {
                rptCtCd = value;
            }
        }

        /// <summary>
        /// The property is spelled AncInsID while its field is ancInsId; anything that looks this
        /// member up by name has to use the property's exact spelling.
        /// </summary>
        public string AncInsID
        {
            get
            {
                return ancInsId;
            }
            set
            {
                ancInsId = value;
            }
        }

        public string AncInstNm
        {
            get
            {
                return ancInstNm;
            }
            set
            {
               ancInstNm = value;
            }
        }

        public string UploadDt
        {
            get
            {
                return uploadDt;
            }
            set
            {
                uploadDt = value;
            }
        }

        public string DelPsnEcd
        {
            get
            {
                return delPsnEcd;
            }
            set
            {
                delPsnEcd = value;
            }
        }

        public string DelPsnNm
        {
            get
            {
                return delPsnNm;
            }
            set
            {
                delPsnNm = value;
            }
        }

        public string MdfInsid
        {
            get
            {
                return mdfInsid;
            }
            set
            {
                mdfInsid = value;
            }
        }

        public string MdfInstNm
        {
            get
            {
                return mdfInstNm;
            }
            set
            {
                mdfInstNm = value;
            }
        }

        public string DelDt
        {
            get
            {
                return delDt;
            }
            set
            {
                delDt = value;
            }
        }

        public string DataDelRdsc
        {
            get
            {
                return dataDelRdsc;
            }
            set
            {
                dataDelRdsc = value;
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

        public string P9FileIndxNo
        {
            get
            {
                return p9FileIndxNo;
            }
            set
            {
                p9FileIndxNo = value;
            }
        }

        public string AtchFileNm
        {
            get
            {
                return atchFileNm;
            }
            set
            {
                atchFileNm = value;
            }
        }

        public string ClckCnt
        {
            get
            {
                return clckCnt;
            }
            set
            {
                clckCnt = value;
            }
        }

        /// <summary>
        /// Like every other member here, this is never set inside the class; it reads null until
        /// the response is filled in.
        /// </summary>
        public string RcrdUdtDtTm
        {
            get
            {
                return rcrdUdtDtTm;
            }
            set
            {
                rcrdUdtDtTm = value;
            }
        }
        #endregion
    }
}
