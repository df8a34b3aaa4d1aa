/*
 * Holds the filter state behind a foreign exchange query screen: two date ranges, currency
 * direction, business type, product type, price mode, transaction status and business channel,
 * each a bindable list plus a selected value. On view load, LoadData fills these lists from the
 * parameter handler and from fixed entries, and fills the currency pairs from the pair cache. When
 * the business type or price mode changes, PropertyChangedEx recomputes the code in FnMkTnTpCd and
 * reloads the currency pairs filtered by that code and mode. The query, detail and download
 * commands call virtual methods that are empty here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using System.Windows;
using Allemex.Communication.VO.P8.A0551EA21;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Common.Cache;
using Newtonsoft.Json;
using System.Data;

namespace Velritor.Plugin.Foreign.ViewModel
{
	public class BaseCompositiveQueryViewModel : BasePanelItemViewModel
	{
		/// <summary>
		/// The backing field is public, so writing isUsed directly skips the change notification
		/// that IsUsed raises. BusinessTypeChange sets it to false for business types "01" and "02"
		/// and to true otherwise.
		/// </summary>
		public bool isUsed;
		public bool IsUsed
		{
			get => isUsed;
			set { Set(() => IsUsed, ref isUsed, value); }
		}

		public string FxTnARID
		{
			get => fxtnarid;
			set { Set(() => FxTnARID, ref fxtnarid, value); }
		}
		private string fxtnarid;

		public DateTime? OrderMakeST
		{
			get => orderMakeST;
			set { Set(() => OrderMakeST, ref orderMakeST, value); }
		}
		private DateTime? orderMakeST;

		public DateTime? OrderMakeET
		{
			get => orderMakeET;
			set { Set(() => OrderMakeET, ref orderMakeET, value); }
		}
		private DateTime? orderMakeET;

		public DateTime? DstlDlvDtST
		{
			get => dstldlvdtst;
			set { Set(() => DstlDlvDtST, ref dstldlvdtst, value); }
		}
		private DateTime? dstldlvdtst;

		public DateTime? DstlDlvDtEd
		{
			get => dstldlvdted;
			set { Set(() => DstlDlvDtEd, ref dstldlvdted, value); }
		}
		private DateTime? dstldlvdted;

		public ObservableCollection<Param> Currenty1Direction
		{ get => currency1Direction; set => Set(() => Currenty1Direction, ref currency1Direction, value); }
		private ObservableCollection<Param> currency1Direction = new ObservableCollection<Param>();

		public string SelectCurrency1Direction
		{
			get => selectCurrency1Direction;
			set { Set(() => SelectCurrency1Direction, ref selectCurrency1Direction, value); }
		}
		private string selectCurrency1Direction;

		public ObservableCollection<Param> BusinessType { get => businessType; set => Set(() => BusinessType, ref businessType, value); }
		private ObservableCollection<Param> businessType;
		/// <summary>
		/// A plain list of the business type parameters; LoadData builds BusinessType as a separate
		/// collection from it.
		/// </summary>
		public List<Param> BusinessTypeList = new List<Param>();

		public string SelectBusinessType
		{
			get => selectBusinessType;
			set { Set(() => SelectBusinessType, ref selectBusinessType, value); }
		}
		private string selectBusinessType;

		/// <summary>
		/// The getter creates an empty collection on first read, so bindings never see null even
		/// before LoadData runs.
		/// </summary>
		public ObservableCollection<CCYPAIRVo> CurrencyPairList
		{
			get
			{
				if (currencyPairlist == null)
				{
					currencyPairlist = new ObservableCollection<CCYPAIRVo>();
				}
				return currencyPairlist;
			}
			set
			{
				Set(() => CurrencyPairList, ref currencyPairlist, value);
			}
		}
		private ObservableCollection<CCYPAIRVo> currencyPairlist;

		public string CurrencyPair
		{
			get { return currencypair; }
			set { Set<string>(() => CurrencyPair, ref currencypair, value); }
		}
		private string currencypair;

		/// <summary>
		/// 产品类型集合
		/// </summary>
		public ObservableCollection<Param> ProductTypeList
		{
			get { return productTypeList; }
			set { Set(() => ProductTypeList, ref productTypeList, value); }
		}
		private ObservableCollection<Param> productTypeList;
		/// <summary>
		/// 选择产品类型
		/// </summary>
		public string SelectProductType
		{
			get => selectProductType;
			set { Set(() => SelectProductType, ref selectProductType, value); }
		}
		public string selectProductType;
		/// <summary>
		/// 产品模式集合
		/// </summary>
		public ObservableCollection<Param> FXPrcDetrModCdList
		{
			get => fxprcdetrmodcdlist;
			set { Set(() => FXPrcDetrModCdList, ref fxprcdetrmodcdlist, value); }
		}
		private ObservableCollection<Param> fxprcdetrmodcdlist;

		/// <summary>
		/// 选择产品模式集合
		/// </summary>
		public string SelectFXPrcDetrModCd
		{
			get { return selectfxprcdetrmodcd; }
			set { Set(() => SelectFXPrcDetrModCd, ref selectfxprcdetrmodcd, value); }
		}
		private string selectfxprcdetrmodcd;

		/// <summary>
		/// 交易状态集合
		/// </summary>
		public ObservableCollection<Param> FrCltFxTnPcsgStCdList
		{
			get { return frcltfxtnpcsgstcdlist; }
			set { Set(() => FrCltFxTnPcsgStCdList, ref frcltfxtnpcsgstcdlist, value); }
		}
		private ObservableCollection<Param> frcltfxtnpcsgstcdlist;

		/// <summary>
		/// 选择交易状态
		/// </summary>
		public string SelectFrCltFxTnPcsgStCd
		{
			get => selectfrcltfxtnpcsgstcd;
			set { Set(() => SelectFrCltFxTnPcsgStCd, ref selectfrcltfxtnpcsgstcd, value); }
		}
		private string selectfrcltfxtnpcsgstcd;

		/// <summary>
		/// 成交流水查询业务渠道
		/// </summary>
		public ObservableCollection<Param> TransDestionDataSource
		{
			get => transDestionDataSource;
			set { Set("TransDestionDataSource", ref transDestionDataSource, value); }
		}
		private ObservableCollection<Param> transDestionDataSource;

		public string SelectTransDestion
		{
			get => selectTransDestion;
			set { Set("SelectTransDestion", ref selectTransDestion, value); }
		}
		private string selectTransDestion;

		/// <summary>
		/// 查询回调
		/// </summary>
		private ICommand queryCommand;
		/// <summary>
		/// 查询回调
		/// </summary>
		public ICommand QueryCommand
		{
			get
			{
				// Each command is created on first read and then reused, so bindings always get
				// the same instance.
				return queryCommand ?? (queryCommand = new RelayCommand(OnQuery));
			}
		}

		/// <summary>
		/// 显示详情
		/// </summary>
		private ICommand detailCommand;
		/// <summary>
		/// 显示详情
		/// </summary>
		public ICommand DetailCommand
		{
			get
			{
				return detailCommand ?? (detailCommand = new RelayCommand(ShowDetail));
			}
		}

		private ICommand downLoadCommand;
		public ICommand DownLoadCommand
		{
			get
			{
				return downLoadCommand ?? (downLoadCommand = new RelayCommand(DownLoad));
			}
		}

		/// <summary>
		/// This is a field rather than a property, so changing it raises no notification.
		/// GetFnMkTnTpCd and BusinessTypeChange rewrite it, and the pair lookups read it. It starts
		/// at "00000998".
		/// </summary>
		public string FnMkTnTpCd = "00000998";

		public override void ViewLoaded()
		{
			base.ViewLoaded();
			LoadData();
		}

		/// <summary>
		/// Reacts by property name. A product change only recomputes the code and does not reload
		/// the pairs, so the new code reaches the pair list only on the next business type or price
		/// mode change.
		/// </summary>
		protected override void PropertyChangedEx(string propertyName)
		{
			base.PropertyChangedEx(propertyName);
			if (propertyName.Equals("SelectProductType"))
			{
				GetFnMkTnTpCd();
			}
			if (propertyName.Equals("SelectBusinessType"))
			{
				GetFnMkTnTpCd();
				BusinessTypeChange();
				// Order matters: the code is recomputed from product and business type, then
				// BusinessTypeChange overwrites it for other values, and for "01" and "02" unless
				// the product is forward or swap, so the pair lookup uses the value it leaves.
				LoadCurrencyPairList(PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, SelectFXPrcDetrModCd, ""));
			}
			else if (propertyName.Equals("SelectFXPrcDetrModCd"))
			{
				LoadCurrencyPairList(PairCache.Instance.GetListCCYPAIR(FnMkTnTpCd, SelectFXPrcDetrModCd, ""));
			}
		}
		/// <summary>
		/// Maps product and business type to a code; for example, product "02" with business "01"
		/// gives "00001001". Any other combination, including a null selection, leaves the previous
		/// value untouched.
		/// </summary>
		private void GetFnMkTnTpCd()
		{
			if (SelectProductType == "01")
			{
				if (SelectBusinessType == "01")
				{
					this.FnMkTnTpCd = "00000999";
				}
				else if (SelectBusinessType == "02")
				{
					this.FnMkTnTpCd = "00000998";
				}
			}
			else if (SelectProductType == "02")
			{
				if (SelectBusinessType == "01")
				{
					this.FnMkTnTpCd = "00001001";
				}
				else if (SelectBusinessType == "02")
				{
					this.FnMkTnTpCd = "00001000";
				}
			}
			else if (SelectProductType == "03")
			{
				if (SelectBusinessType == "01")
				{
					this.FnMkTnTpCd = "00001003";
				}
				else if (SelectBusinessType == "02")
				{
					this.FnMkTnTpCd = "00001002";
				}
			}
		}
		/// <summary>
		/// 业务类型切换
		/// </summary>
		protected virtual void BusinessTypeChange()
		{
			// Trace: product "01" with business "01" gets "00000999" from GetFnMkTnTpCd and then
			// becomes "00000998" here, while product "02" with business "01" keeps "00001001".
			// Both business types also clear the selected currency direction.
			if (!string.IsNullOrEmpty(SelectBusinessType))
			{
				if ("01".Equals(SelectBusinessType))
				{
					// Forward and swap keep the code GetFnMkTnTpCd mapped for them.
					if (SelectProductType != "02" && SelectProductType != "03")
					{
						FnMkTnTpCd = "00000998";
					}
					SelectCurrency1Direction = "";
					this.IsUsed = false;
				}
				else if ("02".Equals(SelectBusinessType))
				{
					if (SelectProductType != "02" && SelectProductType != "03")
					{
						FnMkTnTpCd = "00000998";
					}
					SelectCurrency1Direction = "";
					this.IsUsed = false;
				}
				else
				{
					// Any other non-empty business type forces "00000999" whatever the product is.
					this.FnMkTnTpCd = "00000999";
					this.IsUsed = true;
				}
			}
			else
			{
				// An empty selection clears the code, so the next pair lookup passes an empty
				// code.
				this.IsUsed = true;
				FnMkTnTpCd = string.Empty;
			}
		}
		public void LoadCurrencyPairList(List<CCYPAIRVo> list)
		{
			// A null or empty lookup keeps the current pairs instead of clearing them, so a filter
			// that matches no pairs leaves the previous list shown.
			if (list != null && list.Count > 0)
			{
				// The cache result goes through GetSingleListCCYPAIRVo and is wrapped in a new
				// collection, which replaces the bound instance rather than editing it.
				CurrencyPairList = new ObservableCollection<CCYPAIRVo>(ForeignHelper.ForeignHelper.Instance.GetSingleListCCYPAIRVo(list));
			}
		}
		#region 查询下拉框的枚举加载
		/// <summary>
		/// 加载数据 及ui 界面初始化
		/// </summary>
		private void LoadData()
		{
			// The initial lookup passes empty strings for all three arguments, before any business
			// type or mode is selected.
			LoadCurrencyPairList(PairCache.Instance.GetListCCYPAIR("", "", ""));
			List<Param> lst = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd);
			// Takes only the first two direction entries, so the parameter list must hold at least
			// two or indexing throws. Entries are appended to the existing collection, so each
			// ViewLoaded call adds two more.
			for (int i = 0; i < 2; i++)
			{
				Currenty1Direction.Add(lst[i]);
			}
			BusinessTypeList = ParamHandler.Instance.GetParamBySrcEntId("114551");
			BusinessType = new ObservableCollection<Param>(BusinessTypeList);
			//产品类型
			ProductTypeList = new ObservableCollection<Param>
			{
				new Param{ParmNm="即期",ParVal="01"},
				new Param{ParmNm="远期",ParVal="02"},
				new Param{ParmNm="掉期",ParVal="03"}
			};

			//产品模式
			FXPrcDetrModCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFXPrcDetrModCd));
			//交易状态
			IEnumerable<Param> queryStatus = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFrCltFxTnPcsgStCd).Where(p => (p.ParVal == "091027" || p.ParVal == "091028" || p.ParVal == "091029" || p.ParVal == "091030" || p.ParVal == "091004" || p.ParVal == "091032" || p.ParVal == "091012"));
			// Keeps only the seven ParVal codes named in the filter, in the order the parameter
			// handler returns them.
			FrCltFxTnPcsgStCdList = ParamHelper.ToObservableCollectionWithClone(queryStatus, true);

			// 成交流水查询业务渠道
			Param param091027 = new Param { SeqNo = "0", ParVal = "09", ParmNm = "展期", ParmEngNm = "Exbiton" };
			// The channel list is fixed in code with three entries whose ParVal values are "09",
			// "11" and "19".
			Param param091028 = new Param { SeqNo = "1", ParVal = "11", ParmNm = "提前交割", ParmEngNm = "Advance Delivery" };
			Param param091029 = new Param { SeqNo = "2", ParVal = "19", ParmNm = "新签", ParmEngNm = "NwSgn_Txn" };
			List<Param> queryStatusType =new List<Param>(){param091027,param091028,param091029};
			TransDestionDataSource = new ObservableCollection<Param>(queryStatusType);
		}

		#endregion
		/// <summary>
		/// These are empty hooks behind QueryCommand, DetailCommand and DownLoadCommand, so those
		/// commands do nothing unless a derived class overrides them.
		/// </summary>
		protected virtual void OnQuery()
		{

		}

		protected virtual void ShowDetail()
		{
		}

		protected virtual void DownLoad()
		{

		}
	}

}
