/*
 * Drives a dialog for batch entry of subscription orders: a record type of "01" creates new orders
 * and "02" edits existing ones. The constructor fills default fields into the given rows.
 * ViewLoaded creates the service and loads the lookup lists. Copy, remove and selection commands
 * all rerun CheckOrderList, which numbers rows, checks required fields and flags duplicate rows.
 * OnOkAction validates, converts the ratio cap from a percentage to a fraction, saves, keeps
 * failed rows with their messages and removes the rows that succeeded. IsSubmit records whether
 * any save succeeded and becomes the dialog result on close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.plugin.Smbsncd.Bll;
using Velritor.plugin.Smbsncd.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541H107;
using Allemex.Communication.VO.P8.A0541R008;
using Allemex.Communication.VO.P8.A0651S031;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Velritor.plugin.Smbsncd.View;
using Velritor.plugin.Smbsncd;
using Velritor.Plugin.Smbsncd.Flow;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class OrderListEditViewModel : BaseViewModel
    {
        /// <summary>
        /// The service is only assigned in ViewLoaded, so the OK command depends on the view having
        /// loaded first.
        /// </summary>
        private INDCService service;

        /// <summary>
        /// This caps the number of rows. Copy is refused at this count, and AllowAdd is cleared on
        /// every row once the list reaches it.
        /// </summary>
        private const int MaxNums = 10;
        private ParamHandler paramhandler = ParamHandler.Instance;

        /// <summary>
        /// 是否提交
        /// </summary>
        bool IsSubmit = false;

        #region 字段
        string rcrdmgtpcd;

        List<BRVo> brvolist;

        List<CntprGroup> cntprgrouplist;

        ObservableCollection<ORDRVoEx> orderlist;

        ORDRVoEx selectlistitem;

        ICommand oKCommand;

        ICommand closeCommand;

        ICommand copyCommand;

        ICommand removeCommand;

        ICommand selectorginstrgoncdCommand;

        public ICommand selectfnmktnopntnmCommand;
        #endregion 字段

        #region 属性
        /// <summary>
        /// 记录管理类型
        /// 新增=01，修改=02
        /// </summary>
        public string RcrdMgTpCd
        {
            get { return rcrdmgtpcd; }
            set
            {
                // TitleContent and SubTitle are computed from this value, so they are raised
                // together with it. Without that, the bound titles would not refresh.
                if (value != rcrdmgtpcd)
                {
                    rcrdmgtpcd = value;
                    RaisePropertyChanged("RcrdMgTpCd");

                    RaisePropertyChanged("TitleContent");
                    RaisePropertyChanged("SubTitle");

                }
            }
        }

        public string SubTitle
        {
            get
            {
                // Any value other than "01", including null, gets the modification hint.
                if (RcrdMgTpCd == "01")
                {
                    return "提示：同一期限的订单将按列表顺序提交系统";
                }
                else
                {
                    return "提示：已确认的订单修改后将重新提交系统";
                }
            }
        }

        public string TitleContent
        {
            get
            {
                if (RcrdMgTpCd == "01")
                {
                    return "认购-订单";
                }
                else
                {
                    return "修改-订单";
                }
            }
        }

        public List<BRVo> BRVoList
        {
            get
            {
                // The list is created empty on first read, so bindings never see null before
                // ViewLoaded assigns the loaded list.
                if (brvolist == null)
                {
                    brvolist = new List<BRVo>();
                }
                return brvolist;
            }
            set
            {
                Set(() => BRVoList, ref brvolist, value);
            }
        }

        public List<CntprGroup> CntprGroupList
        {
            get
            {
                if (cntprgrouplist == null)
                {
                    cntprgrouplist = new List<CntprGroup>();
                }
                return cntprgrouplist;
            }
            set
            {
                Set(() => CntprGroupList, ref cntprgrouplist, value);
            }
        }

        public ObservableCollection<ORDRVoEx> OrderList
        {
            get { return orderlist; }
            set
            {
                Set(() => OrderList, ref orderlist, value);
            }
        }


        public ORDRVoEx SelectListItem
        {
            get { return selectlistitem; }
            set
            {
                Set(() => SelectListItem, ref selectlistitem, value);
            }
        }
        #endregion 属性

        #region 命令

        /// <summary>
        /// 确定命令
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return oKCommand ?? (oKCommand = new RelayCommand(OnOkAction));
            }
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        /// <summary>
        /// 复制条目命令
        /// </summary>
        public ICommand CopyCommand
        {
            get
            {
                return copyCommand ?? (copyCommand = new RelayCommand<ORDRVoEx>(OnCopyAction));
            }
        }

        /// <summary>
        /// 删除条目命令
        /// </summary>
        public ICommand RemoveCommand
        {
            get
            {
                return removeCommand ?? (removeCommand = new RelayCommand<ORDRVoEx>(OnRemoveAction));
            }
        }

        /// <summary>
        /// 选择营销机构
        /// </summary>
        public ICommand SelectOrgInstRgonCdCommand
        {
            get
            {
                return selectorginstrgoncdCommand ?? (selectorginstrgoncdCommand = new RelayCommand(OnSelectOrgInstRgonCdAction));
            }
        }

        /// <summary>
        /// 选择产品备案编码
        /// </summary>
        public ICommand SelectFnMkTnOpntNmCommand
        {
            get
            {
                return selectfnmktnopntnmCommand ?? (selectfnmktnopntnmCommand = new RelayCommand(OnSelectFnMkTnOpntNmAction));
            }
        }
        #endregion 命令

        /// <summary>
        /// type  记录管理类型 新增=01 修改=02
        /// </summary>
        public OrderListEditViewModel(string type, List<ORDRVoEx> list)
        {
            FlowType = FlowType.Smbsncd;
            this.RcrdMgTpCd = type;

            // In new-order mode, every row takes as defaults the region code of the first sign
            // group and the ID of the first product group, when those caches return any. The ratio
            // cap is set to "100", a percentage, along with the business date and the current
            // company as customer and owning entity.
            if (type == "01")
            {
                this.SubFlowType = PageSubFlowType.AddOrder;

                string cntprnm = string.Empty;
                string orginstrgoncd = string.Empty;

                var ibncdgrplist = SignCache.Instance.GetIbncdGrpInfo();
                if (ibncdgrplist != null && ibncdgrplist.Count > 0)
                {
                    orginstrgoncd = ibncdgrplist.First().OrgInstRgonCd;//机构区划码
                }

                List<CntprGroup> cntprlist = CntprGroupCache.Instance.GetCntprGroupList();
                if (cntprlist != null && cntprlist.Count > 0)
                {
                    cntprnm = cntprlist.First().FnMkTnOpntID;//产品备案编码
                }

                list.ForEach(a =>
                {
                    a.OrgInstRgonCd = orginstrgoncd;
                    a.FnMkTnOpntID = cntprnm;
                    // IvsCmntDesc holds the ratio cap as a percentage for display. OnOkAction
                    // later divides it by 100 into IvsCmnt.
                    a.IvsCmntDesc = "100";
                    a.FnMkTnDt = SmbsncdBusinessDateCache.Instance.GetBusnDateSmbsncd();
                    a.CstID = Environments.Instance.CurCompany.CompanyId;
                    a.BlngLglPsnID = Environments.Instance.CurCompany.CompanyId;
                    a.BlngLglPsnNm = Environments.Instance.CurCompany.CompanyNm;
                });
            }
            else if (type == "02")
            {
                this.SubFlowType = PageSubFlowType.UpdateOrder;

                // In edit mode, the stored fraction IvsCmnt is turned into a percentage, capped at
                // 1 first. For example, "0.35" gives "35" and "1.5" gives "100". An unparsable
                // value leaves IvsCmntDesc as supplied.
                list.ForEach(a =>
                {
                    double jl;
                    if (double.TryParse(a.IvsCmnt, out jl))
                    {
                        if (jl > 1)
                        {
                            jl = 1;
                        }
                        a.IvsCmntDesc = (jl * 100).ToString();
                    }

                    a.FnMkTnDt = SmbsncdBusinessDateCache.Instance.GetBusnDateSmbsncd();
                    a.BlngLglPsnID = Environments.Instance.CurCompany.CompanyId;
                    a.BlngLglPsnNm = Environments.Instance.CurCompany.CompanyNm;
                });
            }

            // For a type other than "01" or "02", the rows are wrapped unchanged and SubFlowType
            // is not set.
            OrderList = new ObservableCollection<ORDRVoEx>(list);
        }

        /// <summary>
        /// 初始化后
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            service = new NDCService();
            
            // Both lookup lists are loaded inside SafeLoadOperation once the view has loaded, not
            // in the constructor.
            SafeLoadOperation(() =>
            {
                LoadCntprGroup();
                BRVoList = OrgInstRgonInfoCache.Instance.GetBRVoList(null);

            });
        }

        /// <summary>
        /// 复制条目
        /// </summary>
        /// <param name="obj"></param>
        void OnCopyAction(ORDRVoEx obj)
        {
            // Nothing happens once the list holds MaxNums rows.
            if (OrderList.Count < MaxNums)
            {
                var index = OrderList.IndexOf(obj);
                // The new row is built from the source row through Mapper.Map and inserted
                // directly after it. If it keeps the same period, investor name and branch,
                // CheckOrderList flags it as a duplicate until one of those changes.
                var model = Mapper.Map<ORDRVoEx, ORDRVoEx>(obj);
                OrderList.Insert(index + 1, model);
                CheckOrderList();
            }
        }

        /// <summary>
        /// 删除条目
        /// </summary>
        /// <param name="obj"></param>
        void OnRemoveAction(ORDRVoEx obj)
        {
            if (obj != null)
            {
                OrderList.Remove(obj);
                // Removing the last row closes the dialog, with IsSubmit as the result.
                if (OrderList.Count > 0)
                {
                    CheckOrderList();
                }
                else
                {
                    AfterActionIsCloseWin();
                }
            }
        }

        void OnSelectOrgInstRgonCdAction()
        {
            CheckOrderList();
        }

        void OnSelectFnMkTnOpntNmAction()
        {
            CheckOrderList();
        }

        /// <summary>
        /// 获取产品分组
        /// </summary>
        void LoadCntprGroup()
        {
            CntprGroupList = CntprGroupCache.Instance.GetCntprGroupList();
        }
        /// <summary>
        /// 检验订单列表
        /// </summary>
        void CheckOrderList()
        {
            // AllowAdd is computed once for the whole list, so every row shows the same add state.
            var allowAdd = false;
            int i = 1;
            if (OrderList.Count < MaxNums)
            {
                allowAdd = true;
            }

            foreach (var item in OrderList)
            {
                // In new-order mode, the record IDs are renumbered 1..n in list order on every
                // check. OnOkAction later uses these IDs to match save results back to rows.
                if (RcrdMgTpCd == "01")
                {
                    item.SmBsnCtfOfDOrdrRcrdID = i.ToString();
                    i++;
                }

                // Each row's error state is reset before it is checked again, so a row no longer
                // shows a message once it is corrected.
                item.AllowAdd = allowAdd;
                item.ErrorMsg = string.Empty;

                string msg = string.Empty;

                //验证必填项空校验
                if (string.IsNullOrEmpty(item.FnMkTnOpntID))
                {
                    msg = "[投资人]不能为空\r\n";
                }
                if (string.IsNullOrEmpty(item.SmBsnCtfOfDepSbsrbNum))
                {
                    msg += "[认购量]不能为空\r\n";
                }
                if (string.IsNullOrEmpty(item.IvsCmntDesc))
                {
                    msg += "[认购比例上限]不能为空\r\n";
                }

                // The messages for missing fields are joined, so a row can list several problems
                // at once.
                if ((msg != string.Empty))
                {
                    item.ErrorMsg = msg;
                    item.CanSubmit = false;
                }
                else
                {
                    item.ErrorMsg = string.Empty;
                    item.CanSubmit = true;
                }
            }
            // The duplicate check only considers rows that passed the required-field check.
            var querylist = OrderList.Where(a => a.CanSubmit).ToList();

            if (querylist.Count > 0)
            {
                // Rows are grouped by period ID, investor name and region code. Note that the
                // required check above tests the investor ID, not the name.
                var grouplist = from a in querylist
                                group a by new
                                {
                                    a.SmBsnCtfOfDepQnAncID,
                                    a.FnMkTnOpntNm,
                                    a.OrgInstRgonCd,

                                } into b
                                select new
                                {
                                    b.Key.SmBsnCtfOfDepQnAncID,
                                    b.Key.FnMkTnOpntNm,
                                    b.Key.OrgInstRgonCd,
                                    Count = b.Count()
                                };

                //投资人和银行分行名称相同
                var finalgrouplist = grouplist.Where(a => a.Count > 1);
                foreach (var value in finalgrouplist)
                {
                    var templist = querylist.Where(a => a.SmBsnCtfOfDepQnAncID == value.SmBsnCtfOfDepQnAncID
                                                   && a.FnMkTnOpntNm == value.FnMkTnOpntNm
                                                   && a.OrgInstRgonCd == value.OrgInstRgonCd).ToList();
                    // Within each duplicate group, the first row in list order stays submittable
                    // and the rest are flagged. For example, if rows 1, 3 and 4 share a key, rows
                    // 3 and 4 are blocked.
                    i = 1;
                    for (; i < templist.Count; i++)
                    {
                        templist[i].ErrorMsg = "同一个存单，[投资人]和[营销分行]不能重复";
                        templist[i].CanSubmit = false;
                    }
                }
            }
        }

        /// <summary>
        /// 执行提交申请
        /// </summary>
        void OnOkAction()
        {
            // Validation runs first, so new-order IDs are assigned and the CanSubmit flags are
            // current before the rows are filtered.
            CheckOrderList();
            var list = OrderList.Where(a => a.CanSubmit).ToList();
            if (list.Count == 0)
            {
                return;
            }

            //认购比例上限/100
            foreach (var item in list)
            {
                double jl;
                // The percentage becomes a fraction capped at 100%. For example, "35" gives "0.35"
                // and "150" gives "1". An unparsable value leaves IvsCmnt unchanged.
                if (double.TryParse(item.IvsCmntDesc, out jl))
                {
                    if (jl > 100)
                    {
                        jl = 100;
                    }
                    item.IvsCmnt = (jl / 100).ToString();
                }
            }

            var paramlist = Mapper.Map<ORDRVoEx, ORDRVo>(list);

            foreach (var item in paramlist)
            {
                if (!string.IsNullOrEmpty(item.SmBsnCtfOfDepSbsrbNum))
                {
                    // Group separators are removed from the mapped values only, so "1,000" is sent
                    // as "1000" while the on-screen rows keep their formatting.
                    item.SmBsnCtfOfDepSbsrbNum = item.SmBsnCtfOfDepSbsrbNum.Replace(",", "");
                }
                if (!string.IsNullOrEmpty(item.IvsCmnt))
                {
                    item.IvsCmnt = item.IvsCmnt.Replace(",", "");
                }
            }

            List<OrdrGRP> ordrgrplist = new List<OrdrGRP>();
            if (service.SaveOrderList(RcrdMgTpCd, string.Empty, paramlist,out ordrgrplist))
            {
                // IsSubmit becomes true whenever the service call returns true, even if every
                // order in the results failed.
                IsSubmit = true;

                if (ordrgrplist != null && ordrgrplist.Count > 0)
                {
                    int successnum = 0, failedcoop = 0;

                    List<string> erroridlist = new List<string>();

                    foreach (OrdrGRP ordrgrp in ordrgrplist)
                    {
                        if (OrderList.Where(a => a.SmBsnCtfOfDOrdrRcrdID == ordrgrp.SmBsnCtfOfDOrdrRcrdID).Count() > 0)
                        {
                            var model = OrderList.Where(a => a.SmBsnCtfOfDOrdrRcrdID == ordrgrp.SmBsnCtfOfDOrdrRcrdID).First();
                            // A result whose MnpltScsInd is "0" counts as failed. Its row keeps
                            // the returned message and is blocked from resubmission.
                            if (ordrgrp.MnpltScsInd == "0")
                            {
                                model.ErrorMsg = ordrgrp.MsgRpInfDsc;
                                model.CanSubmit = false;
                                failedcoop = failedcoop + 1;
                                erroridlist.Add(ordrgrp.SmBsnCtfOfDOrdrRcrdID);
                                continue;
                            }
                        }
                    }
                    // Success is counted as the submitted IDs not in the error list. For example,
                    // with 3 submitted and 1 failed, 2 rows are removed and the message reports 2
                    // successes and 1 failure. If every result failed, no row is removed.
                    if (erroridlist.Count < ordrgrplist.Count)
                    {
                        var successid = paramlist.Where(a => !erroridlist.Contains(a.SmBsnCtfOfDOrdrRcrdID)).Select(a => a.SmBsnCtfOfDOrdrRcrdID).ToArray();
                        successnum = successid.Count();
                        OrderList.RemoveRange(OrderList.Where(a => successid.Contains(a.SmBsnCtfOfDOrdrRcrdID)).ToList());

                    }

                    // This message and the close check are reached only when the service returned
                    // at least one result. With an empty result, the dialog stays open with all
                    // rows.
                    ConfirmMessageBox.Show(string.Format("本次提交成功{0}条，失败{1}条", successnum.ToString(), failedcoop.ToString()));

                    // The dialog closes only when every row has been submitted successfully;
                    // otherwise the failed rows stay for correction.
                    AfterActionIsCloseWin();
                }
            }
        }

        /// <summary>
        /// 执行关闭窗口
        /// </summary>
        void OnCloseAction()
        {
            // Closing passes IsSubmit as the dialog result, so the caller can tell whether any
            // save succeeded.
            Window.DialogResult = IsSubmit;
        }

        void AfterActionIsCloseWin()
        {
            if (OrderList.Count == 0)
            {
                Window.DialogResult = IsSubmit;
            }
        }

    }
}
