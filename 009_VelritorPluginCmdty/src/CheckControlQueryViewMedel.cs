/*
 * Drives the approval-slip summary tab: on load it puts a fresh detail page into the PageMessage
 * panel, then queries one page of approval records for the current company, turns them into
 * display rows and selects a first row so the detail view model shows it. Changing CurrentPageSize
 * reruns the query, and TotalCount and the base paging info come from the response header. Export
 * and print fetch a file from A0551C445 built from the same company-only A0551C401 query. The
 * order command opens a modal order window seeded from the selected row.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C401;
using Allemex.Communication.VO.P8.A0551C445;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 核准单汇总查询视图
    /// </summary>
    public class CheckControlQueryViewMedel : BasePanelItemViewModel
    {
        /// <summary>
        /// Set once in the constructor and used for every list query.
        /// </summary>
        private ICheckControlQueryBllService mService;
        /// <summary>
        ///参数处理器
        /// </summary>
        private ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// 右边详细数据面板
        /// </summary>
        private CheckControlDetailQueryViewModel viewModelObject;

        /// <summary>
        /// 右边面板用户控件
        /// </summary>
        /// <remarks>
        /// 该部分的数据在进入页面时显示
        /// </remarks>
        private BasePage tempCurrentEntrustPage;

        /// <summary>
        /// 每页显示的数据条数
        /// </summary>
        private readonly int perPageSize = 22;

        /// <summary>
        /// 总数据条数
        /// </summary>
        private int totalCount;

        /// <summary>
        /// 是否无数据
        /// </summary>
        private bool isNoData;

        /// <summary>
        /// 核准单汇总查询列表
        /// </summary>
        private ObservableCollection<CheckControlQueryModel> checkControlQueryList = new ObservableCollection<CheckControlQueryModel>();
        /// <summary>
        /// 选择的Item
        /// </summary>
        private CheckControlQueryModel selectItem = null;

        /// <summary>
        /// 导出
        /// </summary>
        private ICommand exportCommand;

        /// <summary>
        /// 打印
        /// </summary>
        private ICommand printingCommand;

        /// <summary>
        /// 核准单汇总查询修改命令
        /// </summary>
        private ICommand selectionChangeCommond;

        /// <summary>
        /// 正常下单命令
        /// </summary>
        private ICommand officialOrderCommand;

        /// <summary>
        /// Comes from the TotalRec of the response header; it is 0 when the service leaves that
        /// header null.
        /// </summary>
        public int TotalCount
        {
            get
            {
                return this.totalCount;
            }
            set
            {
                this.Set(() => this.TotalCount, ref this.totalCount, value);
            }

        }

        public bool IsNoData
        {
            get
            {
                return this.isNoData;
            }
            set
            {
                this.Set(() => this.IsNoData, ref this.isNoData, value);
            }
        }
        public ObservableCollection<CheckControlQueryModel> CheckControlQueryList
        {
            get
            {
                return this.checkControlQueryList;
            }
            set
            {
                this.Set(() => this.CheckControlQueryList, ref this.checkControlQueryList, value);
            }
        }

        /// <summary>
        /// Set only while it is null, by the first row converted in the first non-empty load; later
        /// page changes keep the same selection, even when that row is not on the current page.
        /// </summary>
        public CheckControlQueryModel SelectItem
        {
            get
            {
                return this.selectItem;
            }
            set
            {
                this.Set(() => this.SelectItem, ref this.selectItem, value);
            }
        }

        public ICommand ExportCommand
        {
            get
            {
                return this.exportCommand ?? (this.exportCommand = new RelayCommand(this.OnExportCommand));
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        public ICommand PrintingCommand
        {
            get
            {
                return this.printingCommand ?? (this.printingCommand = new RelayCommand(this.OnPrintingCommand));
            }
        }

        public ICommand SelectionChangeCommond
        {
            get
            {
                // The parameter is the row the grid reports; a null row is ignored by the handler.
                return this.selectionChangeCommond ?? (this.selectionChangeCommond = new RelayCommand<CheckControlQueryModel>(this.OnSelectionChangeCommond));
            }
        }

        /// <summary>
        /// 正常下单命令Command
        /// </summary>
        public ICommand OfficialOrderCommand
        {
            get
            {
                return this.officialOrderCommand ?? (this.officialOrderCommand = new RelayCommand(this.OnOfficialOrderAction));
            }
        }

        public CheckControlQueryViewMedel(ICheckControlQueryBllService service)
        {
            this.mService = service;
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // LoadRelatePage must run before the query, because converting the first row calls
            // OnSelectionChangeCommond, which dereferences viewModelObject; in the other order
            // that call would throw and the failure would surface as a query error.
            this.SafeLoadOperation(() =>
            {
                //最后为各个相关页面赋值
                this.LoadRelatePage();
                //初始化查询条件
                this.CheckControlQueryData();
            });
        }


        private void LoadRelatePage()
        {
            // The page must contain an element named PageMessage that is a DockPanel; otherwise
            // the cast yields null and the Clear call below throws.
            DockPanel PartContainer = this.Page.FindName("PageMessage") as DockPanel;
            // Clearing first keeps repeated loads from stacking a second detail page beside the
            // old one.
            PartContainer.Children.Clear();
            // A new detail view model and service are created on every load, replacing the ones
            // the selection handler used before.
            this.viewModelObject = new CheckControlDetailQueryViewModel(new CheckControlDetailQueryBllService());
            this.tempCurrentEntrustPage = new CheckControlDetailQueryPage() { DataContext = viewModelObject };
            PartContainer.Children.Add(this.tempCurrentEntrustPage);
        }

        /// <summary>
        /// 属性值更改
        /// </summary>
        /// <param name="propertyName">属性值名</param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // CurrentPageSize is passed to the service as the page to fetch, so any change of it
            // reloads the list.
            if ("CurrentPageSize" == propertyName)
            {
                this.CheckControlQueryData();
            }
        }
        /// <summary>
        /// 核准单汇总查询
        /// </summary>
        private void CheckControlQueryData()
        {
            try
            {
                // Cleared before the call, so after a failed query the no-data flag stays false
                // instead of keeping its old value.
                this.IsNoData = false; //重置
                // Filled by the service through the ref parameter with the paging header; it stays
                // null if the service does not set it.
                ResponseMsgBodyComb comb = null;

                var request = new RequestA0551C401()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId
                };

                // perPageSize fixes each page at 22 rows; the request carries only the current
                // company id.
                var result = mService.GetCheckControlQueryList(request, this.CurrentPageSize, this.perPageSize, ref comb);

                var list = BindingCheckControlInfo(result);
                //实际当前为几页
                this.TotalCount = comb == null ? 0 : comb.TotalRec;
                // Passes the same header, possibly null, to the base paging logic.
                this.SetPageInfo(comb);
                // Replaces the whole collection rather than editing it, so the grid rebinds
                // through the property notification.
                this.CheckControlQueryList = list;
                if (this.CheckControlQueryList.Count < 1)
                {
                    this.IsNoData = true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad number in a row, is reported here and leaves the
                // previous list and counts in place.
                ExManager.ProcessException(ex, "核准单汇总查询失败", new ExceptonMessageWindow());
                return;
            }
        }

        /// <summary>
        /// 转换为实体
        /// </summary>
        /// <param name="ApvlGRPList"></param>
        /// <returns></returns>
        private ObservableCollection<CheckControlQueryModel> BindingCheckControlInfo(List<VogrpsIn> ApvlGRPList)
        {
            ObservableCollection<CheckControlQueryModel> posObj = new ObservableCollection<CheckControlQueryModel>();
            // A null or empty result yields an empty collection, which makes the caller set
            // IsNoData.
            if (ApvlGRPList != null && ApvlGRPList.Count > 0)
            {
                foreach (var obj in ApvlGRPList)
                {
                    CheckControlQueryModel check = new CheckControlQueryModel();
                    check.CmdtyARVrtyID = obj.CmdtyARVrtyID;
                    if (obj.ASPDTpCD != null)
                    {
                        // The raw code is replaced by its display name from the parameter table,
                        // so only the name is kept for this field.
                        check.ASPDTpCD = handler.GetParamNmBySrcEntIdAndVal("128472", obj.ASPDTpCD);
                    }

                    if (obj.FnMkTnDrcCd != null)
                    {
                        // Both the raw direction code and its display name are kept, so later
                        // logic can use the code while the grid shows the name.
                        check.FnMkTnDrcCd = obj.FnMkTnDrcCd;
                        check.FnMkTnDrcCdDisplay = handler.GetParamNmBySrcEntIdAndVal("112938", obj.FnMkTnDrcCd);
                    }

                    if (!string.IsNullOrWhiteSpace(obj.BulkCmdtyApvlSlTxnNum))
                    {
                        // decimal.Parse uses the current culture and throws on text that is not a
                        // number, which aborts the whole page conversion; a blank value leaves the
                        // field at its default.
                        check.BulkCmdtyApvlSlTxnNum = decimal.Parse(obj.BulkCmdtyApvlSlTxnNum);
                    }
                    check.TxnVrtyNm = obj.TxnVrtyNm;

                    if (obj.WghtUnCd != null)
                    {
                        check.WghtUnCd = handler.GetParamNmBySrcEntIdAndVal(ParamKeys.WghtUnCd, obj.WghtUnCd);
                    }

                    // Only the first converted row is auto-selected, and only when nothing was
                    // selected before, so the detail panel shows that row without a user click.
                    if (this.SelectItem == null)
                    {
                        this.SelectItem = check;
                        //设置点击选中的行
                        this.OnSelectionChangeCommond(this.SelectItem);
                    }
                    posObj.Add(check);
                }
            }
            return posObj;
        }

        /// <summary>
        /// 导出 Exl
        /// </summary>
        private void OnExportCommand()
        {
            // An empty name means the dialog was cancelled, and nothing is requested.
            string filename = SaveFileHelper.SaveFileDialog("核准单导出数据", "*.xls|*.xlsx");
            if (!string.IsNullOrEmpty(filename))
            {
                // The download request wraps the list query serialized as JSON with only the
                // company id, so no page number is sent with it.
                var request = new RequestA0551C445()
                {
                    OutbndCallSvcTxnCd = "A0551C401",
                    RqsCndCntnt = JsonConvert.SerializeObject(new RequestA0551C401()
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId
                    })
                };
                try
                {
                    // The success message is shown only if Download returns without throwing.
                    CommonService.Download(request, "A0551C445", filename);
                    //成功
                    ConfirmMessageBox.Show("提示", "导出成功");
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                    return;
                }
            }
        }
        private void OnPrintingCommand()
        {
            string filename = "";
            try
            {
                // Fixed file under the application folder's temp directory, so each print writes
                // to the same path.
                filename = AppDomain.CurrentDomain.BaseDirectory + "\\temp\\核准单数据.docx";
                var request = new RequestA0551C445()
                {
                    OutbndCallSvcTxnCd = "A0551C401",
                    RqsCndCntnt = JsonConvert.SerializeObject(new RequestA0551C401()
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId
                    })
                };
                // Failures here are reported with the same text as export, and the return stops
                // printing a file that was not downloaded.
                CommonService.Download(request, "A0551C445", filename);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "导出数据失败", new ExceptonMessageWindow());
                return;
            }
            try
            {
                // Runs only after a successful download, as a separate step with its own error
                // message.
                PrintHelper.PrintDoc(filename);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打印失败", new ExceptonMessageWindow());
                return;
            }
        }

        private void OnSelectionChangeCommond(CheckControlQueryModel selectValue)
        {
            // A null value, such as when the grid clears its selection, leaves the detail panel as
            // it is.
            if (selectValue != null)
            {
                //刷新右侧区域的内容
                this.viewModelObject.RefreshRequest(selectValue);
            }
        }

        private void OnOfficialOrderAction()
        {
            // Uses the stored SelectItem, not the row the grid currently highlights, so it acts on
            // whatever row was last assigned to SelectItem.
            if (this.SelectItem != null)
            {
                // A new Guid is generated on every click, so repeated orders from the same row get
                // different ids.
                SavedOrderControlInfo savedOrderControlModel = new SavedOrderControlInfo()
                {
                    Id = Guid.NewGuid().ToString(),
                    CmdtyARVrtyID = SelectItem.CmdtyARVrtyID,
                    VrtyNm = SelectItem.TxnVrtyNm
                };

                var win = new NormalOrderWindow();
                //左侧待下单
                BlockOrderViewmodel model = new BlockOrderViewmodel(true, savedOrderControlModel, true);
                win.DataContext = model;
                // Owning the dialog to the main window keeps it in front of that window while it
                // is open.
                win.Owner = this.MainWindow;
                // ShowDialog blocks until the order window closes; nothing here reads its result.
                win.ShowDialog();
            }
            else
            {
                // Shown when no row is selected; no window is opened.
                ConfirmMessageBox.Show("请选择一行数据再进行下单操作");
                return;
            }
        }

    }
}
