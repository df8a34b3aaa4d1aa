/*
 * Drives a search screen for exhibition applications: it fills the filter drop-downs from
 * parameter lists and the pair cache, sends the chosen filters to the application service, and
 * maps each returned record into a grid row. ViewLoaded calls InitDataSource, which builds the
 * lists and runs the first query through TaskQueryFactory. QueryCommand and paging both go through
 * Query, which clears the grid before calling QueryExhibitionApply. Changing ProductType reloads
 * the pair list. Selecting a row enables DocumentCommand for one status code, and that command
 * opens a modal making window for the row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Foreign.ViewModel
{
	/// <summary>
	/// Exposes each filter and result as a property whose setter goes through base.Set, so the
	/// screen can bind to it and PropertyChangedEx can react to it.
	/// </summary>
	public class ExhibitionApplyQueryViewModel : BasePanelItemViewModel
	{
		public DateTime? TxnDtStrt
		{
			get
			{
				return this.txnDtStrt;
			}
			set
			{
				base.Set<DateTime?>("TxnDtStrt", ref this.txnDtStrt, value, false);
			}
		}

		public DateTime? TxnDtEnd
		{
			get
			{
				return this.txnDtEnd;
			}
			set
			{
				base.Set<DateTime?>("TxnDtEnd", ref this.txnDtEnd, value, false);
			}
		}

		public ObservableCollection<Param> ApplyStatusDataSource
		{
			get
			{
				return this.applyStatusDataSource;
			}
			set
			{
				base.Set<ObservableCollection<Param>>("ApplyStatusDataSource", ref this.applyStatusDataSource, value, false);
			}
		}

		public string SelectedApplyStatus
		{
			get
			{
				return this.selectedApplyStatus;
			}
			set
			{
				base.Set<string>("SelectedApplyStatus", ref this.selectedApplyStatus, value, false);
			}
		}

		public ObservableCollection<CCYPAIRVo> CcyPairDataSource
		{
			get
			{
				return this.ccyPairDataSource;
			}
			set
			{
				base.Set<ObservableCollection<CCYPAIRVo>>("CcyPairDataSource", ref this.ccyPairDataSource, value, false);
			}
		}

		public CCYPAIRVo SelectedCcyPair
		{
			get
			{
				return this.selectedCcyPair;
			}
			set
			{
				base.Set<CCYPAIRVo>("SelectedCcyPair", ref this.selectedCcyPair, value, false);
			}
		}

		public ObservableCollection<Param> TradingDirectionDataSource
		{
			get
			{
				return this.tradingDirectionDataSource;
			}
			set
			{
				base.Set<ObservableCollection<Param>>("TradingDirectionDataSource", ref this.tradingDirectionDataSource, value, false);
			}
		}

		/// <summary>
		/// The spelling of this name is also used as the property name passed to Set, so both must
		/// change together.
		/// </summary>
		public string SelecteTradingDirection
		{
			get
			{
				return this.selecteTradingDirection;
			}
			set
			{
				base.Set<string>("SelecteTradingDirection", ref this.selecteTradingDirection, value, false);
			}
		}

		public string BusinessId
		{
			get
			{
				return this.businessId;
			}
			set
			{
				base.Set<string>("BusinessId", ref this.businessId, value, false);
			}
		}

		public ObservableCollection<ExhibitionApplyModel> ExbitionDataSource
		{
			get
			{
				return this.exbitionDataSource;
			}
			set
			{
				base.Set<ObservableCollection<ExhibitionApplyModel>>("ExbitionDataSource", ref this.exbitionDataSource, value, false);
			}
		}

		public ExhibitionApplyModel SelectExbition
		{
			get
			{
				return this.selectExbition;
			}
			set
			{
				base.Set<ExhibitionApplyModel>("SelectExbition", ref this.selectExbition, value, false);
			}
		}

		/// <summary>
		/// Set only by PropertyChangedEx and Query.
		/// </summary>
		public bool IsDocumentBtnEanble
		{
			get
			{
				return this.isDocumentBtnEanble;
			}
			set
			{
				base.Set<bool>("IsDocumentBtnEanble", ref this.isDocumentBtnEanble, value, false);
			}
		}

		public ObservableCollection<Param> ProductTypeDataSource
		{
			get
			{
				return this.productTypeDataSource;
			}
			set
			{
				base.Set<ObservableCollection<Param>>("ProductTypeDataSource", ref this.productTypeDataSource, value, false);
			}
		}

		public string ProductType
		{
			get
			{
				return this.productType;
			}
			set
			{
				base.Set<string>("ProductType", ref this.productType, value, false);
			}
		}

		public ICommand QueryCommand
		{
			get
			{
				return this.queryCommand ?? (this.queryCommand = new RelayCommand(this.OnQueryAction));
			}
		}

		public ICommand DocumentCommand
		{
			get
			{
				return this.documentCommand ?? (this.documentCommand = new RelayCommand(this.OnDocumentAction));
			}
		}

		public ExhibitionApplyQueryViewModel()
		{
			this.exhibitionApplyBllService = new ExhibitionApplyBllService();
		}

		/// <summary>
		/// Data sources are built on view load rather than in the constructor, so the parameter
		/// lists are read each time the view loads.
		/// </summary>
		public override void ViewLoaded()
		{
			base.ViewLoaded();
			this.InitDataSource();
		}

		private void InitDataSource()
		{
			this.ApplyStatusDataSource = ParamHelper.ToObservableCollectionWithClone(ParamHandler.Instance.GetParamBySrcEntId("709601"), true);
			List<Param> tradeDirectionList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd);
			// Keeps only the direction entries whose ParVal is "01" or "02". If the parameter list
			// is null, null is passed on to ToObservableCollectionWithClone.
			IEnumerable<Param> tradeDirectionParams = (tradeDirectionList == null) ? null : tradeDirectionList.Where(p => p.ParVal == "01" || p.ParVal == "02");
			this.TradingDirectionDataSource = ParamHelper.ToObservableCollectionWithClone(tradeDirectionParams, true);
			// IsBusy is raised before the task starts and cleared inside it, after both the pair
			// load and the first query finish.
			base.IsBusy = true;
			TaskQueryFactory.Instance.CreateTask().QueryAction(delegate
			{
				this.LoadCcyInfo();
				this.QueryExhibitionApply(base.CurrentPageSize);
				base.IsBusy = false;
			});
			List<Param> list = ParamHandler.Instance.GetParamBySrcEntId("129562");
			// Keeps only the product types whose ParVal is "02" or "03". These are the two values
			// LoadCcyInfo checks when it narrows the pair list.
			list.RemoveAll(p => !new List<string>
			{
				"02",
				"03"
			}.Contains(p.ParVal));
			this.ProductTypeDataSource = new ObservableCollection<Param>(list);
		}

		/// <summary>
		/// Builds the pair list in two passes. The first keeps pairs with one of four FnMkTnTpCd
		/// codes and FXPrcDetrModCd "01" or "06". The second narrows by ProductType. For example, a
		/// pair with "00001003" and mode "06" passes the first pass, is dropped when ProductType is
		/// "02", and is kept when it is "03" or unset.
		/// </summary>
		private void LoadCcyInfo()
		{
			try
			{
				// Empty strings are passed for all three cache arguments, and the code filters the
				// full result locally.
				List<CCYPAIRVo> allCcyPair = PairCache.Instance.GetListCCYPAIR("", "", "");
				List<CCYPAIRVo> listCcyPair = null;
				if (allCcyPair != null)
				{
					listCcyPair = allCcyPair.Where(x => (x.FnMkTnTpCd == "00001000" || x.FnMkTnTpCd == "00001001" || x.FnMkTnTpCd == "00001003" || x.FnMkTnTpCd == "00001004") && (x.FXPrcDetrModCd == "01" || x.FXPrcDetrModCd == "06")).ToList();
				}
				if (this.ProductType == "02")
				{
					listCcyPair = (from x in listCcyPair
					where x.FnMkTnTpCd == "00001000" || x.FnMkTnTpCd == "00001001"
					select x).ToList();
				}
				else if (this.ProductType == "03")
				{
					listCcyPair = (from x in listCcyPair
					where x.FnMkTnTpCd == "00001003" || x.FnMkTnTpCd == "00001004"
					select x).ToList();
				}
				// Pairs are grouped by CcyPairEngShtNm and the first of each group is kept, so
				// each name appears once; the list is then sorted by name.
				if (listCcyPair != null)
				{
					this.CcyPairDataSource = new ObservableCollection<CCYPAIRVo>(listCcyPair
						.GroupBy(x => x.CcyPairEngShtNm)
						.Select(x => x.FirstOrDefault())
						.OrderBy(x => x.CcyPairEngShtNm));
				}
			}
			catch (Exception ex)
			{
				// The exception is shown through the UI dispatcher, because this method also runs
				// inside the query task started by InitDataSource.
				DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					ExManager.ProcessException(ex, "查询货币对失败", new ExceptonMessageWindow());
				});
			}
		}

		/// <summary>
		/// The document button follows the selected row: it is enabled only when the row's status
		/// code is "014008" and disabled when nothing is selected.
		/// </summary>
		protected override void PropertyChangedEx(string propertyName)
		{
			if (propertyName == "SelectExbition")
			{
				if (this.SelectExbition != null)
				{
					string frCltFxTnArAdtStCd = this.SelectExbition.FrCltFxTnArAdtStCd;
					this.IsDocumentBtnEanble = (frCltFxTnArAdtStCd == "014008");
					return;
				}
				this.IsDocumentBtnEanble = false;
				return;
			}
			else if (propertyName == "ProductType")
			{
				// Reloading here keeps the pair drop-down matched to the chosen product type.
				this.LoadCcyInfo();
			}
		}

		/// <summary>
		/// Paging reruns the query with the base's CurrentPageSize value. The currentPage argument
		/// itself is not read.
		/// </summary>
		protected override void OnCurrentPageAction(int currentPage)
		{
			this.Query(base.CurrentPageSize);
		}

		/// <summary>
		/// Resets CurrentPageSize to 1 before querying, so a new search sends that value instead of
		/// whatever paging left behind.
		/// </summary>
		private void OnQueryAction()
		{
			base.CurrentPageSize = 1;
			this.Query(base.CurrentPageSize);
		}

		/// <summary>
		/// The selection is cleared inside SafeLoadOperation, then the button, grid and no-data
		/// flag are reset before the task starts. This way stale rows and an enabled button never
		/// sit beside a pending query.
		/// </summary>
		private void Query(int pageSize)
		{
			base.SafeLoadOperation(delegate
			{
				this.SelectExbition = null;
			});
			this.IsDocumentBtnEanble = false;
			this.ExbitionDataSource = null;
			base.IsNodata = false;
			base.IsBusy = true;
			TaskQueryFactory.Instance.CreateTask().QueryAction(delegate
			{
				this.QueryExhibitionApply(pageSize);
				base.IsBusy = false;
			});
		}

		private void QueryExhibitionApply(int pageSize)
		{
			try
			{
				// Builds the request from the filters. Null dates and null selections leave their
				// fields unset. Dates are sent as yyyyMMdd strings.
				RequestA0551E565 requestVo = new RequestA0551E565();
				CompanyInfo curCompany = Environments.Instance.CurCompany;
				requestVo.CstID = ((curCompany != null) ? curCompany.CompanyId : null);
				if (this.TxnDtStrt.HasValue)
				{
					requestVo.TxnDtStrt = this.TxnDtStrt.Value.ToString("yyyyMMdd");
				}
				if (this.TxnDtEnd.HasValue)
				{
					requestVo.TxnDtEnd = this.TxnDtEnd.Value.ToString("yyyyMMdd");
				}
				requestVo.FrCltFxTnArAdtStCd = this.SelectedApplyStatus;
				CCYPAIRVo selectedCcyPair = this.SelectedCcyPair;
				requestVo.CcyPairEngShtNm = ((selectedCcyPair != null) ? selectedCcyPair.CcyPairEngShtNm : null);
				requestVo.FnMkTnDrcCd = this.SelecteTradingDirection;
				requestVo.FrCltFxTnAplyID = this.BusinessId;
				// TxnPpsCd is always sent as "99", whatever the filters hold.
				requestVo.TxnPpsCd = "99";
				requestVo.FrCltFxTnPDTpCd = this.ProductType;
				ObservableCollection<ExhibitionApplyModel> observableCollection = null;
				ResponseMsgBodyComb rsp = null;
				// The first number passed to the service is the CurrentPageSize value handed in by
				// the caller. The second is perPageSize (24). The response body comes back through
				// rsp, and SetPageInfo reads it even when no rows are returned.
				List<FxTnClTxnAplyMgtVO> list = this.exhibitionApplyBllService.Querey(requestVo, pageSize, this.perPageSize, ref rsp);
				base.SetPageInfo(rsp);
				// A null or empty result leaves ExbitionDataSource null (Query cleared it) and
				// sets IsNodata instead.
				if (list != null && list.Count > 0)
				{
					observableCollection = new ObservableCollection<ExhibitionApplyModel>();
					foreach (FxTnClTxnAplyMgtVO item in list)
					{
						ExhibitionApplyModel exhibitionApplyModel = new ExhibitionApplyModel();
						exhibitionApplyModel.FrCltFxTnArAdtStCd = item.FrCltFxTnArAdtStCd;
						// Status and direction names are looked up from the same parameter lists
						// that feed the drop-downs, so grid text matches the filter text.
						exhibitionApplyModel.FrCltFxTnArAdtStValue = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("709601", item.FrCltFxTnArAdtStCd);
						exhibitionApplyModel.FrCltFxTnAplyID = item.FrCltFxTnAplyID;
						exhibitionApplyModel.CcyPair = item.CcyPairEngShtNm;
						exhibitionApplyModel.FnMkTnDrcCd = item.FnMkTnDrcCd;
						exhibitionApplyModel.FnMkTnDrcValue = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, item.FnMkTnDrcCd);
						exhibitionApplyModel.ExhibitionCcy = PairCache.Instance.GetCcycdInfoCcyEnDesc(item.DfltCcyCd, true);
						exhibitionApplyModel.ExhibitionAmount = item.FrCltFxTnDfltPnyAmt;
						// Dates arrive as yyyyMMdd strings and are changed to yyyy/MM/dd for
						// display.
						exhibitionApplyModel.ApplyDate = item.TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
						exhibitionApplyModel.OrgTradingExpiredDate = item.NrEndDlvDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
						exhibitionApplyModel.ExbitionExpiredDate = item.DstlDlvDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd");
						exhibitionApplyModel.FxTnARID = item.FxTnARID;
						exhibitionApplyModel.FrCltFxTnExnRsn = item.FrCltFxTnExnRsn;
						exhibitionApplyModel.FrCltFxTnPDTpCd = item.FrCltFxTnPDTpCd;
						observableCollection.Add(exhibitionApplyModel);
					}
					// The whole collection is built first and then assigned once, so the grid
					// receives one property change rather than one per row.
					this.ExbitionDataSource = observableCollection;
				}
				else
				{
					base.IsNodata = true;
				}
			}
			catch (Exception ex)
			{
				DispatcherHelper.CheckBeginInvokeOnUI(delegate
				{
					// On failure the no-data flag is set on the UI dispatcher along with the error
					// message, so the grid shows empty rather than a partial state.
					base.IsNodata = true;
					ExManager.ProcessException(ex, "查询展期申请失败", new ExceptonMessageWindow());
				});
			}
		}

		/// <summary>
		/// With no selection this does nothing. Otherwise it builds the window's view model from
		/// the selected row and its application ID, and ShowDialog blocks until the window closes.
		/// </summary>
		private void OnDocumentAction()
		{
			ExhibitionApplyModel selectExbition = this.SelectExbition;
			if (selectExbition != null)
			{
				ExhibitionMakingWindow exhibitionMakingWindow = new ExhibitionMakingWindow();
				ExhibitionMakingViewModel dataContext = new ExhibitionMakingViewModel(selectExbition, selectExbition.FrCltFxTnAplyID);
				exhibitionMakingWindow.DataContext = dataContext;
				exhibitionMakingWindow.ShowDialog();
			}
		}

		/// <summary>
		/// Row count sent to the service with each query; it is not exposed for binding.
		/// </summary>
		private int perPageSize = 24;

		/// <summary>
		/// The default date range runs from one year before construction up to construction time.
		/// </summary>
		private DateTime? txnDtStrt = DateTime.Now.AddYears(-1);

		private DateTime? txnDtEnd = DateTime.Now;

		private ObservableCollection<Param> applyStatusDataSource = new ObservableCollection<Param>();

		/// <summary>
		/// Created in the constructor and reused for every query.
		/// </summary>
		private IExhibitionApplyBllService exhibitionApplyBllService;

		private string selectedApplyStatus;

		private ObservableCollection<CCYPAIRVo> ccyPairDataSource;

		private CCYPAIRVo selectedCcyPair;

		private ObservableCollection<Param> tradingDirectionDataSource;

		private string selecteTradingDirection;

		private string businessId;

		private ObservableCollection<ExhibitionApplyModel> exbitionDataSource;

		private ExhibitionApplyModel selectExbition;

		private bool isDocumentBtnEanble;

		private ObservableCollection<Param> productTypeDataSource;

		private string productType;

		private ICommand queryCommand;

		private ICommand documentCommand;
	}
}
