/*
 * Defines a response body that carries one ID, a list of BRVo items, and four head-office name
 * strings next to HQInsID. Each property is a direct pass-through to its backing field. Nothing is
 * validated, and each field stays null until it is set.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0651S031
{
    /// <summary>
    /// 金融机构分支信息（响应实体）
    /// </summary>
    public class ResponseA0651S031 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///网点内部编号 
        ///</summary>
        private string scdyTELTEVANInsID;

        /// <summary>
        /// 金融机构分支信息
        /// </summary>
        private List<BRVo> bRGRP;

        /// <summary>
        ///总行内部编号 
        ///</summary>
        private string hQInsID;

        /// <summary>
        ///总行 中文名称 
        ///</summary>
        private string blHQInsChnFlNm;

        /// <summary>
        ///总行 中文简称 
        ///</summary>
        private string blnHQInsChnShtNm;

        /// <summary>
        ///总行 英文名称 
        ///</summary>
        private string blnHQInsEngFlNm;

        /// <summary>
        ///总行 英文简称 
        ///</summary>
        private string blnHQInsEngShtNm;

        /// <summary>
        /// ScdyTELTEVANInsID is independent of HQInsID; setting one does not fill or check the
        /// other.
        /// </summary>
        public string ScdyTELTEVANInsID
        {
            get
            {
                return scdyTELTEVANInsID;
            }

            set
            {
                scdyTELTEVANInsID = value;
            }
        }

        /// <summary>
        /// Returns null until assigned, and keeps the caller's list by reference rather than as a
        /// copy.
        /// </summary>
        public List<BRVo> BRGRP
        {
            get
            {
                return bRGRP;
            }

            set
            {
                bRGRP = value;
            }
        }

        /// <summary>
        /// HQInsID and the four name strings below have no cross-checks, so a response may carry an
        /// ID with no names or names with no ID.
        /// </summary>
        public string HQInsID
        {
            get
            {
                return hQInsID;
            }

            set
            {
                hQInsID = value;
            }
        }

        public string BlHQInsChnFlNm
        {
            get
            {
                return blHQInsChnFlNm;
            }

            set
            {
                blHQInsChnFlNm = value;
            }
        }

        public string BlnHQInsChnShtNm
        {
            get
            {
                return blnHQInsChnShtNm;
            }

            set
            {
                blnHQInsChnShtNm = value;
            }
        }

        public string BlnHQInsEngFlNm
        {
            get
            {
                return blnHQInsEngFlNm;
            }

            set
            {
                blnHQInsEngFlNm = value;
            }
        }

        public string BlnHQInsEngShtNm
        {
            get
            {
                return blnHQInsEngShtNm;
            }

            set
            {
                blnHQInsEngShtNm = value;
            }
        }
    }
}
