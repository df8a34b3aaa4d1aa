/*
 * Backs a dialog where the user picks one bank clearing account from the left list and one custody
 * account from the right list, each fetched from a service search and shown six rows per page. The
 * four-argument constructor fills both search requests from the passed IDs and the current company
 * and user, then loads both lists. When an ID is passed, the loader looks for the page that holds
 * that record and marks the row checked. Page-number changes, search commands and row-selection
 * commands reload or update the matching side. The OK command closes the window with a true result
 * only once both IDs are set.
 */
using System;
using System.Linq;
using System.Windows;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H044;
using Allemex.Communication.VO.P8.A0541H046;
using Velritor.Plugin.Bond.Model;
using System.ComponentModel.Composition;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Velritor.Plugin.Bond.Bll.Service;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class SingleClearPathConfirmViewMode : BaseViewModel
    {
        private ISettlementPathBllService service;
        /// <summary>
        /// Mode flag passed to the constructor. "1" or "2" hide and disable part of the view and
        /// put the passed IDs into the search requests. Only "0" lets a newly selected row mark
        /// itself checked.
        /// </summary>
        public string Winbidcfmstind { get; set; }
        /// <summary>
        /// Set once in the constructor: Collapsed and disabled when Winbidcfmstind is "1" or "2",
        /// otherwise Visible and enabled.
        /// </summary>
        private Visibility _isvisib;
        public Visibility IsVisib
        {
            get { return _isvisib; }
            set
            {
                this.Set(() => IsVisib, ref _isvisib, value);
            }
        }
        private bool _isenabled;
        public bool IsEnabled
        {
            get { return _isenabled; }
            set
            {
                this.Set(() => IsEnabled, ref _isenabled, value);
            }
        }
        /// <summary>
        /// Rows per page for each list. The find-by-ID path in the loaders also uses these to turn
        /// a row index into a page number.
        /// </summary>
        private int Leftpagesize = 6;
        private int Rightpagesize =6;

        /// <summary>
        /// Despite the name, this holds the 1-based page number of the left list, not a size. It is
        /// sent to the search as the page to fetch, and SetPageInfo may correct it after a load.
        /// </summary>
        private int leftcurrentpagesize = 1;
        public int LeftCurrentPageSize
        {
            get{ return leftcurrentpagesize;}
            set
            {
                 this.Set(()=>LeftCurrentPageSize,ref leftcurrentpagesize,value);
            }
        }
        /// <summary>
        /// Total page count of the left list, taken from the last search response.
        /// </summary>
        private int lefttotalpagecount;
        public int LeftTotalPageCount
        {
            get{return lefttotalpagecount;}
            set
            {
                this.Set(()=>LeftTotalPageCount,ref lefttotalpagecount,value);    
            }
        }

        /// <summary>
        /// 1-based page number of the right list, handled the same way as the left one.
        /// </summary>
        private int rightcurrentPageSize=1;
        public int RightCurrentPageSize
        {
            get{ return rightcurrentPageSize;}
            set
            {
                this.Set(()=>RightCurrentPageSize,ref rightcurrentPageSize,value);
            }
        }
        private int righttotalpagecount;
        public int RightTotalPageCount
        {
            get{return righttotalpagecount;}
            set
            {
                this.Set(()=>RightTotalPageCount,ref righttotalpagecount,value);    
            }
        }
        /// <summary>
        /// Search request for the left list, created on first read. The setter raises no change
        /// notification.
        /// </summary>
        private RequestA0541H044 requestleft;
        public RequestA0541H044 RequestLeft
        {
            get
            {
                if (requestleft == null)
                {
                    requestleft = new RequestA0541H044();                    
                }
                return requestleft;
            }
            set
            {
                if (requestleft != value)
                {
                    requestleft = value;    
                }
            }
        }
       /// <summary>
       /// Search request for the right list, created lazily like RequestLeft.
       /// </summary>
       public RequestA0541H046 requestright;
       public RequestA0541H046 RequestRight
       {
            get
            {
                if (requestright == null)
                {
                    requestright = new RequestA0541H046();                    
                }
                return requestright;
            }
            set
            {
                if (requestright != value)
                {
                    requestright = value;    
                }
            }
        }
        /// <summary>
        /// Account-name filter for the left list. The getter turns null into an empty string, so it
        /// never hands null to the request.
        /// </summary>
        string _lefttxtfilter = string.Empty;
        public string LeftTxtFilter
        {
            get 
            {
                if (_lefttxtfilter == null)
                    _lefttxtfilter = string.Empty;
                return _lefttxtfilter;
            }
            set 
            {
                if (_lefttxtfilter != value)
                {
                    _lefttxtfilter = value;
                    this.RaisePropertyChanged(()=>LeftTxtFilter);
                }
             }
        }
        string _righttxtfilter = string.Empty;
        public string RightTxtFilter
        {
            get
            {
                if (_righttxtfilter == null)
                    _righttxtfilter = string.Empty;
                return _righttxtfilter;
            }
            set
            {
                if (_righttxtfilter != value)
                {
                    _righttxtfilter = value;
                    this.RaisePropertyChanged(() => RightTxtFilter);
                }
            }
        }
        /// <summary>
        /// Second left filter, copied into the request's account number on search. Unlike
        /// LeftTxtFilter, it can return null.
        /// </summary>
        private string leftTxtFilter1;
        public string LeftTxtFilter1
        {
            get
            {
                return leftTxtFilter1;
            }
            set
            {
                this.Set(() => LeftTxtFilter1, ref leftTxtFilter1, value);
            }
        }
        private string rightTxtFilter1;
        public string RightTxtFilter1
        {
            get
            {
                return rightTxtFilter1;
            }
            set
            {
                this.Set(() => RightTxtFilter1, ref rightTxtFilter1, value);
            }
        }

        /// <summary>
        /// Institution code copied into the right request by the constructor. It reads back as
        /// empty rather than null.
        /// </summary>
        string _tsinstcd = string.Empty;
        public string TsInstCd
        {
            get
            {
                if(_tsinstcd == null)
                    _tsinstcd = string.Empty;
                return _tsinstcd; 
            }
            set 
            {
                this.Set(() => TsInstCd, ref _tsinstcd, value);
            }
        }
        /// <summary>
        /// Preselected or chosen IDs. Because the getters turn null into empty, OnOkCommond can
        /// detect an unset choice with a plain empty-string comparison.
        /// </summary>
        string _opntclracinfid = string.Empty;
        public string OpntClrAcInfID
        {
            get
            {
                if (_opntclracinfid == null)
                    _opntclracinfid = string.Empty;
                return _opntclracinfid; 
            }
            set { this.Set(() => OpntClrAcInfID, ref _opntclracinfid,value); }
        }
        string _opnttsaccinfid = string.Empty;
        public string OpntTsAccInfID
        {
            get 
            {
                if (_opnttsaccinfid == null)
                    _opnttsaccinfid = string.Empty;
                return _opnttsaccinfid;
            }
            set { this.Set(() => OpntTsAccInfID, ref _opnttsaccinfid, value); }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public SingleClearPathConfirmViewMode()
        {
            // Only creates the service. Unlike the four-argument constructor, it sets no request
            // defaults and loads neither list.
            service = new SettlementPathBllService();
        }
        public SingleClearPathConfirmViewMode(string tsInstCd,string opntClrAcInfID,string opntTsAccInfID,string winbidcfmstind)
        {
            // Stored first because the selection setters read it later.
            Winbidcfmstind = winbidcfmstind;
            if (winbidcfmstind == "1" || winbidcfmstind == "2")
            {
                IsVisib = Visibility.Collapsed;
                IsEnabled = false;
            }
            else
            {
                IsEnabled = true;
                IsVisib = Visibility.Visible;
            }

            Title = "单一清算路径确认";
            TsInstCd = tsInstCd;
            OpntClrAcInfID = opntClrAcInfID;
            OpntTsAccInfID = opntTsAccInfID;
            service = new SettlementPathBllService();
            // The left request starts with blank name and number filters, no clearing-account ID,
            // and the current company and user. In modes "1" and "2" the passed ID is then sent
            // with the search.
            RequestLeft.CptlAccAccNm = string.Empty;
            RequestLeft.CptlAccNo = string.Empty;
            RequestLeft.OurPartyOpntInd = "1";
            RequestLeft.ClrAcInfID = "";
            RequestLeft.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            RequestLeft.CstNm =Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
            RequestLeft.EmpeIdLandNm = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
            if (winbidcfmstind == "1" || winbidcfmstind == "2")
            {
                RequestLeft.ClrAcInfID =OpntClrAcInfID;
            }
            // The right request is set up the same way, with the institution code and, in modes
            // "1" and "2", the passed custody-account ID.
            RequestRight.TsAccAccNm = string.Empty;
            RequestRight.OurPartyOpntInd = "1";
            RequestRight.TsInstCd=TsInstCd;
            RequestRight.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
            RequestRight.CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
            RequestRight.EmpeIdLandNm = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
            if (winbidcfmstind == "1" || winbidcfmstind == "2")
            {
                RequestRight.TsAccInfID = OpntTsAccInfID;
            }
            // A list searches for its preselected record only when the matching ID was passed as
            // non-empty.
            bool leftfindid = false;
            bool rightfindid = false;
            if (!string.IsNullOrEmpty(OpntClrAcInfID))
                leftfindid = true;
            if(!string.IsNullOrEmpty(OpntTsAccInfID))
                rightfindid = true;
            // Both loads run with the page numbers still at their initial value 1.
            LoadA0541H044(leftfindid);
            LoadA0541H046(rightfindid);
        }

        /// <summary>
        /// Reloads only the list whose page number changed. Other property names are ignored.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("LeftCurrentPageSize" == propertyName)
            {
                LoadA0541H044();
            }
            else if ("RightCurrentPageSize" == propertyName)
            {
                LoadA0541H046();
            }
        }

        /// <summary>
        /// Rows bound to the left list. Each load replaces the whole collection rather than
        /// clearing it.
        /// </summary>
        private ObservableCollection<SetlGroupVOEx> _leftdata= null;
        
        public ObservableCollection<SetlGroupVOEx> LeftData
        {
            get
            {
                if(_leftdata == null)
                    _leftdata = new ObservableCollection<SetlGroupVOEx>();
                return _leftdata;
            }
            set { this.Set(()=>LeftData,ref _leftdata,value); }
        }
        private ObservableCollection<TsGroupVOEx> _rightdata = null;
        public ObservableCollection<TsGroupVOEx>  RightData
        {
            get
            {
                if (_rightdata == null)
                    _rightdata = new ObservableCollection<TsGroupVOEx>();
                return _rightdata;
            }
            set { this.Set(()=>RightData,ref _rightdata,value); }
        }
        /// <summary>
        /// 加载单一清算路径确认的账户列表
        /// </summary>
        private void LoadA0541H044(bool isFindId = false)
        {
            try
            {
                LeftData = new ObservableCollection<SetlGroupVOEx>();
                ResponseMsgBodyComb resultpage = null;
                // The service fills resultpage with paging data (TotalRec, TotalPage,
                // CurrTotalPage), which the steps below use.
                ObservableCollection<SetlGroupVO> DataList = service.SearchSettleData(RequestLeft,LeftCurrentPageSize, Leftpagesize,ref  resultpage);
                // The find path runs only when the first page call returned rows.
                if (isFindId && DataList.Count > 0)
                {
                    if (DataList.Where(a => a.ClrAcInfID == OpntClrAcInfID).Count() == 0)
                    {
                        ResponseMsgBodyComb resultpage1 = null;

                        // A page size equal to the total record count returns all rows at once, so
                        // the ID's position in the full ordering is known.
                        ObservableCollection<SetlGroupVO> datalist1 = service.SearchSettleData(RequestLeft, 1, resultpage.TotalRec, ref resultpage1);
                        if (datalist1.Where(a => a.ClrAcInfID == OpntClrAcInfID).Count() > 0)
                        {
                            // rowid is the 1-based position of the first row whose ID matches.
                            int rowid = datalist1.Select((x, i) => new { x, i }).Where(a => a.x.ClrAcInfID == OpntClrAcInfID).First().i + 1;
                            // Ceiling division to a page number. With rowid 13 and 6 rows per
                            // page, 13 % 6 = 1, so the page is 13 / 6 + 1 = 3. With rowid 12, 12 %
                            // 6 = 0, so the page is 2. The result is written into the response so
                            // that SetPageInfo adopts it.
                            resultpage.CurrTotalPage = (rowid % Leftpagesize == 0 ? rowid / Leftpagesize : rowid / Leftpagesize + 1);
                            // Keeps only that page from the full list. For page 3 it skips (3 - 1)
                            // * 6 = 12 rows and takes 6, which gives rows 13 to 18.
                            DataList = new ObservableCollection<SetlGroupVO>((datalist1.Skip((resultpage.CurrTotalPage - 1) * Leftpagesize)).Take(Leftpagesize).ToList());
                        }
                    }
                }
                // Starts from the current values, so they are kept if the response carries no
                // paging data.
                int totalpagecount=LeftTotalPageCount;
                int currentpagesize = LeftCurrentPageSize;
                SetPageInfo(resultpage, ref totalpagecount, ref currentpagesize);
                // Publishes a page number that differs after the load, such as page 3 reached
                // through the find path, so the pager shows it.
                if (leftcurrentpagesize != currentpagesize)
                {
                    leftcurrentpagesize = currentpagesize;
                    this.RaisePropertyChanged(() => LeftCurrentPageSize);
                }
                if (lefttotalpagecount != totalpagecount)
                {
                    lefttotalpagecount = totalpagecount;
                    this.RaisePropertyChanged(() => LeftTotalPageCount);
                }   
                if (DataList.Count > 0)
                {
                    foreach (var item in DataList)
                    {
                        SetlGroupVOEx temp = new SetlGroupVOEx();
                        temp.ClrAcInfID = item.ClrAcInfID;
                        temp.CptlAccAccNm = item.CptlAccAccNm;
                        temp.CptlAccNo = item.CptlAccNo;
                        temp.DpBkNm = item.DpBkNm;
                        temp.SetlDepBnkNo = item.SetlDepBnkNo;
                        // Marks the row matching the preselected clearing-account ID as checked so
                        // it shows as chosen.
                        if (OpntTsAccInfID != string.Empty && item.ClrAcInfID == OpntClrAcInfID)
                        {
                            temp.CheckedStatus = true;
                        }
                        LeftData.Add(temp);

                    }
                }
            }
            catch (Exception ex)
            {
                ExceptonMessageWindow exceptonMessageWindow= new ExceptonMessageWindow();
                ExManager.ProcessException(ex, "LoadA0541H044", exceptonMessageWindow);

            }
        }
        /// <summary>
        /// 加载单一清算路径确认的托管账户列表
        /// </summary>
        private void LoadA0541H046(bool isFindId = false)
        {
            try
            {
                RightData = new ObservableCollection<TsGroupVOEx>();
                ResponseMsgBodyComb resultpage = null;
                ObservableCollection<TsGroupVO> DataList = service.SearchTrusteeData(RequestRight, RightCurrentPageSize,Rightpagesize,ref resultpage);
                // Triggers the full fetch only when an ID is wanted and it is not on the fetched
                // page.
                if (isFindId
                    &&DataList.Where(a=>a.TsAccInfID==OpntTsAccInfID).Count()==0)
                {
                    ResponseMsgBodyComb resultpage1 = null;
                    ObservableCollection<TsGroupVO> datalist1 = service.SearchTrusteeData(RequestRight, 1, resultpage.TotalRec, ref resultpage1);
                    if (datalist1.Where(a => a.TsAccInfID == OpntTsAccInfID).Count() > 0)
                    {
                        int rowid=datalist1.Select((x, i) => new {x, i}).Where(a => a.x.TsAccInfID == OpntTsAccInfID).First().i+1;
                        // Same page calculation as the left side. For example, rowid 7 with 6 rows
                        // per page gives 7 % 6 = 1, so the page is 7 / 6 + 1 = 2.
                        resultpage.CurrTotalPage = (rowid % Rightpagesize == 0 ? rowid / Rightpagesize : rowid / Rightpagesize + 1);
                        DataList = new ObservableCollection<TsGroupVO>((datalist1.Skip((resultpage.CurrTotalPage - 1) * Rightpagesize)).Take(Rightpagesize).ToList());
                    }
                }

                int totalpagecount = RightTotalPageCount;
                int currentpagesize = RightCurrentPageSize;
                SetPageInfo(resultpage, ref totalpagecount, ref currentpagesize);
                if (rightcurrentPageSize != currentpagesize)
                {
                    rightcurrentPageSize = currentpagesize;
                    this.RaisePropertyChanged(() => RightCurrentPageSize);
                }
                if (righttotalpagecount != totalpagecount)
                {
                    righttotalpagecount = totalpagecount;
                    this.RaisePropertyChanged(() => RightTotalPageCount);
                }
                if (DataList != null && DataList.Count > 0)
                {
                    
                    foreach (var item in DataList)
                    {
                        TsGroupVOEx temp = new TsGroupVOEx();
                        temp.TsAccInfID = item.TsAccInfID;
                        temp.TsAccAccNm = item.TsAccAccNm;
                        temp.TsAccID = item.TsAccID;
                        temp.TsInstCd = item.TsInstCd;
                        // Checks the row matching the preselected custody-account ID.
                        if (OpntTsAccInfID != string.Empty && item.TsAccInfID == OpntTsAccInfID)
                        {
                            temp.CheckedStatus = true;
                        }
                        RightData.Add(temp);
                    }    
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 设置分页信息
        /// </summary>
        /// <param name="pageParam"></param>
        /// <param name="totalPageCount"></param>
        /// <param name="currentPageSize"></param>
        private void SetPageInfo(ResponseMsgBodyComb pageParam, ref int totalPageCount, ref int currentPageSize)
        {
            if (pageParam != null)
            {
                int currentpagesize = pageParam.CurrTotalPage;
                int totalpagecount = pageParam.TotalPage;
                if (currentpagesize > totalpagecount)
                {
                    currentpagesize = totalpagecount;
                }
                currentPageSize = currentpagesize;
                totalPageCount = totalpagecount;
            }
        }

        private ICommand _leftdataseachcommand = null;

        public ICommand LeftDataSeachCommand
        {
            get
            {
                if (_leftdataseachcommand == null)
                    _leftdataseachcommand = new RelayCommand(OnLeftDataSeachCommand);
                return  _leftdataseachcommand;
            }
        }

        private void OnLeftDataSeachCommand()
        {
            // Copies both filter texts into the left request and reloads at the current page
            // number. The page is not reset to 1.
            RequestLeft.CptlAccAccNm =LeftTxtFilter;
            RequestLeft.CptlAccNo = LeftTxtFilter1;
            LoadA0541H044();
        }
        private ICommand _rightdataseachcommand = null;

        public ICommand RightDataSeachCommand
        {
            get
            {
                if (_rightdataseachcommand == null)
                    _rightdataseachcommand = new RelayCommand(OnRightDataSeachCommand);
                return _rightdataseachcommand;
            }
        }

        private void OnRightDataSeachCommand()
        {
            // Copies both filter texts into the right request and reloads at the current right
            // page number.
            RequestRight.TsAccAccNm =RightTxtFilter;
            RequestRight.TsAccID = RightTxtFilter1;
            LoadA0541H046();
        }

        private ICommand _lefttxtfilterchangecommond =null;
        public ICommand LeftTxtFilterChangeCommond
        {
            get
            {
                if(_lefttxtfilterchangecommond == null)
                    _lefttxtfilterchangecommond = new RelayCommand(OnLeftTxtFilterChangeCommond);
                return _lefttxtfilterchangecommond;
            }
        }

        private void OnLeftTxtFilterChangeCommond()
        {
            return;
        }

        private ICommand okcommond;
        public ICommand OkCommond
        {
            get  
            {
                if(okcommond==null)
                    okcommond=new RelayCommand<System.Windows.Window>(OnOkCommond);
                return okcommond;
            }
            
        }
        /// <summary>
        /// Closes the dialog with a true result only when both a bank account ID and a custody
        /// account ID are set; otherwise it shows a prompt and leaves the dialog open. The left ID
        /// is checked first, so with neither set only the bank-account prompt appears.
        /// </summary>
        private void OnOkCommond(System.Windows.Window win)
        {
            if (OpntClrAcInfID == string.Empty)
            {
                ConfirmMessageBox.Show("请选择银行账户");
                return;
            }
            if (OpntTsAccInfID == string.Empty)
            {
                ConfirmMessageBox.Show("请选择托管账户");
                return;
            }
            // DialogResult is set before Close so that the caller of the modal window receives
            // true.
            win.DialogResult = true;
            win.Close();
        }
        private ICommand leftselectitemcommond;
        public ICommand LeftSelectItemCommond
        {
            get
            {
                if (leftselectitemcommond == null)
                    leftselectitemcommond = new RelayCommand<SetlGroupVOEx>(OnLeftSelectItemCommond);
                return leftselectitemcommond;
            }
        }

        /// <summary>
        /// Records the clicked row's clearing-account ID as the choice that OnOkCommond checks.
        /// Choosing another row overwrites it.
        /// </summary>
        private void OnLeftSelectItemCommond(SetlGroupVOEx obj)
        {
             OpntClrAcInfID = obj.ClrAcInfID;
        }
        private SetlGroupVOEx  leftselectitem;
        /// <summary>
        /// Never returns null: with no selection, the getter creates and keeps an empty row object.
        /// The setter checks a newly set row only in mode "0", and earlier rows are not unchecked
        /// here.
        /// </summary>
        public SetlGroupVOEx LeftSelectItem
        {
            get
            {
                if(leftselectitem==null)
                    leftselectitem= new SetlGroupVOEx();
                return leftselectitem;
            }
            set
            {
                if (leftselectitem != value)
                {
                    leftselectitem = value;
                    this.RaisePropertyChanged(("LeftSelectItem"));
                    if (value != null && Winbidcfmstind=="0")
                        value.CheckedStatus = true;
                }
            }
        }
        private ICommand rightselectitemcommond;
        public ICommand RightSelectItemCommond
        {
            get
            {
                if (rightselectitemcommond == null)
                    rightselectitemcommond = new RelayCommand<TsGroupVOEx>(OnRightSelectItemCommond);
                return rightselectitemcommond;
            }
        }
        /// <summary>
        /// Records the clicked row's custody-account ID for OnOkCommond. Choosing another row
        /// overwrites it.
        /// </summary>
        private void OnRightSelectItemCommond(TsGroupVOEx obj)
        {
             OpntTsAccInfID = obj.TsAccInfID;
        }

        private TsGroupVOEx rightselectitem;
        /// <summary>
        /// Behaves like LeftSelectItem: never null, and a new row is checked only in mode "0".
        /// </summary>
        public TsGroupVOEx RightSelectItem
        {
            get
            {
                if (rightselectitem == null)
                    rightselectitem = new TsGroupVOEx();
                return rightselectitem;
            }
            set
            {
                if (rightselectitem != value)
                {
                    rightselectitem = value;
                    this.RaisePropertyChanged(("RightSelectItem"));
                    if (value != null && Winbidcfmstind == "0")
                        value.CheckedStatus = true;
                }
            }
        }
    }
}
