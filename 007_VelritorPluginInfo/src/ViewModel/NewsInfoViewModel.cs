/*
 * Drives the news list. ViewLoaded fills the type list and starts a search. Search clears the
 * list, queries the service on a background task for the current page and keyword, then marshals
 * the response back to the UI thread. There the paging info is set and each record is mapped into
 * a NewsInfo, with its title split around the keyword for highlighting. The sort command cycles
 * three orders over the loaded page. Opening a detail fetches the article HTML, merges it into a
 * local template file, and asks the browser tab panel to show that file.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.View;
using System;
using System.Windows;
using System.Windows.Input;
using Allemex.Core.Skin;
using Allemex.Core.Logger;
using Allemex.Core.Ex;
using System.Collections.ObjectModel;
using Allemex.Communication.Msg;
using System.Collections.Generic;
using System.Linq;

using Allemex.Core.Extension;
using Velritor.Plugin.Info.Model;
using Velritor.Plugin.Info.Bll.Interface;

using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Model;
using Allemex.Core.Server;
using Allemex.Common.UIFrame.ChromePanel;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0591U308;

namespace Velritor.Plugin.Info.ViewModel
{
    public class NewsInfoViewModel : BasePanelItemViewModel
    {
        public ObservableCollection<string> NewsTypeList
        {
            get { return newsTypeList; }
            set { Set(() => NewsTypeList, ref newsTypeList, value); }
        }

        /// <summary>
        /// Every assignment, even of the same index, resets paging to page 1 and runs a new search.
        /// </summary>
        public int NewsTypeSeletedIndex
        {
            get { return newsTypeSeletedIndex; }
            set
            {
                Set(() => NewsTypeSeletedIndex, ref newsTypeSeletedIndex, value);
                OnSearch();
            }
        }
        /// <summary>
        /// Number of rows requested per page from the service.
        /// </summary>
        private int pageSize = 15;

        public ObservableCollection<NewsInfo> ListItems
        {
            get { return listItems; }
            set { Set(() => ListItems, ref listItems, value); }
        }

        public NewsInfo SeletedInfo
        {

            get { return seletedInfo; }
            set { Set(() => SeletedInfo, ref seletedInfo, value); }
        }


        public string KeyWord
        {
            get { return keyWord; }
            set { Set(() => KeyWord, ref keyWord, value); }
        }

        /// <summary>
        /// Holds "0", "1" or "2", which OnSort cycles to pick the time, descending-number or
        /// ascending-number order.
        /// </summary>
        public string SortStatus
        {
            get { return sortStatus; }
            set { Set(() => SortStatus, ref sortStatus, value); }
        }

        public bool IsAllChecked
        {
            get { return isAllChecked; }
            set { Set(() => IsAllChecked, ref isAllChecked, value); }
        }




        #region 命令

        public ICommand SearchCommand { get { return searchCommand ?? (searchCommand = new RelayCommand(OnSearch)); } }

        public ICommand SortCommand { get { return sortCommand ?? (sortCommand = new RelayCommand(OnSort)); } }

        public ICommand OpenDetailCommand { get { return openDetailCommand ?? (openDetailCommand = new RelayCommand(OnOpenDetail)); } }

        public ICommand AllCheckChangeCommand { get { return allCheckChangeCommand ?? (allCheckChangeCommand = new RelayCommand(OnAllCheckChangeAction)); } }


        /// <summary>
        /// 全选和全不选复选框状态改变事件处理器
        /// </summary>
        private void OnAllCheckChangeAction()
        {

        }

        #endregion

        #region 成员变量

        private NewsInfo seletedInfo;

        /// <summary>
        /// Orders by Num, smallest first.
        /// </summary>
        private IComparer<NewsInfo> aescCmp = new Asc();

        /// <summary>
        /// Orders by Num, largest first.
        /// </summary>
        private IComparer<NewsInfo> descCmp = new Desc();

        /// <summary>
        /// Orders by FullTime, latest value first.
        /// </summary>
        private IComparer<NewsInfo> timeCmp = new Times();

        private ObservableCollection<string> newsTypeList = new ObservableCollection<string>();

        private ObservableCollection<NewsInfo> listItems = new ObservableCollection<NewsInfo>();

        private int newsTypeSeletedIndex = 0;

        private string keyWord = "";

        /// <summary>
        /// Starts at "0", which matches the time order, so the first sort click moves to "1", the
        /// descending-number order.
        /// </summary>
        private string sortStatus = "0";



        private bool isAllChecked = false;

        private ICommand searchCommand;

        private ICommand sortCommand;

        private ICommand openDetailCommand;


        private INewInfoBllService service;

        private ICommand allCheckChangeCommand;

        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public NewsInfoViewModel(INewInfoBllService service)
        {
            this.service = service;

        }

        /// <summary>
        /// Sets IsAllChecked, adds the news type entry, then searches. The type list must be filled
        /// before the search so that index 0 has an entry.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            IsAllChecked = true;

            InitData();

            //查询数据
            OnSearch();
        }

        public void InitData()
        {
            NewsTypeList.Add("路透社");
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void Search()
        {
            // The list is cleared on the calling thread before the background task starts, so
            // stale rows vanish at once. TransInfo clears it again when the results arrive.
            if (ListItems != null)
            {
                ListItems.Clear();
            }


            IsBusy = true;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {
                    RequestA0591U308 request = new RequestA0591U308();
                    // A request is built only for type index 0, with the keyword added when it is
                    // not blank. Any other index ends the task before the service is called.
                    if (NewsTypeSeletedIndex == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(keyWord))
                        {
                            request.InfKeyWrd = keyWord;
                        }
                    }
                    else
                    {
                        return;
                    }

                    ResponseMsgBodyComb param = null;
                    // The service fills param by reference with the paging data that SetPageInfo
                    // then applies. CurrentPageSize and pageSize select the page and the number of
                    // rows.
                    ResponseA0591U308 response = service.SearchDetail(request, CurrentPageSize, pageSize, ref param);
                    // The bound collection and the busy flag must change on the dispatcher thread,
                    // so this work is posted back from the background task.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        SetPageInfo(param);
                        TransInfo(response);
                        IsBusy = false;

                    });
                }
                catch (Exception ex)
                {
                    // On any failure the busy flag is cleared on the UI thread, and the exception
                    // is reported through ExManager with a message window.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        IsBusy = false;
                        ExManager.ProcessException(ex, "列表查询失败", new ExceptonMessageWindow());

                    });
                }
            });
        }


        /// <summary>
        /// Rebuilds ListItems from the response. A null response or a null group leaves the list
        /// empty.
        /// </summary>
        private void TransInfo(ResponseA0591U308 response)
        {
            this.ListItems.Clear();

            if (response != null && response.InfGrp != null)
            {
                foreach (InfVo vo in response.InfGrp)
                {
                    NewsInfo info = new NewsInfo();
                    info.Content = vo.InfTtlNm;
                    info.IconType = vo.InfPvdrNm;
                    info.Date = vo.InfDt;
                    info.Time = vo.RcrdCrtTm;
                    info.ID = vo.InfID;
                    info.Url = vo.NtwAdrCntnt;

                    info.From = vo.InfPvdrNm;
                    info.KeyWords = vo.SpSbjKeyWrd;

                    // A Num1 that does not convert to a decimal becomes 0, so sorting by number
                    // always has a value.
                    info.Num = vo.Num1.ToNullableDecimal() == null ? 0 : vo.Num1.ToNullableDecimal().Value;




                    SetPreFix(ref info);
                    // While a keyword is set, only records whose title contained it are kept.
                    // SetPreFix sets ContentKeyWord only on a match.
                    if (!string.IsNullOrEmpty(this.KeyWord))
                    {
                        if (!string.IsNullOrEmpty(info.ContentKeyWord))
                        {
                            this.ListItems.Add(info);
                        }

                    }
                    else
                    {
                        this.ListItems.Add(info);
                    }

                }



            }
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="currentPage"></param>
        protected override void OnCurrentPageAction(int currentPage)
        {
            // Changing page queries the new page, keeping the current keyword and type.
            Search();
        }
        /// <summary>
        /// A new search always starts from page 1, then queries.
        /// </summary>
        private void OnSearch()
        {
            if (CurrentPageSize != 1)
            {
                CurrentPageSize = 1;
            }

            Search();
        }

        /// <summary>
        /// Splits Content around the first occurrence of KeyWord so the view can highlight it. For
        /// example, "Oil prices rise" with keyword "prices" gives the prefix "Oil ", the keyword
        /// "prices" and the suffix " rise". With no keyword or no match, the whole title goes in
        /// the prefix and the keyword and suffix are null.
        /// </summary>
        private void SetPreFix(ref NewsInfo info)
        {


            if (!string.IsNullOrEmpty(info.Content) && !string.IsNullOrEmpty(this.KeyWord))
            {
                if (info.Content.Contains(this.KeyWord))
                {
                    // Contains(string) compares ordinally, but IndexOf(string) uses the current
                    // culture. The index is therefore range-checked before the substrings are cut.
                    int index = info.Content.IndexOf(this.KeyWord);
                    if (index >= 0 && index < info.Content.Length)
                    {
                        info.ContentPrefix = info.Content.Substring(0, index);
                        info.ContentSuffix = info.Content.Substring(index + this.KeyWord.Length);
                        info.ContentKeyWord = this.KeyWord;
                    }
                    else
                    {

                        info.ContentPrefix = info.Content;
                        info.ContentKeyWord = this.KeyWord;
                        info.ContentSuffix = null;
                    }
                }
                else
                {
                    info.ContentPrefix = info.Content;
                    info.ContentKeyWord = null;
                    info.ContentSuffix = null;
                }


            }
            else
            {
                info.ContentPrefix = info.Content;
                info.ContentKeyWord = null;
                info.ContentSuffix = null;
            }


        }

        /// <summary>  排序 </summary>
        private void OnSort()
        {

            // Moves to the next of the three states. For example, "2" becomes 3, and 3 % 3 gives
            // 0, which is the time order. A SortStatus that is not an integer makes int.Parse
            // throw.
            int status = int.Parse(this.SortStatus);
            status += 1;
            status = status % 3;
            this.SortStatus = status.ToString();
            IComparer<NewsInfo> cmp = null;
            switch (status)
            {
                case 0:
                    cmp = this.timeCmp;
                    break;
                case 1:
                    cmp = this.descCmp;
                    break;
                case 2:
                    cmp = this.aescCmp;
                    break;
                default:
                    cmp = this.timeCmp;
                    break;
            }
            this.Sort(cmp);
        }
        /// <summary>
        /// Sorts a copy of the current page only and replaces ListItems with a new collection. The
        /// Set call in the setter then tells the view about the new list. List.Sort does not keep
        /// the order of equal items.
        /// </summary>
        private void Sort(IComparer<NewsInfo> cmp)
        {

            List<NewsInfo> list = new List<NewsInfo>();
            list.AddRange(this.ListItems);
            list.Sort(cmp);
            this.ListItems = new ObservableCollection<NewsInfo>(list);
        }

        private void OnOpenDetail()
        {
            // Does nothing when no row is selected.
            if (this.SeletedInfo != null)
            {
                string prefixUrl = ServerManager.Instance.NewsInfoPrefix;
                if (string.IsNullOrWhiteSpace(prefixUrl))
                {

                    ConfirmMessageBox.Show("url获取失败，请联系管理员");
                }
                else
                {
                    // The article is fetched by joining the server prefix with the row's relative
                    // Url. This call runs on the calling thread.
                    string pageInfo = this.service.RequestUrl(prefixUrl + this.SeletedInfo.Url);

                    string file = this.HtmlTemplate(pageInfo, this.SeletedInfo);
                    if (!string.IsNullOrEmpty(file))
                    {
                        // Opens the merged local file in a new browser tab through the messenger.
                        ChromeMsgModel param = new ChromeMsgModel()
                        {
                            MsgType = ChromeTabType.NewTab,
                            ContentType = ChromeContentType.LocalFile,
                            Content = file,
                            Title = "空白页"
                        };
                        ChromeMessenger.Instance.Send(param);
                    }
                    else
                    {
                        ConfirmMessageBox.Show("页面获取失败");
                    }

                }


            }

        }

        #region 方法
        /// <summary>
        /// Fills the NewsInfoTemplate.txt placeholders and writes the result to resouce\index.html
        /// under the application base directory. Each call overwrites the same file. It returns the
        /// file path, or an empty string when the HTML is empty, the template is missing, or any
        /// step throws. Exceptions are logged rather than rethrown.
        /// </summary>
        private string HtmlTemplate(string html, NewsInfo info)
        {
            string path = "";
            try
            {
                if (string.IsNullOrEmpty(html))
                {
                    return path;
                }
                string templatePath = AppDomain.CurrentDomain.BaseDirectory + "\\resouce\\NewsInfoTemplate.txt";
                if (!System.IO.File.Exists(templatePath))
                {
                    LogHelper.Error("NewsInfoTemplate.txt File is not Exists," + templatePath);
                    return path;
                }
                string template = "";

                using (var fs = System.IO.File.OpenRead(templatePath))
                {

                    var sr = new System.IO.StreamReader(fs);
                    template = sr.ReadToEnd();
                    sr.Close();
                }

                // The DarkBlue skin picks "common_white", and every other skin picks
                // "common_darkblue".
                string skin = ThemeManager.Instance.CurrentSkin == SkinEnum.DarkBlue.ToString() ? "common_white" : "common_darkblue";
                template = template.Replace("@DefaultCss", skin);
                template = template.Replace("@TITLE", System.Net.WebUtility.HtmlEncode(info.Content));
                // Date must have at least 8 characters and is split 4-2-2 with dashes. Time must
                // have at least 4 characters, so "0930" becomes "09:30". Shorter values throw, and
                // the catch then returns an empty path.
                template = template.Replace("@DATE", System.Net.WebUtility.HtmlEncode(info.Date.Substring(0, 4) + "-" + info.Date.Substring(4, 2) + "-" + info.Date.Substring(6, 2)));
                template = template.Replace("@TIME", System.Net.WebUtility.HtmlEncode(info.Time.Substring(0, 2) + ":" + info.Time.Substring(2, 2)));
                template = template.Replace("@KEYWORDS", System.Net.WebUtility.HtmlEncode(info.KeyWords));
                // The title, date, time and keywords are HTML-encoded, but the article body is
                // inserted as markup with only the exact uppercase <HTML> and </HTML> tags
                // removed.
                template = template.Replace("@CONTENT", html.Replace("<HTML>", "").Replace("</HTML>", ""));
                string outputPath = AppDomain.CurrentDomain.BaseDirectory + "\\resouce\\index.html";
                System.IO.File.WriteAllText(outputPath, template);
                path = outputPath;

            }
            catch (Exception ex)
            {
                LogHelper.Error("newsinfo File crate fail," + ex);

            }
            return path;


        }




        #endregion
    }
    internal class Asc : IComparer<NewsInfo>
    {
        public int Compare(NewsInfo x, NewsInfo y)
        {
            return x.Num.CompareTo(y.Num);
        }
    }

    internal class Desc : IComparer<NewsInfo>
    {
        public int Compare(NewsInfo x, NewsInfo y)
        {
            return y.Num.CompareTo(x.Num);
        }
    }


    internal class Times : IComparer<NewsInfo>
    {
        public int Compare(NewsInfo x, NewsInfo y)
        {
            return y.FullTime.CompareTo(x.FullTime);
        }
    }





}
