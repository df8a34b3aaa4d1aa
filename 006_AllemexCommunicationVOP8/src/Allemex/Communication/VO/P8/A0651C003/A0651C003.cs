/*
 * Defines the message bodies for one request and response pair. The request carries one
 * TELTEVANInsID string. The response carries a list of TELTEVANInstInf records, and each record is
 * a flat set of seven strings. None of these types holds logic: every property reads or writes its
 * backing field directly, so no value is validated, trimmed or defaulted, and null passes through
 * unchanged.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0651C003
{
    /// <summary>
    /// 上级网点信息请求内容
    /// </summary>
    public class RequestA0651C003 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 网点内部编号
        /// </summary>
        private string telteVanInsID;

        /// <summary>
        /// The field has no initializer, so a request that is never given an ID returns null here.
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
    }

    /// <summary>
    /// 上级网点信息响应内容
    /// </summary>
    public class ResponseA0651C003 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 网点信息列表
        /// </summary>
        private List<TELTEVANInstInf> telteVanInstInf;

        /// <summary>
        /// 网点信息
        /// </summary>
        public List<TELTEVANInstInf> TELTEVANInstInf
        {
            // The backing field has no initializer, so this returns null, not an empty list, until
            // a list is assigned; check for null before counting or looping.
            get
            {
                return telteVanInstInf;
            }

            set
            {
                // Stores the caller's list reference itself, so items added or removed later
                // through either reference are seen through both.
                telteVanInstInf = value;
            }
        }

    }

    /// <summary>
    /// One item of the response list. It declares no base class, unlike the two message bodies
    /// above, so it is a plain record nested inside the response.
    /// </summary>
    public class TELTEVANInstInf
    {
        /// <summary>
        /// 网点内部编号
        /// </summary>
        private string telteVanInsID;

        /// <summary>
        /// 网点中文全称
        /// </summary>
        private string telteVanInsChnFullNm;

        /// <summary>
        /// 网点中文简称
        /// </summary>
        private string telteVanInsChnShrtNm;

        /// <summary>
        /// 网点英文全称
        /// </summary>
        private string telteVanInsEngFullNm;

        /// <summary>
        /// 网点英文简称
        /// </summary>
        private string telteVanInsEngShrtNm;

        /// <summary>
        /// 网点名称语言代码
        /// </summary>
        private string telteVanInsNmLngCd;

        /// <summary>
        /// 网点其他语言全称
        /// </summary>
        private string telteVanInsOthrLngFullNm;

        /// <summary>
        /// Each of the seven properties below is an independent pass-through with no cross-field
        /// checks, so the name fields and TELTEVANInsNmLngCd can be set, or left null, separately
        /// from one another.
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

        public string TELTEVANInsChnFullNm
        {
            get
            {
                return telteVanInsChnFullNm;
            }

            set
            {
                telteVanInsChnFullNm = value;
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

        public string TELTEVANInsEngFullNm
        {
            get
            {
                return telteVanInsEngFullNm;
            }

            set
            {
                telteVanInsEngFullNm = value;
            }
        }

        public string TELTEVANInsEngShrtNm
        {
            get
            {
                return telteVanInsEngShrtNm;
            }

            set
            {
                telteVanInsEngShrtNm = value;
            }
        }

        public string TELTEVANInsNmLngCd
        {
            get
            {
                return telteVanInsNmLngCd;
            }

            set
            {
                telteVanInsNmLngCd = value;
            }
        }

        public string TELTEVANInsOthrLngFullNm
        {
            get
            {
                return telteVanInsOthrLngFullNm;
            }

            set
            {
                telteVanInsOthrLngFullNm = value;
            }
        }
    }
}
