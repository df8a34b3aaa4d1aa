/*
 * Defines the request and response bodies for one message. The request is a flat bag of fourteen
 * strings, and the response returns one ID string plus a list of INSTBASEINFOGRP records of six
 * strings each. Every property reads and writes its own backing field with no checks. As a result,
 * none of the types enforces which request fields must be filled, how they relate to one another,
 * or that the response echoes any of them. All fields start as null, and the response list stays
 * null until something assigns it.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0651C016
{
    /// <summary>
    /// 查询网点信息请求实体
    /// </summary>
    public class RequestA0651C016 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 网点内部编号
        /// </summary>
        private string telteVanInsID;

        /// <summary>
        /// 询问条件
        /// </summary>
        private string enqrCnd;

        /// <summary>
        /// 网点内部层次结构类型代码
        /// </summary>
        private string telteVanInsInrHierStcTpCd;

        /// <summary>
        /// 总行内部编号
        /// </summary>
        private string hQInsID;

        /// <summary>
        /// 一级网点内部编号
        /// </summary>
        private string lv1InsID;

        /// <summary>
        /// 二级网点内部编号
        /// </summary>
        private string lvl2InsID;

        /// <summary>
        /// 三级网点内部编号
        /// </summary>
        private string lvl3InsID;

        /// <summary>
        ///四级网点内部编号 
        ///</summary>
        private string clss4InsID;

        /// <summary>
        ///网点简称 
        ///</summary>
        private string telteVanInsChnShrtNm;

        /// <summary>
        ///网点类型代码 
        ///</summary>
        private string telteVanInsTpCd;

        /// <summary>
        ///行政区划码 
        ///</summary>
        private string aDivCd;

        /// <summary>
        ///上级网点内部编号 
        ///</summary>
        private string pstBlngInsID;

        /// <summary>
        ///机构行政区码 
        ///</summary>
        private string orgInstRgonIDCd;

        /// <summary>
        ///机构状态代码 
        ///</summary>
        private string instStCd;

        /// <summary>
        /// Like every property in this class, this is a plain pass-through; a field never set reads
        /// back as null.
        /// </summary>
        public string TELTEVANInsID
        {
            get
            {
                return telteVanInsID;
            }

            set
            {
                telteVanInsID = value;
            }
        }

        /// <summary>
        /// EnqrCnd is held as a free string; nothing here limits its values or makes any other
        /// request field depend on it.
        /// </summary>
        public string EnqrCnd
        {
            get
            {
                return enqrCnd;
            }

            set
            {
                enqrCnd = value;
            }
        }

        public string TELTEVANInsInrHierStcTpCd
        {
            get
            {
                return telteVanInsInrHierStcTpCd;
            }

            set
            {
                telteVanInsInrHierStcTpCd = value;
            }
        }

        /// <summary>
        /// HQInsID, Lv1InsID, Lvl2InsID, Lvl3InsID and Clss4InsID are five separate strings; no
        /// code here requires a lower level to be set only when the higher ones are, or checks that
        /// they agree.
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

        /// <summary>
        /// The name is spelled Lv1InsID, while the next two properties use Lvl; callers bind to
        /// these exact public names, so renaming any of them breaks existing references.
        /// </summary>
        public string Lv1InsID
        {
            get
            {
                return lv1InsID;
            }

            set
            {
                lv1InsID = value;
            }
        }

        public string Lvl2InsID
        {
            get
            {
                return lvl2InsID;
            }

            set
            {
                lvl2InsID = value;
            }
        }

        public string Lvl3InsID
        {
            get
            {
                return lvl3InsID;
            }

            set
            {
                lvl3InsID = value;
            }
        }

        public string Clss4InsID
        {
            get
            {
                return clss4InsID;
            }

            set
            {
                clss4InsID = value;
            }
        }

        public string TELTEVANInsChnShrtNm
        {
            get
            {
                return telteVanInsChnShrtNm;
            }

            set
            {
                telteVanInsChnShrtNm = value;
            }
        }

        public string TELTEVANInsTpCd
        {
            get
            {
                return telteVanInsTpCd;
            }

            set
            {
                telteVanInsTpCd = value;
            }
        }

        public string ADivCd
        {
            get
            {
                return aDivCd;
            }

            set
            {
                aDivCd = value;
            }
        }

        /// <summary>
        /// PstBlngInsID is stored independently of TELTEVANInsID; setting one never changes the
        /// other.
        /// </summary>
        public string PstBlngInsID
        {
            get
            {
                return pstBlngInsID;
            }

            set
            {
                pstBlngInsID = value;
            }
        }

        public string OrgInstRgonIDCd
        {
            get
            {
                return orgInstRgonIDCd;
            }

            set
            {
                orgInstRgonIDCd = value;
            }
        }

        /// <summary>
        /// Shares its name and type with INSTBASEINFOGRP.InstStCd, but the two are distinct fields,
        /// and no code here copies a value between request and response.
        /// </summary>
        public string InstStCd
        {
            get
            {
                return instStCd;
            }

            set
            {
                instStCd = value;
            }
        }
    }

    /// <summary>
    /// 查询网点信息响应实体
    /// </summary>
    public class ResponseA0651C016 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 网点内部编号
        /// </summary>
        private string telteVanInsID;

        /// <summary>
        /// 网点信息
        /// </summary>
        private List<INSTBASEINFOGRP> iNSTBASEINFOGRP;

        /// <summary>
        /// This is the response's own field; nothing in this class copies the request's
        /// TELTEVANInsID into it, so it stays null unless set.
        /// </summary>
        public string TELTEVANInsID
        {
            get
            {
                return telteVanInsID;
            }

            set
            {
                telteVanInsID = value;
            }
        }

        /// <summary>
        /// Returns null until a list is assigned; an assigned list is kept by reference, so later
        /// changes through the caller's reference show up here.
        /// </summary>
        public List<INSTBASEINFOGRP> INSTBASEINFOGRP
        {
            get
            {
                return iNSTBASEINFOGRP;
            }

            set
            {
                iNSTBASEINFOGRP = value;
            }
        }
    }

    /// <summary>
    /// 网点信息
    /// </summary>
    public class INSTBASEINFOGRP
    {
        /// <summary>
        /// 下级网点内部编号 
        /// </summary>
        private string lwrLvlTELTEVANInsID;
        /// <summary>
        /// 下级网点中文简称 
        /// </summary>
        private string lwLvTELTEVANInsChnShtNm;
        /// <summary>
        /// 网点类型代码 
        /// </summary>
        private string telteVanInsTpCd;
        /// <summary>
        /// 机构状态代码 
        /// </summary>
        private string instStCd;
        /// <summary>
        /// 机构行政区划代码 
        /// </summary>
        private string orgInstRgonIDCd;
        /// <summary>
        /// 机构层级类别代码 
        /// </summary>
        private string instLdgrHierCd;

        /// <summary>
        /// Each property of INSTBASEINFOGRP is a plain pass-through, so one list item can carry any
        /// mix of null and filled fields.
        /// </summary>
        public string LwrLvlTELTEVANInsID
        {
            get
            {
                return lwrLvlTELTEVANInsID;
            }

            set
            {
                lwrLvlTELTEVANInsID = value;
            }
        }

        public string LwLvTELTEVANInsChnShtNm
        {
            get
            {
                return lwLvTELTEVANInsChnShtNm;
            }

            set
            {
                lwLvTELTEVANInsChnShtNm = value;
            }
        }

        public string TELTEVANInsTpCd
        {
            get
            {
                return telteVanInsTpCd;
            }

            set
            {
                telteVanInsTpCd = value;
            }
        }

        public string InstStCd
        {
            get
            {
                return instStCd;
            }

            set
            {
                instStCd = value;
            }
        }

        public string OrgInstRgonIDCd
        {
            get
            {
                return orgInstRgonIDCd;
            }

            set
            {
                orgInstRgonIDCd = value;
            }
        }

        /// <summary>
        /// InstLdgrHierCd has a different name from the request's TELTEVANInsInrHierStcTpCd; no
        /// mapping between them exists in this code.
        /// </summary>
        public string InstLdgrHierCd
        {
            get
            {
                return instLdgrHierCd;
            }

            set
            {
                instLdgrHierCd = value;
            }
        }
    }

}
