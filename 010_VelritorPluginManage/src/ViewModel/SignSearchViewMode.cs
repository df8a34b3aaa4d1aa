/*
 * Shows the signing status of the currently selected company and lets the user open product detail
 * dialogs and edit the contact address. On view load or company change, ReLoad runs four steps in
 * order. It reads the cached A0541ET04 signing response into SignSeachInfo and the admin list. It
 * rebuilds the product tree from ProductCache. It marks each tree leaf that appears in a product
 * group of that response as signed. Last, it queries A00411169 for the company's identity records.
 * The held response field is shared state: the tree marking, the detail dialogs and the address
 * edit all read it, and the address edit writes back into it.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Velritor.Plugin.Manage.View;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A00411169;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0651C003;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// View model for the sign-search panel, bound through the Set-backed properties and the two
    /// lazily built commands below.
    /// </summary>
    public class SignSearchViewMode : BasePanelItemViewModel
    {
        #region Members
        /// <summary>
        /// Created once in the constructor and used for the A0651C003 institution lookup and the
        /// A00411169 customer query.
        /// </summary>
        private ISignSeachMangeBllService service;
        private SignSeachInfo _signseachinfo = new SignSeachInfo();
        /// <summary>
        /// Last A0541ET04 response for CompanyId, or null when the cache had none or the lookup
        /// threw; passed to detail dialogs and updated by the address edit.
        /// </summary>
        private ResponseA0541ET04 response = null;
        private ObservableCollection<SignProductItem> signProductDataSource = new ObservableCollection<SignProductItem>();
        private ObservableCollection<SignAuthAdminModel> authAdminGrpDataSource = new ObservableCollection<SignAuthAdminModel>();
        private ObservableCollection<CompanyInfo> companyInfoDataSource = new ObservableCollection<CompanyInfo>();
        /// <summary>
        /// Backing fields for the three identity rows that LoadA00411169 fills; each stays null
        /// when the query returns no matching record.
        /// </summary>
        private LGLNMEX lglnminfo;
        private LEGNM legnminfo;
        private LGLNMEX logid;
        private string companyId;
        private ICommand showDetailCommand;
        private ICommand modifyCtcAdrCommand;
        #endregion
        #region Properties

        public LGLNMEX LglnmInfo
        {
            get { return lglnminfo; }
            set { Set(() => LglnmInfo, ref lglnminfo, value); }
        }

        public LEGNM LegnmInfo
        {
            get { return legnminfo; }
            set { Set(() => LegnmInfo, ref legnminfo, value); }
        }

        /// <summary>
        /// Holds a LGLNMEX built from the first LOGID record, with IdInfNm left empty.
        /// </summary>
        public LGLNMEX LogidInfo
        {
            get { return logid; }
            set { Set(() => LogidInfo, ref logid, value); }
        }


        public SignSeachInfo SignSeachInfo
        {
            get { return _signseachinfo; }
            set
            {
                Set(() => SignSeachInfo, ref _signseachinfo, value);
            }
        }

        public ObservableCollection<SignProductItem> SignProductDataSource
        {
            get { return signProductDataSource; }
            set
            {
                Set(() => SignProductDataSource, ref signProductDataSource, value);
            }
        }

        public ObservableCollection<SignAuthAdminModel> AuthAdminGrpDataSource
        {
            get { return authAdminGrpDataSource; }
            set
            {
                Set(() => AuthAdminGrpDataSource, ref authAdminGrpDataSource, value);
            }
        }

        /// <summary>
        /// Changing this value is what PropertyChangedEx watches to trigger a full ReLoad.
        /// </summary>
        public string CompanyId
        {
            get { return companyId; }
            set
            {
                Set(() => CompanyId, ref companyId, value);
            }
        }

        public ObservableCollection<CompanyInfo> CompanyInfoDataSource
        {
            get { return companyInfoDataSource; }
            set
            {
                Set(() => CompanyInfoDataSource, ref companyInfoDataSource, value);
            }
        }

        /// <summary>
        /// The command parameter is a first-level product id compared in OnShowDetailAction; the
        /// command is created on first access and reused afterwards.
        /// </summary>
        public ICommand ShowDetailCommand
        {
            get { return showDetailCommand ?? (showDetailCommand = new RelayCommand<string>(OnShowDetailAction)); }
        }


        /// <summary>
        /// Parameterless command that opens the address dialog; created once on first access.
        /// </summary>
        public ICommand ModifyCtcAdrCommand
        {
            get { return modifyCtcAdrCommand ?? (modifyCtcAdrCommand = new RelayCommand(OnModifyCtcAdrAction)); }
        }
        #endregion

        #region Construction
        public SignSearchViewMode()
        {
            service = new SignSeachMangeBllService();
        }
        #endregion

        #region Methods

        #region override
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Rebuilt as a new collection from the environment's company list, so later edits to
            // that list do not show up until the next ViewLoaded.
            CompanyInfoDataSource = new ObservableCollection<CompanyInfo>(Environments.Instance.CompanyList);
            SafeLoadOperation(() =>
            {
                CompanyId = Environments.Instance.CurCompany.CompanyId;
            });
            // ReLoad runs here whatever happened when CompanyId was set above. Its order matters:
            // response must be loaded before the tree is marked, and the tree must be rebuilt (all
            // leaves unsigned) before SetSignProdInfo flags signed products.
            ReLoad();
        }

        /// <summary>
        /// 重新加载
        /// </summary>
        private void ReLoad()
        {
            //本地运维A0541ET04
            LoadA0541ET04();

            //初始化结产品树
            InitProductDataSource();

            //设置树形结构信息
            SetSignProdInfo(response);

            // Runs last and does not depend on response; it only uses CompanyId, so its identity
            // rows refresh even when the signing lookup failed.
            LoadA00411169();
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            base.PropertyChangedEx(propertyName);
            // Only the CompanyId property triggers a reload; every other property change just goes
            // through the base handling.
            if(propertyName == "CompanyId")
            {
                ChageCompandy();
            }
        }
        #endregion

        /// <summary>
        /// 客户编号变化
        /// </summary>
        private void ChageCompandy()
        {
            // A company switch rebuilds everything from scratch rather than patching the existing
            // tree or info object.
            ReLoad();
        }



        /// <summary>
        /// 获取产品树数据
        /// </summary>
        private void InitProductDataSource()
        {
            // Cleared outside the try, so if the cache call throws, the tree stays empty instead
            // of keeping the previous company's products.
            SignProductDataSource.Clear();
            try
            {
                // Only first-level products become top nodes; their direct children are split into
                // the two leaf lists by GetSignProductInfo.
                List<ProductInfo> productFirstGrp = ProductCache.Instance.GetProductByPdId(ProductHierEnum.First, null, true);
                if (productFirstGrp != null && productFirstGrp.Count > 0)
                {
                    foreach (ProductInfo item in productFirstGrp)
                    {
                        SignProductItem signProdItem = new SignProductItem();

                        // Only these three first-level ids get a visible detail entry, and they
                        // are the same three ids that OnShowDetailAction opens a dialog for.
                        if (item.PdId == ApplicationContext.FXFirstPdId || item.PdId == ApplicationContext.RateFirstPdId || item.PdId == ApplicationContext.CmdtyFirstPdId)
                        {
                            signProdItem.IsShow = Visibility.Visible;
                        }
                        signProdItem.ProductType = item.PdNm;
                        signProdItem.ProductId = item.PdId;
                        List<SignProductInfo> grp = null;
                        List<SignProductInfo> valetGrp = null;
                        // Both lists start null and stay null when the product has no child group,
                        // hence the null-coalescing to empty collections on the next two lines.
                        GetSignProductInfo(item, ref grp, ref valetGrp);
                        signProdItem.SignProductDataSource = new ObservableCollection<SignProductInfo>(grp ?? new List<SignProductInfo>());
                        signProdItem.SignProductValetDataSource = new ObservableCollection<SignProductInfo>(valetGrp ?? new List<SignProductInfo>());
                        SignProductDataSource.Add(signProdItem);

                    }
                   
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取产品层级信息失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 产品树结构
        /// </summary>
        private void LoadA0541ET04()
        {
            try
            {
                // A fresh info object is created before the lookup, so when the cache returns null
                // or throws, no field from the previous company remains on screen.
                SignSeachInfo = new SignSeachInfo();
                // Clears the admin grid up front because SetAuthAdminGrp only runs when a response
                // exists.
                AuthAdminGrpDataSource.Clear();
                // Cleared first, so a lookup that throws leaves no previous company's response.
                response = null;
                response = SignCache.Instance.GetResponseA0541ET04(CompanyId);
                if (response != null)
                {
                    SetSignSearchInfo(response);

                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取签约信息失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Copies the response into SignSeachInfo, converting coded fields into display text
        /// through the parameter handler. Each GetParamNmBySrcEntIdAndVal call takes a
        /// parameter-set id and the raw code and returns its display name.
        /// </summary>
        private void SetSignSearchInfo(ResponseA0541ET04 response)
        {
            SignSeachInfo.ChnlSignARID = response.ChnlSignARID;
            // Reformats an eight-digit yyyyMMdd value into yyyy/MM/dd form for display.
            SignSeachInfo.LastUdtOprgDay = response.LastUdtOprgDay.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
            SignSeachInfo.CstID = response.CstID;
            SignSeachInfo.CstNm = response.CstNm;
            SignSeachInfo.CpCtTpCd = response.CpCtTpCd;

            SignSeachInfo.IdyTpCd = response.IdyTpCd;
            SignSeachInfo.UnitRspbPsnNm = response.UnitRspbPsnNm;
            SignSeachInfo.UnitRspbPsnCrdtTp = response.UnitRspbPsnCrdtTp;

            SignSeachInfo.UnitRspbPsnCrdtTpDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("724559", response.UnitRspbPsnCrdtTp);
            SignSeachInfo.UnitRspbPsnCrdtNo = response.UnitRspbPsnCrdtNo;
            SignSeachInfo.UnitRspbPsnMblPhNo = response.UnitRspbPsnMblPhNo;

            SignSeachInfo.EMPEIDLANDNM = response.EMPEIDLANDNM;
            SignSeachInfo.EntpOprNm = response.EntpOprNm;
            SignSeachInfo.CrdtTpCd = response.CrdtTpCd;
            SignSeachInfo.CrdtTpCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("115256", response.CrdtTpCd);
            SignSeachInfo.CrdtNo = response.CrdtNo;
            SignSeachInfo.WrkTelNo = response.WrkTelNo;

            SignSeachInfo.MoveTelNo = response.MoveTelNo;
            SignSeachInfo.EmailAdr = response.EmailAdr;
            SignSeachInfo.OrgInstRgonCd = response.OrgInstRgonCd;
            SignSeachInfo.OrgInstRgonCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("115355", response.OrgInstRgonCd);
            // This makes a service call per load, and the field is filled with the institution
            // short name, not the raw id; the result is empty when the lookup finds nothing or
            // fails.
            SignSeachInfo.HdlInsID = GetHdInsInfo(response.HdlInsID);
            SignSeachInfo.RspbPsnEmpID = response.RspbPsnEmpID;
            SignSeachInfo.RspbPsnEmpeNm = response.RspbPsnEmpeNm;
            SignSeachInfo.CtcTel = response.CtcTel;
            SignSeachInfo.SignSt = response.SignSt;
            SignSeachInfo.ExDat = response.ExDat;
            SignSeachInfo.Address = response.CtcAdr;
            // Null when the company list is null or holds no entry for CompanyId, because of the
            // null-conditional chain.
            SignSeachInfo.CompanyNm = Environments.Instance.CompanyList?.FirstOrDefault(o => o.CompanyId == CompanyId)?.CompanyNm;
            SignSeachInfo.RegistAddress = response.CstRgstLnd;
            SetAuthAdminGrp(response.AuthAdminGrp);
        }
        private void SetAuthAdminGrp(List<AuthAdminGrpInfo> authAdminGrp)
        {
            // Cleared first, so a null or empty admin group leaves the grid empty.
            AuthAdminGrpDataSource.Clear();
            if (authAdminGrp != null && authAdminGrp.Count > 0)
            {
                ObservableCollection<SignAuthAdminModel> authAdminGrpObj = new ObservableCollection<SignAuthAdminModel>();
                foreach (AuthAdminGrpInfo item in authAdminGrp)
                {
                    SignAuthAdminModel signInfo = new SignAuthAdminModel();
                    signInfo.EmpeIdLandNm = item.EmpeIdLandNm;
                    signInfo.EntpOprNm = item.EntpOprNm;
                    signInfo.CrdtTpVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("115256", item.CrdtTpCd);
                    signInfo.CrdtNo = item.CrdtNo;
                    signInfo.WrkTelNo = item.WrkTelNo;
                    signInfo.MoveTelNo = item.MoveTelNo;
                    signInfo.EmailAdr = item.EmailAdr;
                    authAdminGrpObj.Add(signInfo);
                }

                // Replaces the whole collection through the property setter in one step instead of
                // adding rows one by one to the bound collection.
                AuthAdminGrpDataSource = authAdminGrpObj;
            }
        }

        /// <summary>
        /// 设置树形结构信息
        /// </summary>
        private void SetSignProdInfo(ResponseA0541ET04 response)
        {
            //设置记账式债券
            if (response != null && response.BONDGRP != null)
            {
                // Every product in each response group is searched for in every top-level node,
                // across both the self-service and valet leaf lists. FirstOrDefault means only the
                // first leaf with a matching PDID in each list is updated.
                foreach (BondGrpInfo bondProduct in response.BONDGRP)
                {

                    foreach (SignProductItem productGrp in SignProductDataSource)
                    {
                        // Bond matches also copy PDSignARID. Bond matches, like the IbncdGrp
                        // matches in SetSignProdInfoBySign, do not set productGrp.IsEnabled.
                        SignProductInfo signPro = productGrp.SignProductDataSource.FirstOrDefault(a => a.PDID == bondProduct.PDID);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.PDSignARID = bondProduct.PDSignARID;

                            signPro.HdlInsID = bondProduct.HdlInsID;
                            signPro.HdlIns = bondProduct.HdlInsID;
                        }
                        signPro = productGrp.SignProductValetDataSource.FirstOrDefault(a => a.PDID == bondProduct.PDID);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.PDSignARID = bondProduct.PDSignARID;

                            signPro.HdlInsID = bondProduct.HdlInsID;
                            signPro.HdlIns = bondProduct.HdlInsID;
                        }
                    }
                }
            }
            // The bond block checks response itself; this return guards the remaining groups,
            // which dereference response directly.
            if (response == null)
            {
                return;
            }
            //设置标的物
            if (response.CGGRP != null)
            {
                foreach (CGVo product in response.CGGRP)
                {

                    foreach (SignProductItem productGrp in SignProductDataSource)
                    {
                        SignProductInfo signPro = productGrp.SignProductDataSource.FirstOrDefault(a => a.PDID == product.PDID);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsID;
                            signPro.HdlIns = product.HdlInsID;
                        }

                        signPro = productGrp.SignProductValetDataSource.FirstOrDefault(a => a.PDID == product.PDID);
                        if (signPro != null)
                        {
                            // For CG, FX and RT products, a match in the valet list also enables
                            // the whole top-level node; a match only in the self-service list
                            // leaves IsEnabled untouched.
                            productGrp.IsEnabled = true;
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsID;
                            signPro.HdlIns = product.HdlInsID;
                        }
                    }
                }
            }
            //设置外汇（衍生品）
            if (response.FXGRP != null)
            {
                foreach (FXGRPInfo product in response.FXGRP)
                {

                    foreach (SignProductItem productGrp in SignProductDataSource)
                    {
                        // FX entries are matched by the PdId of the first element of PdSignGroup;
                        // an entry whose group is null or empty matches no leaf.
                        SignProductInfo signPro = productGrp.SignProductDataSource.FirstOrDefault(a => product.PdSignGroup != null && product.PdSignGroup.Count > 0 && a.PDID == product.PdSignGroup[0].PdId);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsID;
                            signPro.HdlIns = product.HdlInsID;
                        }
                        signPro = productGrp.SignProductValetDataSource.FirstOrDefault(a => product.PdSignGroup != null && product.PdSignGroup.Count > 0 && a.PDID == product.PdSignGroup[0].PdId);
                        if (signPro != null)
                        {
                            productGrp.IsEnabled = true;
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsID;
                            signPro.HdlIns = product.HdlInsID;
                        }
                    }
                }
            }
            //设置利率互换
            if (response.RTGRP != null)
            {
                foreach (RTGRPInfo product in response.RTGRP)
                {

                    foreach (SignProductItem productGrp in SignProductDataSource)
                    {
                        SignProductInfo signPro = productGrp.SignProductDataSource.FirstOrDefault(a => a.PDID == product.PDID);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsID;
                            signPro.HdlIns = product.HdlInsID;
                        }
                        signPro = productGrp.SignProductValetDataSource.FirstOrDefault(a => a.PDID == product.PDID);
                        if (signPro != null)
                        {
                            productGrp.IsEnabled = true;
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsID;
                            signPro.HdlIns = product.HdlInsID;
                        }
                    }
                }
            }

            //设置同业存单签约
            SetSignProdInfoBySign(response.IBNCDGrp);


            //设置同业借款签约
            SetSignProdInfoBySign(response.IBNKLENDGrp);
            //设置质押式回购
            SetSignProdInfoBySign(response.PLSTREPOGrp);
        }
        /// <summary>
        /// 设同业存单同业借款质押式回购
        /// </summary>
        /// <param name="signBondGrp"></param>
        private void SetSignProdInfoBySign(List<IbncdGrp> signBondGrp)
        {
            // Shared marking routine for the three group lists that use IbncdGrp; a null list is
            // skipped, and it updates IsSign, HdlInsID and HdlIns only.
            if (signBondGrp != null)
            {
                foreach (IbncdGrp product in signBondGrp)
                {

                    foreach (SignProductItem productGrp in SignProductDataSource)
                    {
                        SignProductInfo signPro = productGrp.SignProductDataSource.FirstOrDefault(a => a.PDID == product.PdId);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsId;
                            signPro.HdlIns = product.HdlInsId;
                        }
                        signPro = productGrp.SignProductValetDataSource.FirstOrDefault(a => a.PDID == product.PdId);
                        if (signPro != null)
                        {
                            signPro.IsSign = true;
                            signPro.HdlInsID = product.HdlInsId;
                            signPro.HdlIns = product.HdlInsId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 查询代签机构信息
        /// </summary>
        /// <param name="hdlInsID"></param>
        /// <returns></returns>
        private string GetHdInsInfo(string hdlInsID)
        {
            // Starts empty so that a failed call or an empty result both yield an empty string
            // rather than null.
            string instInfo = string.Empty;
            try
            {
                RequestA0651C003 request = new RequestA0651C003();
                request.TELTEVANInsID = hdlInsID;
                ResponseA0651C003 response = service.ServiceA0651C003(request);
                // Only the first returned institution record is used.
                if (response.TELTEVANInstInf != null && response.TELTEVANInstInf.Count > 0)
                {
                    instInfo = response.TELTEVANInstInf.First().TELTEVANInsChnShrtNm;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0651C003", new ExceptonMessageWindow());
            }
            return instInfo;
        }

        /// <summary>
        /// 企业客户信息详情查询(A00411169)
        /// </summary>
        private void LoadA00411169()
        {
            // Reset before the query so a company without records, or a failed call, shows blank
            // rows instead of the previous company's data.
            LglnmInfo = null;
            LegnmInfo = null;
            LogidInfo = null;
            try
            {
                RequestA00411169 request = new RequestA00411169();
                request.CstID = CompanyId;
                request.CpCtEnqrTpCd = "02";
                ResponseA00411169 response = service.SignSeachA00411169(request);
                // Any confirms that a record with this CstID exists, so the FirstOrDefault below
                // always returns a non-null custinf.
                if (response != null && response.CUSTINF != null && response.CUSTINF.Any(a => a.CstID == CompanyId))
                {
                    CUSTINF custinf = response.CUSTINF.FirstOrDefault(a => a.CstID == CompanyId);
                    if(custinf.LGLNMLIST != null && custinf.LGLNMLIST.Count > 0)
                    {
                        LGLNM lglnm = custinf.LGLNMLIST.First();
                        LGLNMEX lglnmex = new LGLNMEX();
                        lglnmex.IdInfNm = lglnm.IdInfNm;
                        lglnmex.IdInfNo = lglnm.IdInfNo;
                        lglnmex.IdInfTpCd = lglnm.IdInfTpCd;
                        string type = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116426", lglnm.IdInfTpCd);
                        // Falls back to the raw type code when the parameter lookup returns
                        // nothing or whitespace, so the row always shows some type text.
                        lglnmex.IdInfTpDesc = string.IsNullOrWhiteSpace(type) ? lglnm.IdInfTpCd : type;
                        LglnmInfo = lglnmex;
                    }
                    if (custinf.LEGNMLIST != null && custinf.LEGNMLIST.Count > 0)
                    {
                        LegnmInfo = custinf.LEGNMLIST.First();
                    }

                    if (custinf.LOGIDLIST != null && custinf.LOGIDLIST.Count > 0)
                    {
                        LOGID logid = custinf.LOGIDLIST.First();
                        LGLNMEX lgln = new LGLNMEX();
                        // LOGID data is reshaped into LGLNMEX so the view can show it like the
                        // legal-name row; the name column is left empty.
                        lgln.IdInfNm = string.Empty;
                        lgln.IdInfNo = logid.IdInfNo;
                        lgln.IdInfTpCd = logid.IdInfTpCd;
                        string type = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116426", logid.IdInfTpCd);
                        lgln.IdInfTpDesc = string.IsNullOrWhiteSpace(type) ? logid.IdInfTpCd : type;
                        LogidInfo = lgln;
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A00411169", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 获取签约信息
        /// </summary>
        /// <param name="productInfo"></param>
        /// <param name="grp"></param>
        /// <param name="valetGrp"></param>
        private void GetSignProductInfo(ProductInfo productInfo, ref List<SignProductInfo> grp, ref List<SignProductInfo> valetGrp)
        {

            // Without a child group, the ref lists are left untouched, which for
            // InitProductDataSource means they stay null.
            if (productInfo.ChildPdGrp != null)
            {
                if (grp == null)
                {
                    grp = new List<SignProductInfo>();
                }
                if (valetGrp == null)
                {
                    valetGrp = new List<SignProductInfo>();
                }

                foreach (ProductInfo item in productInfo.ChildPdGrp)
                {
                    SignProductInfo signInfo = new SignProductInfo();
                    signInfo.PDID = item.PdId;
                    signInfo.PDname = item.PdNm;
                    // Children are split by SmBsnInd: "0" goes to the valet list and "1" to the
                    // self-service list. Any other value, including null, drops the child from
                    // both lists. Only direct children are read; deeper levels are not traversed.
                    if (item.SmBsnInd == "0")
                    {
                        valetGrp.Add(signInfo);

                    }
                    else if (item.SmBsnInd == "1")
                    {
                        grp.Add(signInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 双击条目事件
        /// </summary>
        /// <param name="str"></param>
        private void OnShowDetailAction(string str)
        {
            // Each of the three first-level ids opens its own modal window over the current
            // response, which may be null if the signing lookup failed. Any other parameter does
            // nothing.
            if (str == ApplicationContext.FXFirstPdId)
            {
                SignForeignAccountWindow view = new SignForeignAccountWindow();
                SignForeignAccountViewModel viewModel = new SignForeignAccountViewModel(response);
                view.DataContext = viewModel;
                // The main window becomes the owner only when one exists, so the dialog can still
                // open without an owner.
                Window mainWindow = Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    view.Owner = mainWindow;
                }
                view.ShowDialog();
            }
            else if (str == ApplicationContext.RateFirstPdId)
            {
                SignRateAccountWindow view = new SignRateAccountWindow();
                SignCmdtyAccountViewModel viewModel = new SignCmdtyAccountViewModel(response,str);
                view.DataContext = viewModel;
                Window mainWindow = Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    view.Owner = mainWindow;
                }
                view.ShowDialog();
            }
            else if (str == ApplicationContext.CmdtyFirstPdId)
            {
                SignCmdtyAccountWindow view = new SignCmdtyAccountWindow();
                SignCmdtyAccountViewModel viewModel = new SignCmdtyAccountViewModel(response,str);
                view.DataContext = viewModel;
                Window mainWindow = Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    view.Owner = mainWindow;
                }
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the address dialog prefilled with the current address; nothing is sent to a
        /// service here, and the new value only updates local state.
        /// </summary>
        private void OnModifyCtcAdrAction()
        {
            try
            {
                ModifyCtcAdrWindow view = new ModifyCtcAdrWindow();
                ModifyCtcAdrViewModel viewModel = new ModifyCtcAdrViewModel(SignSeachInfo?.Address);
                view.DataContext = viewModel;
                Window mainWindow = Application.Current.MainWindow;
                if (mainWindow != null)
                {
                    view.Owner = mainWindow;
                }
                bool? showRst =  view.ShowDialog();
                // Only an explicit true dialog result applies the change; false or null (closed
                // without confirming) leaves everything as it was.
                if(showRst.HasValue && showRst.Value)
                {
                    if (SignSeachInfo == null)
                    {
                        SignSeachInfo = new SignSeachInfo();
                    }
                    string ctcAddress = viewModel.NewCtcAddress;
                    SignSeachInfo.Address = ctcAddress;
                    // Also writes into the held response, so detail dialogs opened later with this
                    // response object see the edited address.
                    if(response != null)
                    {
                        response.CtcAdr = ctcAddress;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Unlike the load methods, this passes true as the third argument instead of an
                // ExceptonMessageWindow instance.
                ExManager.ProcessException(ex, "修改签约通讯地址失败", true);
            }
        }
        #endregion
    }
}
