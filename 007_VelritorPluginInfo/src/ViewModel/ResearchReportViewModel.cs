/*
 * Drives a paged, searchable list with two report sources, chosen by ReportTypeSeletedIndex: index
 * 0 queries A0541ET49 and any other index queries A0831BN19. A type change or SearchCommand
 * restarts at page 1 through OnSearch, while paging calls Search directly. Search copies the type,
 * page and keyword, runs the query as a background task and maps each result to ResearchReport. It
 * then returns to the UI thread to fill ListItems, split each title around the keyword and set the
 * page count and busy flags. Sorting reorders only the loaded page. Opening a detail either sends
 * a URL to a browser tab or shows a modal window.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.ChromePanel;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET49;
using Allemex.Communication.VO.P8.A0831BN19;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Info.Bll.Interface;
using Velritor.Plugin.Info.Model;
using Velritor.Plugin.Info.View;

namespace Velritor.Plugin.Info.ViewModel
{
    /// <summary>
    /// 研究报告：总行研报（A0541ET49）与微信公众号文章（A0831BN19）两类列表
    /// </summary>
    public class ResearchReportViewModel : BasePanelItemViewModel
    {
        /// <summary>副标题各项之间的分隔符</summary>
        public const string KeyWordSplitter = " | ";

        public ObservableCollection<string> ReportTypeList
        {
            get { return reportTypeList; }
            set { Set(() => ReportTypeList, ref reportTypeList, value); }
        }

        public int ReportTypeSeletedIndex
        {
            get { return reportTypeSeletedIndex; }
            set
            {
                // Each assignment, including one from the bound selector, starts a new search from
                // page 1.
                Set(() => ReportTypeSeletedIndex, ref reportTypeSeletedIndex, value);
                OnSearch();
            }
        }

        public ObservableCollection<ResearchReport> ListItems
        {
            get { return listItems; }
            set { Set(() => ListItems, ref listItems, value); }
        }

        public ResearchReport SeletedInfo
        {
            get { return seletedInfo; }
            set { Set(() => SeletedInfo, ref seletedInfo, value); }
        }

        public string KeyWord
        {
            get { return keyWord; }
            set { Set(() => KeyWord, ref keyWord, value); }
        }

        public string SortStatus
        {
            get { return sortStatus; }
            set { Set(() => SortStatus, ref sortStatus, value); }
        }

        #region 命令

        /// <summary>
        /// Commands are created on first access and reused afterwards.
        /// </summary>
        public ICommand SearchCommand { get { return searchCommand ?? (searchCommand = new RelayCommand(OnSearch)); } }

        public ICommand SortCommand { get { return sortCommand ?? (sortCommand = new RelayCommand(OnSort)); } }

        public ICommand OpenDetailCommand { get { return openDetailCommand ?? (openDetailCommand = new RelayCommand(OnOpenDetail)); } }

        #endregion

        #region 成员变量

        private ObservableCollection<string> reportTypeList = new ObservableCollection<string>();

        private ObservableCollection<ResearchReport> listItems = new ObservableCollection<ResearchReport>();

        private ResearchReport seletedInfo;

        /// <summary>
        /// 0 selects the A0541ET49 list; the same test decides which stored total TotalPageCount
        /// shows.
        /// </summary>
        private int reportTypeSeletedIndex = 0;

        private string keyWord = "";

        /// <summary>
        /// Sort state kept as text: "0" is time descending, "1" read count descending and "2" read
        /// count ascending; OnSort parses it and moves to the next state.
        /// </summary>
        private string sortStatus = "0";

        /// <summary>
        /// Rows requested per page from both services, and the divisor that turns the A0831BN19
        /// record total into pages.
        /// </summary>
        private int pageSize = 15;

        /// <summary>两类报告各自的总页数</summary>
        private ReportPageInfo reportPageInfo = new ReportPageInfo();

        private ICommand searchCommand;

        private ICommand sortCommand;

        private ICommand openDetailCommand;

        /// <summary>
        /// Supplied by the constructor; used by both searches, the detail window and downloads.
        /// </summary>
        private IResearchReportBllService service;

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public ResearchReportViewModel(IResearchReportBllService service)
        {
            this.service = service;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Stops the two type names from being added again when the view loads more than once;
            // their order must match the index test in Search.
            if (ReportTypeList.Count == 0)
            {
                ReportTypeList.Add("总行研究报告");
                ReportTypeList.Add("微信公众号");
            }
            OnSearch();
        }

        /// <summary>
        /// 翻页
        /// </summary>
        protected override void OnCurrentPageAction(int currentPage)
        {
            // Unlike OnSearch, this does not reset CurrentPageSize, so Search uses whatever page
            // value is current.
            Search();
        }

        private void OnSearch()
        {
            // CurrentPageSize is the page number sent to the services, so a new search always
            // starts from page 1.
            if (CurrentPageSize != 1)
            {
                CurrentPageSize = 1;
            }
            Search();
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void Search()
        {
            // Cleared at once so old rows disappear while the query runs; it is cleared again on
            // the UI thread just before the results are added.
            ListItems.Clear();
            // These values are copied before the task starts, so the background query and the
            // title split use the request as it was issued even if the user changes the type or
            // keyword in the meantime.
            int type = ReportTypeSeletedIndex;
            int page = CurrentPageSize;
            string key = KeyWord;
            IsBusy = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    List<ResearchReport> reports = new List<ResearchReport>();
                    if (type == 0)
                    {
                        RequestA0541ET49 request = new RequestA0541ET49();
                        if (!string.IsNullOrWhiteSpace(key))
                        {
                            request.RptNm = key;
                        }
                        // The service fills param through ref, and it carries the total page
                        // count; if it stays null the total becomes 0.
                        ResponseMsgBodyComb param = null;
                        List<RptPo> list = service.SearchList(request, page, pageSize, ref param);
                        if (list != null)
                        {
                            // The method group picks the RptPo overload of ToResearchReport.
                            reports.AddRange(list.Select(ToResearchReport));
                        }
                        reportPageInfo.HeaderOfficeTotalPage = param == null ? 0 : param.TotalPage;
                    }
                    else
                    {
                        RequestA0831BN19 request = new RequestA0831BN19();
                        request.AcsStmEcrptKeyCntnt = "<access-system-key>";
                        request.AcsStmID = "<access-system-id>";
                        // This service takes paging inside the request as strings and returns only
                        // a record total.
                        request.CurPgCD = page.ToString();
                        request.EachPgsNewsNum = pageSize.ToString();
                        request.PblOpnMdChnl = "<media-channel>";
                        request.PblOpnCntntTrndPrp = "<content-trend>";
                        if (!string.IsNullOrWhiteSpace(key))
                        {
                            request.PblOpnDataTtl = key;
                        }
                        ResponseA0831BN19 response = service.SearchList(request);
                        if (response != null && response.PblOpnInfo != null)
                        {
                            reports.AddRange(response.PblOpnInfo.Select(ToResearchReport));
                        }
                        // Records are turned into pages by rounding up: 31 records with pageSize
                        // 15 give Math.Ceiling(31/15m) = 3 pages. A missing response or an
                        // unparsable count gives 0.
                        decimal total = response == null ? 0 : (response.RetRcrdTotNum.ToNullableDecimal() ?? 0);
                        reportPageInfo.WebChatTotalPage = (int)Math.Ceiling(total / pageSize);
                    }
                    // ListItems and the flags are bound to the view, so they are changed only on
                    // the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // Each type keeps its own total in reportPageInfo, and the pager shows the
                        // total for the type that was searched.
                        TotalPageCount = type == 0 ? reportPageInfo.HeaderOfficeTotalPage : reportPageInfo.WebChatTotalPage;
                        ListItems.Clear();
                        foreach (ResearchReport report in reports)
                        {
                            SetPreFix(report, key);
                            ListItems.Add(report);
                        }
                        IsNodata = ListItems.Count == 0;
                        IsBusy = false;
                    });
                }
                catch (Exception ex)
                {
                    // On any failure IsBusy is cleared and the exception goes to ExManager on the
                    // UI thread; ListItems stays empty from the earlier clear.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        ExManager.ProcessException(ex, "研究报告查询失败", new ExceptonMessageWindow());
                    });
                }
            });
        }

        /// <summary>
        /// Maps an A0541ET49 record. Its update time is formatted twice, once for display and once
        /// as a yyyyMMddHHmmss key for OnSort. The download button shows only when a P9 file index
        /// is present.
        /// </summary>
        private static ResearchReport ToResearchReport(RptPo po)
        {
            return new ResearchReport
            {
                ReportId = po.RptId,
                Title = po.RptNm,
                SubTitle = ToSubTitle2(po.KywdInfGrp, po.AncInstNm, po.UpLoadPsnNm),
                ReportTime = ParseTime(po.RcrdUdtDtTm, "yyyy-MM-dd HH:mm"),
                ReportFullTime = ParseTime(po.RcrdUdtDtTm, "yyyyMMddHHmmss"),
                ReadCount = po.ClckCnt.ToNullableDecimal() ?? 0,
                P9DownloadId = po.P9FileIndxNo,
                AttachFileName = po.AtchFileNm,
                DownloadButtonVisibility = string.IsNullOrEmpty(po.P9FileIndxNo) ? Visibility.Collapsed : Visibility.Visible
            };
        }

        /// <summary>
        /// Maps an A0831BN19 article. It has no keywords and no attachment, so the download button
        /// is hidden. It sets Url, which makes OnOpenDetail open it in a browser tab.
        /// </summary>
        private static ResearchReport ToResearchReport(PblOpnVo vo)
        {
            return new ResearchReport
            {
                ReportId = vo.PblOpnNewsid,
                Title = vo.PblOpnDataTtl,
                SubTitle = ToSubTitle2(null, vo.PblOpnMdNm, vo.CrtPsnNm),
                ReportTime = ParseTime(vo.PblOpnAtAncTm, "yyyy-MM-dd HH:mm"),
                ReportFullTime = ParseTime(vo.PblOpnAtAncTm, "yyyyMMddHHmmss"),
                ReadCount = vo.RdCnt.ToNullableDecimal() ?? 0,
                Url = vo.PblOpnDtSrLinks,
                DownloadButtonVisibility = Visibility.Collapsed
            };
        }

        /// <summary>标题按关键词拆成前缀、关键词、后缀</summary>
        private static void SetPreFix(ResearchReport report, string key)
        {
            // IndexOf(string) compares culture-sensitively and finds only the first match. For
            // example, Title "Q3 bond outlook" with key "bond" gives index 3, prefix "Q3 ",
            // keyword "bond" and suffix " outlook".
            int index = string.IsNullOrEmpty(report.Title) || string.IsNullOrEmpty(key) ? -1 : report.Title.IndexOf(key);
            if (index >= 0)
            {
                report.TitlePrefix = report.Title.Substring(0, index);
                report.TitleKeyWord = key;
                report.TitleSurfix = report.Title.Substring(index + key.Length);
            }
            else
            {
                // When there is no match, or the title or key is empty, the whole title becomes
                // the prefix and the other two parts are cleared.
                report.TitlePrefix = report.Title;
                report.TitleKeyWord = null;
                report.TitleSurfix = null;
            }
        }

        /// <summary> 排序：时间、阅读数降序、阅读数升序 轮换 </summary>
        private void OnSort()
        {
            // Cycles 0→1→2→0; for example, from "2" the next state is (2+1)%3 = 0, time order.
            int status = (int.Parse(this.SortStatus) + 1) % 3;
            this.SortStatus = status.ToString();
            IEnumerable<ResearchReport> sorted;
            switch (status)
            {
                case 1:
                    sorted = ListItems.OrderByDescending(r => r.ReadCount);
                    break;
                case 2:
                    sorted = ListItems.OrderBy(r => r.ReadCount);
                    break;
                default:
                    // Descending ordinal order on yyyyMMddHHmmss text matches time order, and the
                    // empty strings left by unparsable times sort last.
                    sorted = ListItems.OrderByDescending(r => r.ReportFullTime, StringComparer.Ordinal);
                    break;
            }
            // A new collection is assigned instead of reordering in place, so the view is notified
            // through the ListItems property.
            this.ListItems = new ObservableCollection<ResearchReport>(sorted.ToList());
        }

        /// <summary>
        /// 打开详情：有url的在浏览器页签打开，否则弹出研报详情窗口
        /// </summary>
        private void OnOpenDetail()
        {
            ResearchReport report = this.SeletedInfo;
            if (report == null)
            {
                return;
            }
            // In this class only the A0831BN19 mapping sets Url, so those items go to a browser
            // tab through ChromeMessenger and the rest open the modal detail window.
            if (!string.IsNullOrEmpty(report.Url))
            {
                ChromeMessenger.Instance.Send(new ChromeMsgModel
                {
                    MsgType = ChromeTabType.SearchReport,
                    ContentType = ChromeContentType.Url,
                    Content = report.Url,
                    Title = report.Title
                });
                return;
            }
            ResearchReportDetailWindow window = new ResearchReportDetailWindow();
            window.DataContext = new ResearchReportDetailViewModel(service, report);
            // Owner keeps the dialog tied to the main window; ShowDialog blocks here until the
            // dialog is closed.
            window.Owner = MainWindow;
            window.ShowDialog();
        }

        #region 方法

        /// <summary>
        /// 副标题：关键词、发布机构、上传人，空项略去，以KeyWordSplitter相隔
        /// </summary>
        public static string ToSubTitle2(List<KywdInfPo> keyWords, string ancInstNm, string uploadPsnNm)
        {
            List<string> items = new List<string>();
            if (keyWords != null)
            {
                // Null entries and blank keyword texts are dropped. For example, keywords
                // ["rates", " "], institution "HQ" and uploader null give "rates | HQ".
                items.AddRange(keyWords.Where(k => k != null && !string.IsNullOrWhiteSpace(k.KywdInfCntnt)).Select(k => k.KywdInfCntnt));
            }
            if (!string.IsNullOrWhiteSpace(ancInstNm))
            {
                items.Add(ancInstNm);
            }
            if (!string.IsNullOrWhiteSpace(uploadPsnNm))
            {
                items.Add(uploadPsnNm);
            }
            return string.Join(KeyWordSplitter, items);
        }

        /// <summary>
        /// 时间串按format输出；为空或解析不了时返回空串
        /// </summary>
        public static string ParseTime(string time, string format)
        {
            DateTime? date = time.ParseDateNullValue();
            // InvariantCulture keeps the output digits and separators the same whatever the user's
            // culture settings are.
            return date.HasValue ? date.Value.ToString(format, CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// 下载研报附件：选择保存位置后按P9下载id下载
        /// </summary>
        public static void DownloadReport(IResearchReportBllService service, string p9Id, string fileName)
        {
            // Without a P9 id there is nothing to fetch, so no save dialog is shown.
            if (string.IsNullOrEmpty(p9Id))
            {
                return;
            }
            string file = SaveFileHelper.SaveFileDialog(fileName, "所有文件|*.*");
            // A null or empty path from the dialog skips the download.
            if (!string.IsNullOrEmpty(file))
            {
                service.DownloadReport(p9Id, file);
            }
        }

        #endregion
    }
}
