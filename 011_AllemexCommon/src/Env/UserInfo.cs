/*
 * Carries the signed-in operator's identity and contact fields as independent string properties,
 * with no validation on any setter. Clone copies every one of the nine properties into a new
 * instance; because strings are immutable, later sets on either object do not affect the other.
 * Environments.CurUser creates one of these with only EmpeIdLandNm filled, so the other properties
 * may be null until assigned.
 */
namespace Allemex.Common.Env
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        private string _UserId;

        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _EntpOprId;

        /// <summary>
        /// 企业操作员编号
        /// </summary>
        public string EntpOprId
        {
            get { return _EntpOprId; }
            set { _EntpOprId = value; }
        }

        /// <summary>
        /// The only property Environments fills when it builds a default current user, taken from
        /// the remembered last login name.
        /// </summary>
        private string _EmpeIdLandNm;

        /// <summary>
        /// 员工账户账号登录名
        /// </summary>
        public string EmpeIdLandNm
        {
            get { return _EmpeIdLandNm; }
            set { _EmpeIdLandNm = value; }
        }

        private string _EntpOprNm;

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string EntpOprNm
        {
            get { return _EntpOprNm; }
            set { _EntpOprNm = value; }
        }

        private string _UserNmCpaFullnm;

        /// <summary>
        /// 用户姓名/所属客户全名
        /// </summary>
        public string UserNmCpaFullnm
        {
            get { return _UserNmCpaFullnm; }
            set { _UserNmCpaFullnm = value; }
        }

        private string _IdvNmSalutCd;

        /// <summary>
        /// 个人称谓代码
        /// </summary>
        public string IdvNmSalutCd
        {
            get { return _IdvNmSalutCd; }
            set { _IdvNmSalutCd = value; }
        }

        private string _TrdrIdntRlId;

        /// <summary>
        /// 交易商身份关系标识
        /// </summary>
        public string TrdrIdntRlId
        {
            get { return _TrdrIdntRlId; }
            set { _TrdrIdntRlId = value; }
        }

        /// <summary>
        /// Kept as a string code; no set of allowed values is checked here.
        /// </summary>
        private string _EntpOprStCd;

        /// <summary>
        /// 企业操作员状态代码
        /// </summary>
        public string EntpOprStCd
        {
            get { return _EntpOprStCd; }
            set { _EntpOprStCd = value; }
        }

        /// <summary>
        /// Stored as text, so leading zeros or a plus sign survive exactly as assigned.
        /// </summary>
        private string _MoveTelNo;

        /// <summary>
        /// 手机号
        /// </summary>
        public string MoveTelNo
        {
            get { return _MoveTelNo; }
            set { _MoveTelNo = value; }
        }

        /// <summary>
        /// Any property added to this class must also be added here, otherwise copies silently drop
        /// it.
        /// </summary>
        public UserInfo Clone()
        {
            return new UserInfo
            {
                UserId = this.UserId,
                EntpOprId = this.EntpOprId,
                EmpeIdLandNm = this.EmpeIdLandNm,
                EntpOprNm = this.EntpOprNm,
                UserNmCpaFullnm = this.UserNmCpaFullnm,
                IdvNmSalutCd = this.IdvNmSalutCd,
                TrdrIdntRlId = this.TrdrIdntRlId,
                EntpOprStCd = this.EntpOprStCd,
                MoveTelNo = this.MoveTelNo
            };
        }
    }
}
