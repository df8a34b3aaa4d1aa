/*
 * Response body entity with nine string values and two lists whose element types, ModuleGroupVo
 * and ModuleVo, are imported from the P1030C012 namespace. Every member is a property that reads
 * or writes its private field directly, with no copying, trimming or parsing. The lists are stored
 * by reference: a caller that changes a returned list changes the one held here, and a caller that
 * assigns a list shares it with this object.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C012;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C004
{
    public class ResponseP1030C004 : ResponseMsgBodyEntity
    {
        #region f

        /// <summary>
        /// EmpeIdLandNm has the same name as the request field in RequestP1030C004, but the two are
        /// separate properties on separate objects, and nothing here links them.
        /// </summary>
        private string empeIdLandNm;
        private string entpOprNm;
        private string entpOprId;
        private string trdrId;
        private string userNmCpaFullnm;
        private string idvNmSalutCd;
        private string trdrIdntRlId;
        private string moveTelNo;
        /// <summary>
        /// EntpOprStCd is held as raw text, and no set of allowed codes is enforced here.
        /// </summary>
        private string entpOprStCd;
        /// <summary>
        /// Both list fields start null rather than empty, so code that iterates ModuleGrpList or
        /// ModuleList must check for null first. The two lists are independent, and nothing ties
        /// their lengths or contents together.
        /// </summary>
        private List<ModuleGroupVo> moduleGrpList;
        private List<ModuleVo> moduleList;

        #endregion f

        #region p

        public string EmpeIdLandNm
        {
            get
            {
                return empeIdLandNm;
            }
            set
            {
                this.empeIdLandNm = value;
            }
        }

        public string EntpOprNm
        {
            get
            {
                return entpOprNm;
            }
            set
            {
                this.entpOprNm = value;
            }
        }

        public string EntpOprId
        {
            get
            {
                return entpOprId;
            }
            set
            {
                this.entpOprId = value;
            }
        }

        public string TrdrId
        {
            get
            {
                return trdrId;
            }
            set
            {
                this.trdrId = value;
            }
        }

        public string UserNmCpaFullnm
        {
            get
            {
                return userNmCpaFullnm;
            }
            set
            {
                this.userNmCpaFullnm = value;
            }
        }

        public string IdvNmSalutCd
        {
            get
            {
                return idvNmSalutCd;
            }
            set
            {
                this.idvNmSalutCd = value;
            }
        }

        public string TrdrIdntRlId
        {
            get
            {
                return trdrIdntRlId;
            }
            set
            {
                this.trdrIdntRlId = value;
            }
        }

        public string MoveTelNo
        {
            get
            {
                return moveTelNo;
            }
            set
            {
                this.moveTelNo = value;
            }
        }

        public string EntpOprStCd
        {
            get
            {
                return entpOprStCd;
            }
            set
            {
                this.entpOprStCd = value;
            }
        }

        public List<ModuleGroupVo> ModuleGrpList
        {
            get
            {
                return moduleGrpList;
            }
            set
            {
                this.moduleGrpList = value;
            }
        }

        public List<ModuleVo> ModuleList
        {
            get
            {
                return moduleList;
            }
            set
            {
                this.moduleList = value;
            }
        }

        #endregion p
    }
}
