/*
 * Loads one research report's details as soon as it is constructed. It sends the report id to the
 * service and keeps the response. It then fills the title, a subtitle built from keywords,
 * institution, uploader, read count and update time, the attachment name and the content. The
 * download button is shown only when the response carries a file index number. The download
 * command reuses the stored response and the static helpers of ResearchReportViewModel.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame.View;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.UIFrame;
using Allemex.Core.Skin;
using Allemex.Core.Logger;
using Allemex.Core.Ex;
using Allemex.Communication.Msg;
using System;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Info.Model;
using Velritor.Plugin.Info.Bll.Interface;
using Newtonsoft.Json;
using Allemex.Communication.VO.P8.A0541ET50;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Info.ViewModel
{
    public class ResearchReportDetailViewModel : BasePanelItemViewModel
    {

        public string ReportTitle
        {
            get { return reportTitle; }
            set { Set(() => ReportTitle, ref reportTitle, value); }
        }
        public string SubTitle
        {
            get { return subTitle; }
            set { Set(() => SubTitle, ref subTitle, value); }
        }

        public string AttachFile
        {
            get { return attachFile; }
            set { Set(() => AttachFile, ref attachFile, value); }
        }

        public string Content
        {
            get { return content; }
            set { Set(() => Content, ref content, value); }
        }

        public Visibility DownloadVisibility
        {
            get { return downloadVisibility; }
            set { Set(() => DownloadVisibility, ref downloadVisibility, value); }
        }


        private Visibility downloadVisibility;
        public ICommand DownloadCommand { get { return downloadCommand ?? (downloadCommand = new RelayCommand(OnDownloadCommand)); } }

        private IResearchReportBllService service;
        private ResearchReport researchReport;
        private ResponseA0541ET50 response;

        private string reportTitle = "", subTitle = "", attachFile = "", content = "";
        private ICommand downloadCommand;
        /// <summary>
        /// The service call runs synchronously inside the constructor, so both arguments must be
        /// ready before construction.
        /// </summary>
        public ResearchReportDetailViewModel(IResearchReportBllService s, ResearchReport rr)
        {
            service = s;
            researchReport = rr;
            InitData();

        }

        private void InitData()
        {
            try
            {

                RequestA0541ET50 request = new RequestA0541ET50();
                request.RptId = researchReport.ReportId;
                // The response is kept in a field because OnDownloadCommand later reads its file
                // index and name from it.
                response = service.SearchDetail(request);
                Console.WriteLine(JsonConvert.SerializeObject(response));

                this.ReportTitle = response.RptNm;

                string subtitle = ResearchReportViewModel.ToSubTitle2(response.KywdInfGrp, response.AncInstNm, response.UploadPsnNm);
                // An empty click count counts as 0. A count that is not numeric throws, and the
                // catch below handles it.
                int times = string.IsNullOrEmpty(response.ClckCnt) ? 0 : int.Parse(response.ClckCnt);
                // The separator goes in only when the built subtitle is not empty. For example, an
                // empty subtitle with a count of 5 gives just "阅读了5次".
                subtitle += (string.IsNullOrEmpty(subtitle) ? "" : ResearchReportViewModel.KeyWordSplitter) + string.Format("阅读了{0}次", times);
                // The update time is appended only when ParseTime returns text in the "yyyy-MM-dd
                // HH:mm" format.
                string date = ResearchReportViewModel.ParseTime(response.RcrdUdtDtTm, "yyyy-MM-dd HH:mm");
                if (!string.IsNullOrEmpty(date))
                {
                    subtitle += (ResearchReportViewModel.KeyWordSplitter + date);
                }

                SubTitle = subtitle;
                AttachFile = response.AtchFileNm;
                Content = response.RptCntnt;

                if (string.IsNullOrEmpty(response.P9FileIndxNo))
                {
                    this.DownloadVisibility = Visibility.Collapsed;
                }
                else
                {
                    this.DownloadVisibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {



                ExManager.ProcessException(ex, "研究报告详情查询失败", new ExceptonMessageWindow());


            }

        }



        private void OnDownloadCommand()
        {
            // response stays null when SearchDetail threw before assigning it, so there is nothing
            // to download.
            if (response == null)
            {
                return;
            }
            Console.WriteLine("OnDownloadCommand: {0}", response.RptNm);
            try
            {
                // Downloads using the file index number and attachment name from the detail
                // response. Any error is reported the same way as a load failure.
                ResearchReportViewModel.DownloadReport(this.service, response.P9FileIndxNo, response.AtchFileNm);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "研究报告下载失败", new ExceptonMessageWindow());
            }
        }
    }


}
