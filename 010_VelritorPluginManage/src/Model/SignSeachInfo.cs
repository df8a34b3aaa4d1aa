/*
 * Bindable registration record for a signing party, combining channel identifiers, the unit's
 * responsible person, the handler's identity and contact data, the trader's office and status, and
 * address fields. All values, dates included, are strings. Each setter passes through MVVM Light's
 * Set, which assigns the field and raises PropertyChanged only when the value actually changes, so
 * a bound view refreshes just the changed field. Several codes have a matching description
 * property that is set separately.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    ///  签约方信息登记
    /// </summary>
    public class SignSeachInfo : ObservableObject
    {
        /// <summary>
        /// 渠道签约ID
        /// </summary>
        private string chnlSignARID;
        /// <summary>
        /// 渠道签约ID
        /// </summary>
        public string ChnlSignARID
        {
            get { return this.chnlSignARID; }
            // The ID is a plain string; this class does not check that it is present or unique.
            set { Set(() => ChnlSignARID, ref this.chnlSignARID, value); }
        }

        /// <summary>
        /// 最后更新日期
        /// </summary>
        private string lastUdtOprgDay;
        /// <summary>
        /// 最后更新日期
        /// </summary>
        public string LastUdtOprgDay
        {
            get { return this.lastUdtOprgDay; }
            // The date is kept as text in whatever form the caller supplies. No parsing or format
            // check happens here, so sorting by this property compares strings.
            set { Set(() => LastUdtOprgDay, ref this.lastUdtOprgDay, value); }
        }

        /// <summary>
        /// 渠道客户ID
        /// </summary>
        private string cstID;
        /// <summary>
        /// 渠道客户ID
        /// </summary>
        public string CstID
        {
            get { return this.cstID; }
            // Setting the same ID again raises no PropertyChanged, because Set sees no change.
            set { Set(() => CstID, ref this.cstID, value); }
        }

        /// <summary>
        /// 渠道名称
        /// </summary>
        private string cstNm;
        /// <summary>
        /// 渠道名称
        /// </summary>
        public string CstNm
        {
            get { return this.cstNm; }
            // The channel's name and ID are kept apart; changing CstID does not refresh CstNm.
            set { Set(() => CstNm, ref this.cstNm, value); }
        }

        /// <summary>
        /// 联系人类别
        /// </summary>
        private string cpCtTpCd;
        /// <summary>
        /// 联系人类别
        /// </summary>
        public string CpCtTpCd
        {
            get { return this.cpCtTpCd; }
            // The category is held as a code string; this class has no description property for
            // it.
            set { Set(() => CpCtTpCd, ref this.cpCtTpCd, value); }
        }

        /// <summary>
        /// 客户类别
        /// </summary>
        private string idyTpCd;
        /// <summary>
        /// 客户类别
        /// </summary>
        public string IdyTpCd
        {
            get { return this.idyTpCd; }
            // As with CpCtTpCd, this is a raw code with no matching description field here.
            set { Set(() => IdyTpCd, ref this.idyTpCd, value); }
        }

        /// <summary>
        /// 单位责任人名称
        /// </summary>
        private string unitRspbPsnNm;
        /// <summary>
        /// 单位责任人名称
        /// </summary>
        public string UnitRspbPsnNm
        {
            get { return this.unitRspbPsnNm; }
            set { Set(() => UnitRspbPsnNm, ref this.unitRspbPsnNm, value); }
        }

        /// <summary>
        /// 单位责任人证件类型
        /// </summary>
        private string unitRspbPsnCrdtTp;
        /// <summary>
        /// 单位责任人证件类型
        /// </summary>
        public string UnitRspbPsnCrdtTp
        {
            get { return this.unitRspbPsnCrdtTp; }
            // Holds the document-type code. The readable name lives in UnitRspbPsnCrdtTpDesc,
            // which is assigned separately, so a view bound to the name shows whatever was last
            // assigned there.
            set { Set(() => UnitRspbPsnCrdtTp, ref this.unitRspbPsnCrdtTp, value); }
        }

        /// <summary>
        /// 单位责任人证件编号
        /// </summary>
        private string unitRspbPsnCrdtNo;
        /// <summary>
        /// 单位责任人证件编号
        /// </summary>
        public string UnitRspbPsnCrdtNo
        {
            get { return this.unitRspbPsnCrdtNo; }
            // Stored as entered, with no check that the number suits the document type.
            set { Set(() => UnitRspbPsnCrdtNo, ref this.unitRspbPsnCrdtNo, value); }
        }

        /// <summary>
        /// 单位责任人移动电话
        /// </summary>
        private string unitRspbPsnMblPhNo;
        /// <summary>
        /// 单位责任人移动电话
        /// </summary>
        public string UnitRspbPsnMblPhNo
        {
            get { return this.unitRspbPsnMblPhNo; }
            // Text only, so leading zeros and separators are preserved.
            set { Set(() => UnitRspbPsnMblPhNo, ref this.unitRspbPsnMblPhNo, value); }
        }

        /// <summary>
        /// 责任人行员号_员工号登陆名
        /// </summary>
        private string eMPEIDLANDNM;
        /// <summary>
        /// 责任人行员号_员工号登陆名
        /// </summary>
        public string EMPEIDLANDNM
        {
            get { return this.eMPEIDLANDNM; }
            // Uses an all-capital name while its backing field begins lower-case; bindings must
            // use the exact spelling EMPEIDLANDNM.
            set { Set(() => EMPEIDLANDNM, ref this.eMPEIDLANDNM, value); }
        }

        /// <summary>
        /// 经办人姓名
        /// </summary>
        private string entpOprNm;
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string EntpOprNm
        {
            get { return this.entpOprNm; }
            // The handler's name; it is null until assigned, since the field has no initialiser.
            set { Set(() => EntpOprNm, ref this.entpOprNm, value); }
        }

        /// <summary>
        /// 经办人证件类型
        /// </summary>
        private string crdtTpCd;
        /// <summary>
        /// 经办人证件类型
        /// </summary>
        public string CrdtTpCd
        {
            get { return this.crdtTpCd; }
            // The code counterpart of CrdtTpCdDesc; changing one does not update the other.
            set { Set(() => CrdtTpCd, ref this.crdtTpCd, value); }
        }

        /// <summary>
        /// 经办人证件编号
        /// </summary>
        private string crdtNo;
        /// <summary>
        /// 经办人证件编号
        /// </summary>
        public string CrdtNo
        {
            get { return this.crdtNo; }
            set { Set(() => CrdtNo, ref this.crdtNo, value); }
        }

        /// <summary>
        /// 经办人办公电话
        /// </summary>
        private string wrkTelNo;
        /// <summary>
        /// 经办人办公电话
        /// </summary>
        public string WrkTelNo
        {
            get { return this.wrkTelNo; }
            // The office and mobile numbers are separate strings with no format rule here.
            set { Set(() => WrkTelNo, ref this.wrkTelNo, value); }
        }

        /// <summary>
        /// 经办人移动电话
        /// </summary>
        private string moveTelNo;
        /// <summary>
        /// 经办人移动电话
        /// </summary>
        public string MoveTelNo
        {
            get { return this.moveTelNo; }
            set { Set(() => MoveTelNo, ref this.moveTelNo, value); }
        }

        /// <summary>
        /// 经办人E-Mail地址
        /// </summary>
        private string emailAdr;
        /// <summary>
        /// 经办人E-Mail地址
        /// </summary>
        public string EmailAdr
        {
            get { return this.emailAdr; }
            // Accepts any text; this model does not validate the address format.
            set { Set(() => EmailAdr, ref this.emailAdr, value); }
        }

        /// <summary>
        /// 交易员办公地点
        /// </summary>
        private string orgInstRgonCd;
        /// <summary>
        /// 交易员办公地点
        /// </summary>
        public string OrgInstRgonCd
        {
            get { return this.orgInstRgonCd; }
            // Code for the office location; OrgInstRgonCdDesc carries its display name and is
            // assigned on its own.
            set { Set(() => OrgInstRgonCd, ref this.orgInstRgonCd, value); }
        }

        /// <summary>
        /// 经办代理金融机构内部ID
        /// </summary>
        private string hdlInsID;
        /// <summary>
        /// 经办代理金融机构内部ID
        /// </summary>
        public string HdlInsID
        {
            get { return this.hdlInsID; }
            // SignProductInfo has a property of the same name; this class does not copy values
            // between the two types.
            set { Set(() => HdlInsID, ref this.hdlInsID, value); }
        }

        /// <summary>
        /// 责任人行员号_员工号
        /// </summary>
        private string rspbPsnEmpID;
        /// <summary>
        /// 责任人行员号_员工号
        /// </summary>
        public string RspbPsnEmpID
        {
            get { return this.rspbPsnEmpID; }
            // Pairs with RspbPsnEmpeNm; each is set separately.
            set { Set(() => RspbPsnEmpID, ref this.rspbPsnEmpID, value); }
        }

        /// <summary>
        /// 责任人姓名
        /// </summary>
        private string rspbPsnEmpeNm;
        /// <summary>
        /// 责任人姓名
        /// </summary>
        public string RspbPsnEmpeNm
        {
            get { return this.rspbPsnEmpeNm; }
            set { Set(() => RspbPsnEmpeNm, ref this.rspbPsnEmpeNm, value); }
        }

        /// <summary>
        /// 交易员联系电话
        /// </summary>
        private string ctcTel;
        /// <summary>
        /// 交易员联系电话
        /// </summary>
        public string CtcTel
        {
            get { return this.ctcTel; }
            // The contact telephone is stored as text, so extensions or separators stay as typed.
            set { Set(() => CtcTel, ref this.ctcTel, value); }
        }

        /// <summary>
        /// 交易员签约状态
        /// </summary>
        private string signSt;
        /// <summary>
        /// 交易员签约状态
        /// </summary>
        public string SignSt
        {
            get { return this.signSt; }
            // The sign status is a string code; this class enforces no set of allowed values.
            set { Set(() => SignSt, ref this.signSt, value); }
        }

        /// <summary>
        /// 交易员失效日
        /// </summary>
        private string exDat;
        /// <summary>
        /// 交易员失效日
        /// </summary>
        public string ExDat
        {
            get { return this.exDat; }
            // Like LastUdtOprgDay, the expiry date is text, so any date comparison must parse it
            // first.
            set { Set(() => ExDat, ref this.exDat, value); }
        }

        /// <summary>
        /// 经办人证件类型名称
        /// </summary>
        private string crdtTpCdDesc;
        /// <summary>
        /// 经办人证件类型名称
        /// </summary>
        public string CrdtTpCdDesc
        {
            get { return this.crdtTpCdDesc; }
            // The description paired with CrdtTpCd; if only the code is changed, this keeps its
            // old text.
            set { Set(() => CrdtTpCdDesc, ref this.crdtTpCdDesc, value); }
        }

        /// <summary>
        /// 单位责任人证件类型名称
        /// </summary>
        private string unitRspbPsnCrdtTpDesc;
        /// <summary>
        /// 单位责任人证件类型名称
        /// </summary>
        public string UnitRspbPsnCrdtTpDesc
        {
            get { return this.unitRspbPsnCrdtTpDesc; }
            // Paired with UnitRspbPsnCrdtTp and updated separately from it, under the same rule.
            set { Set(() => UnitRspbPsnCrdtTpDesc, ref this.unitRspbPsnCrdtTpDesc, value); }
        }

        /// <summary>
        /// 交易员办公地点名称
        /// </summary>
        private string orgInstRgonCdDesc;
        /// <summary>
        /// 交易员办公地点名称
        /// </summary>
        public string OrgInstRgonCdDesc
        {
            get { return this.orgInstRgonCdDesc; }
            // Holds the display name for OrgInstRgonCd.
            set { Set(() => OrgInstRgonCdDesc, ref this.orgInstRgonCdDesc, value); }
        }

        /// <summary>
        /// 交易员名称
        /// </summary>
        private string companyNm;
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string CompanyNm
        {
            get { return this.companyNm; }
            // A plain string; empty or null is accepted.
            set { Set(() => CompanyNm, ref this.companyNm, value); }
        }

        /// <summary>
        /// 地址
        /// </summary>
        private string address;
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return this.address; }
            set { Set(() => Address, ref this.address, value); }
        }

        /// <summary>
        /// 注册地
        /// </summary>
        private string registAddress;
        /// <summary>
        /// 注册地
        /// </summary>
        public string RegistAddress
        {
            get { return this.registAddress; }
            // Address and RegistAddress are separate fields; setting one leaves the other
            // untouched.
            set { Set(() => RegistAddress, ref this.registAddress, value); }
        }
    }
}
