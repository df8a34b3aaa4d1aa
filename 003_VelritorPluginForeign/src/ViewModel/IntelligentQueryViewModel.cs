/*
 * Backs a dialog that lists authenticity quota records for the current company, filtered by
 * conditions passed in by the caller. The constructor loads the currency, fund-type and
 * statistical-code lookups, stores the conditions and runs one query at once. The query builds a
 * request from the conditions, fetches one page through the quota service, maps each record with
 * GetDataSource and merges records that share a transaction ID and subject code. The user picks a
 * row, bound to SelectedAuthenticity, and the confirm or close command ends the dialog.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Allemex.Core.Extension;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class IntelligentQueryViewModel : BaseViewModel
    {
        private IAuthenticityQuotaBllService authenticityQuotaBllService = new AuthenticityQuotaBllService();
        private IForeignExChangeBllService foreignExChangeBllService = new ForeignExChangeBllService();
        /// <summary>
        /// Number of records asked for per page; passed to the quota service with the base class's
        /// CurrentPageSize on every query.
        /// </summary>
        private readonly int perPageSize = 25;

        private ObservableCollection<AuthenticityQuotaEntity> intellgentAuthenticityList = new ObservableCollection<AuthenticityQuotaEntity>();

        public ObservableCollection<AuthenticityQuotaEntity> IntellgentAuthenticityList
        {
            get { return intellgentAuthenticityList; }
            set { Set(() => IntellgentAuthenticityList, ref intellgentAuthenticityList, value); }
        }

        /// <summary>
        /// 选中的项
        /// </summary>
        private AuthenticityQuotaEntity selectedAuthenticity;

        public AuthenticityQuotaEntity SelectedAuthenticity
        {
            get { return selectedAuthenticity; }
            set { Set(() => SelectedAuthenticity, ref selectedAuthenticity, value); }
        }
        /// <summary>
        /// 币别数据源
        /// </summary>
        private ObservableCollection<CCYVo> curyDataSource = new ObservableCollection<CCYVo>();
        public ObservableCollection<CCYVo> CuryDataSource
        {
            get
            {
                return curyDataSource;
            }

            set
            {
                Set(() => CuryDataSource, ref curyDataSource, value);
            }
        }
        /// <summary>
        /// 交易类型数据
        /// </summary>
        private ObservableCollection<Param> pTypeDataSource = new ObservableCollection<Param>();
        public ObservableCollection<Param> PTypeDataSource
        {
            get
            {
                return pTypeDataSource;
            }

            set
            {
                Set(() => PTypeDataSource, ref pTypeDataSource, value);
            }
        }
        /// <summary>
        /// Query conditions; the constructor replaces this default with the caller's entity, and
        /// only CreateRequest reads it.
        /// </summary>
        private AuthenticityQuotaEntity AuthenticityCondition = new AuthenticityQuotaEntity();

        #region 命令

        private ICommand confirmCommand;
        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand ConfirmCommand
        {
            // The command is created on the first read and then reused, so bindings always get the
            // same instance.
            get { return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction)); }
        }

        private ICommand closeCommand;
        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand
        {
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction)); }
        }

        #endregion 命令

        private ObservableCollection<string> statisticalCodeDataSource = new ObservableCollection<string>();

        public ObservableCollection<string> StatisticalCodeDataSource
        {
            get { return statisticalCodeDataSource; }

            set
            { Set(() => StatisticalCodeDataSource, ref statisticalCodeDataSource, value); }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public IntelligentQueryViewModel(AuthenticityQuotaEntity authenticity)
        {
            // The lookups must be filled before the query below runs, because GetDataSource
            // resolves fund-type and currency names against them; without them those names would
            // come out null.
            CuryDataSource = new ObservableCollection<CCYVo>(foreignExChangeBllService.GetCurrencyPairInfo("1").CCYGUP);
            PTypeDataSource = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId("132437"));
            // Every statistical code except "01" is shown as "value-name", so a param with ParVal
            // "02" and ParmNm "X" becomes "02-X".
            foreach (var param in ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyStatisticalCode))
            {
                if (param.ParVal != "01")
                {
                    this.StatisticalCodeDataSource.Add(param.ParVal + "-" + param.ParmNm);
                }
            }
            this.AuthenticityCondition = authenticity;
            // The first page is loaded as soon as the view model is built, so the list is already
            // filled when the dialog opens.
            this.QueryAuthenticityEntity();
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        private void OnCloseAction()
        {
            // Closing is skipped when no window is attached.
            if (this.Window != null)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// 确定事件
        /// </summary>
        private void OnConfirmAction()
        {
            // With a row selected, setting DialogResult ends the modal dialog and lets the caller
            // read SelectedAuthenticity.
            if (this.SelectedAuthenticity != null)
            {
                Window.DialogResult = Window != null;
            }
            else
            {
                // Without a selection the window is only closed, so the caller gets no true
                // DialogResult.
                if (this.Window != null)
                {
                    Window.Close();
                }
            }
        }

        /// <summary>
        /// 查询真实性额度
        /// </summary>
        private void QueryAuthenticityEntity()
        {
            try
            {
                RequestA0551E568 req = new RequestA0551E568();
                req = this.CreateRequest();

                ResponseMsgBodyComb page = null;
                // The page info returned through the ref argument is passed to SetPageInfo next,
                // so the paging controls match the records just fetched.
                List<FxtnAthLmtMgt> authenticityQuotaList = authenticityQuotaBllService.RetriveAuthenticityQupta(req, base.CurrentPageSize, perPageSize, ref page);

                base.SetPageInfo(page);
                // The list is cleared first, so it only ever holds the current page's rows.
                this.IntellgentAuthenticityList.Clear();
                if (authenticityQuotaList != null && authenticityQuotaList.Count > 0)
                {
                    var index = 0;
                    foreach (var authenticityQuota in authenticityQuotaList)
                    {
                        AuthenticityQuotaEntity entity = GetDataSource(authenticityQuota);
                        // The first record is added without a search, because the list is still
                        // empty.
                        if (index == 0)
                        {
                            this.IntellgentAuthenticityList.Add(entity);
                            index++;
                        }
                        else
                        {
                            bool isContain = false;
                            var indexOf = -1;
                            // A linear search over the rows already added, keyed on TxnID plus
                            // SbjCharCd; SbjCharCd already joins the subject and sub-body codes,
                            // so both codes must match.
                            for (var i = 0; i < this.IntellgentAuthenticityList.Count; i++)
                            {
                                var auth = this.IntellgentAuthenticityList[i];
                                if (auth.TxnID.Equals(entity.TxnID) && auth.SbjCharCd.Equals(entity.SbjCharCd))
                                {
                                    indexOf = i;
                                    isContain = true;
                                    break;
                                }
                            }
                            if (isContain)
                            {
                                // A duplicate is not added as a new row; its balance is added to
                                // the existing row instead. With a stored balance "100" and an
                                // incoming FrCltFxTnBuyExgBal "50", the row becomes "150"; values
                                // that Object2Double cannot read count as 0.
                                string balance = this.IntellgentAuthenticityList[indexOf].Balance;
                                this.IntellgentAuthenticityList[indexOf].Balance = (balance.Object2Double(0) + authenticityQuota.FrCltFxTnBuyExgBal.Object2Double(0)).ToString();
                                continue;
                            }
                            else
                            {
                                this.IntellgentAuthenticityList.Add(entity);
                            }
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the request, calling the service or merging rows is
                // reported in a message window instead of being thrown to the caller.
                ExManager.ProcessException(ex, "真实性额度管理查询失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 数据源赋值
        /// </summary>
        /// <returns></returns>
        private AuthenticityQuotaEntity GetDataSource(FxtnAthLmtMgt data)
        {
            AuthenticityQuotaEntity entity = new AuthenticityQuotaEntity();
            entity.ApplyStCd = data.FrCltFxTnArAdtStCd;
            entity.ApplyNo = data.FxTnRsrvtnBsnID;
            // The channel label depends on all three channel codes together; any combination other
            // than the two listed falls into the last label.
            if ("1".Equals(data.ChnlLrgClssCd) && "001".Equals(data.ChnlSmlCgyCd)
                && "0001".Equals(data.ChnlTpCd))
            {
                entity.Channel = "网银";
            }
            else if ("1".Equals(data.ChnlLrgClssCd) && "056".Equals(data.ChnlSmlCgyCd)
                && "0142".Equals(data.ChnlTpCd))
            {
                entity.Channel = "互联";
            }
            else
            {
                entity.Channel = "其它";
            }
            var curry = from n in this.PTypeDataSource
                        where n.ParVal.Equals(data.FrCltFxTnFndsCharCd)
                        select n;
            // The fund-type name comes from the first PTypeDataSource entry whose ParVal matches;
            // with no match it stays null while the raw code is still kept in FndsCharCd.
            entity.FndsCharCdVal = curry != null && curry.Count() > 0 ? curry.FirstOrDefault().ParmNm : null;
            entity.FndsCharCd = data.FrCltFxTnFndsCharCd;
            // Only the code "01" gets the first business label; every other value, null included,
            // gets the second.
            if ("01".Equals(data.FnMktBsnTpCd))
            {
                entity.BsnTpVal = "结汇";
            }
            else
            {
                entity.BsnTpVal = "售汇";
            }
            entity.BsnTpCd = data.FnMktBsnTpCd;

            var curry1 = from n in this.CuryDataSource
                         where n.CcyCd.Equals(data.FrCltFxTnDocCcyCd)
                         select n;
            // The currency name is the English code of the first matching CuryDataSource entry, or
            // null when the currency is not in the list.
            entity.CcyCdVal = curry1 != null && curry1.Count() > 0 ? curry1.FirstOrDefault().CcyEngCd : null;
            entity.CcyCd = data.FrCltFxTnDocCcyCd;
            entity.ApplyMony = data.FrCltFxTnDocAmt;
            entity.Balance = data.FrCltFxTnBuyExgBal;
            entity.ApplyDt = data.TxnDt;
            entity.CODt = data.CstAplyBuyExgCODt;
            entity.Ccy1AccNo = data.FrCltFxTnCcy1AccNo;
            entity.TxnID = data.SAFETxnID;

            // SbjCharCd holds the subject and sub-body codes joined, e.g. "A" and "B" give "AB";
            // this joined value is the merge key used in QueryAuthenticityEntity.
            entity.SbjCharCd = data.StatCdNmSbjCharCd + data.StatCdNmSBdyCharCd;
            entity.SBdyCharCd = data.StatCdNmSBdyCharCd;
            entity.ExstUseCd = data.SAFEExStUseCd;
            entity.ExstUseDesc = data.ExStDtlUseDsc;
            // A record counts as uploaded when its GROUP list has at least one item; a null or
            // empty GROUP gives the other state.
            if (data.GROUP != null && data.GROUP.Count > 0)
            {
                entity.UpLoadState = "已上传";
            }
            else
            {
                entity.UpLoadState = "未上传";
            }
            entity.GROUP = data.GROUP;

            return entity;
        }

        /// <summary>
        /// 创建请求
        /// </summary>
        /// <returns></returns>
        private RequestA0551E568 CreateRequest()
        {
            // The customer ID always comes from the current company in the environment, and the
            // audit status code is fixed; the remaining filters are copied from
            // AuthenticityCondition.
            RequestA0551E568 req = new RequestA0551E568()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                FrCltFxTnFndsCharCd = this.AuthenticityCondition.FndsCharCd,
                FrCltFxTnDocCcyCd = this.AuthenticityCondition.CcyCd,
                FnMktBsnTpCd = this.AuthenticityCondition.BsnTpVal,
                FrCltFxTnCcy1AccNo = this.AuthenticityCondition.Ccy1AccNo,
                FrCltFxTnArAdtStCd = "014008"
            };
            return req;
        }
    }
}
