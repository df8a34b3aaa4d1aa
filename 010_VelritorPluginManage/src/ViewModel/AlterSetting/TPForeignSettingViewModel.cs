/*
 * Loads and saves the current user's reminder settings for the product group in foreignPdId.
 * Reminder rows come from the parameters for FlowType.ForeignAlertSettingFlow, and each row gets
 * the first-level child products of that group from ProductCache. The user's saved setting,
 * fetched through IAlertSettingBllService, is then merged into the rows before they are exposed as
 * RmndrTpDataSource for the view to edit. On save, each edited row becomes a RmndrTpGrp holding a
 * channel code and the chosen product ids, and all rows go out in one RequestA0541ET96.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET96;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// RmndrTpDataSource is the only link between loading and saving. A save issued before InitInfo
    /// has filled it sends a request without any RmndrTpGrp entries.
    /// </summary>
    public class TPForeignSettingViewModel : BaseSettingViewModel
    {
        /// <summary>
        /// The same instance serves both the read of the saved setting and the save call.
        /// </summary>
        private IAlertSettingBllService alertSettingBllService;

        private ObservableCollection<FxRateRmndrTpModel> rmndrTpDataSource;

        public ObservableCollection<FxRateRmndrTpModel> RmndrTpDataSource
        {
            get
            {
                return rmndrTpDataSource;
            }
            set
            {
                Set(() => RmndrTpDataSource, ref rmndrTpDataSource, value);
            }
        }

        private ICommand saveCommand;
        /// <summary>
        /// Built lazily on the first get and then returned unchanged on every later get.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                    saveCommand = new RelayCommand(OnSaveAction);
                return saveCommand;
            }
        }

        /// <summary>
        /// Serves as the key for reading saved settings, as the parent whose first-level children
        /// make up each row's product list, and as the request PDID on save.
        /// </summary>
        private string foreignPdId = "10011001";

        public TPForeignSettingViewModel()
        {
            alertSettingBllService = new AlertSettingBllService();
            this.SubFlowType = "Foreign";
        }

        public override void InitInfo()
        {
            try
            {
                // Set before loading and cleared in the catch when any step of the load fails. The
                // error is then shown in an ExceptonMessageWindow.
                IsIntialized = true;
                InitRmndrTpDataSource();
            }
            catch (Exception ex)
            {
                IsIntialized = false;
                ExManager.ProcessException(ex, "加载汇率提醒设置失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// For each built row, one of three cases applies. If the user has no saved settings at
        /// all, the row keeps both flags true and starts with all products selected. If settings
        /// exist but none carry this row's id, both flags are cleared and the selection is left
        /// alone. If a saved entry matches, the flags and the selection follow it.
        /// </summary>
        private void InitRmndrTpDataSource()
        {
            var source = CreateRmndrTps();
            if (source != null && source.Count > 0)
            {
                //读取当前用户已经保存的配置
                string empeId = Environments.Instance.CurUser.EmpeIdLandNm;
                // Fetched once, and only when at least one row was built.
                var existSetting = alertSettingBllService.RetriveFxRateSetting(empeId, foreignPdId);
                foreach (var item in source)
                {
                    if (existSetting != null && existSetting.Count > 0)
                    {
                        // Lookup is by reminder type id, and the first saved entry with that id
                        // wins.
                        var rmndrSetting = existSetting.FirstOrDefault(p => p.RmndrTpID == item.RmndrTpId);
                        if (rmndrSetting != null)
                        {
                            //设置提醒方式
                            if (string.IsNullOrWhiteSpace(rmndrSetting.MSGEMAILTP))
                            {
                                // Code handling: blank turns both flags off, "001" keeps
                                // ShortMsgFlag only, and "002" keeps SystemAlterFlag only. An
                                // unlisted code such as "003" matches no branch, so both flags
                                // stay true from CreateRmndrTps.
                                item.ShortMsgFlag = false;
                                item.SystemAlterFlag = false;
                            }
                            else if (rmndrSetting.MSGEMAILTP == "001")
                            {
                                item.ShortMsgFlag = true;
                                item.SystemAlterFlag = false;
                            }
                            else if (rmndrSetting.MSGEMAILTP == "002")
                            {
                                item.ShortMsgFlag = false;
                                item.SystemAlterFlag = true;
                            }
                            //设置币种
                            var selectedList = rmndrSetting.PDIDGrp;
                            // Each saved id is searched for in this row's current product list. An
                            // id missing from the cache is skipped without error. A null or empty
                            // saved list leaves SelectedProducts unassigned.
                            if (selectedList != null && selectedList.Count > 0)
                            {
                                ObservableCollection<object> selectedProducts = new ObservableCollection<object>();
                                foreach (var pdIdItem in selectedList)
                                {
                                    var targetInfo = item.ProductDataSource.FirstOrDefault(p => p.PdId == pdIdItem.PDID);
                                    if (targetInfo != null)
                                    {
                                        selectedProducts.Add(targetInfo);
                                    }
                                }
                                item.SelectedProducts = selectedProducts;
                            }
                        }
                        else
                        {
                            item.ShortMsgFlag = false;
                            item.SystemAlterFlag = false;
                        }
                    }
                    else
                    {
                        // No saved settings exist for this user, so all cached products start
                        // selected, or the selection is null when the cache returned none.
                        item.SelectedProducts = ConvertoSelectedProduct(item.ProductDataSource);
                    }
                }
            }
            RmndrTpDataSource = source;
        }

        /// <summary>
        /// ParVal becomes the row id used for matching and saving, and ParmNm becomes the label.
        /// Every row starts with both flags true. The method yields an empty collection, never
        /// null, when no parameters exist.
        /// </summary>
        private ObservableCollection<FxRateRmndrTpModel> CreateRmndrTps()
        {
            ObservableCollection<FxRateRmndrTpModel> rmndrTps = new ObservableCollection<FxRateRmndrTpModel>();
            var paramList = ParamHandler.Instance.GetParamBySrcEntId("321840", FlowType.ForeignAlertSettingFlow);
            if (paramList != null && paramList.Count > 0)
            {
                foreach (var item in paramList)
                {
                    FxRateRmndrTpModel model = new FxRateRmndrTpModel
                    {
                        RmndrTpId = item.ParVal,
                        RmndrTpVal = item.ParmNm,
                        ShortMsgFlag = true,
                        SystemAlterFlag = true,
                    };
                    // A new collection per row keeps each row's product list independent of the
                    // others.
                    model.ProductDataSource = GetProductInfo();
                    rmndrTps.Add(model);
                }
            }
            return rmndrTps;
        }

        private ObservableCollection<ProductInfo> GetProductInfo()
        {
            return new ObservableCollection<ProductInfo>
                (ProductCache.Instance.GetChildByPdId(ProductHierEnum.First, foreignPdId));
        }


        /// <summary>
        /// 转换已选择的产品列表
        /// </summary>
        private ObservableCollection<object> ConvertoSelectedProduct(ObservableCollection<ProductInfo> source)
        {
            // Returns null instead of an empty collection for a null or empty source. Otherwise it
            // copies every product in order into the object-typed form that SelectedProducts
            // holds.
            ObservableCollection<object> result = null;
            if (source != null && source.Count > 0)
            {
                result = new ObservableCollection<object>();
                foreach (var item in source)
                {
                    result.Add(item);
                }
            }
            return result;
        }


      
        /// <summary>
        /// Errors from building or sending the request are passed to ExManager, and the
        /// confirmation box appears only after SaveFxRateSetting returns.
        /// </summary>
        private void OnSaveAction()
        {
            try
            {
                var request = CreateAlertSettingRequest();
                //发送保存请求
                alertSettingBllService.SaveFxRateSetting(request);
                ConfirmMessageBox.Show("汇率提醒设置保存成功");
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "汇率提醒设置保存失败", new ExceptonMessageWindow());
            }
        }

        private RequestA0541ET96 CreateAlertSettingRequest()
        {
            RequestA0541ET96 request = new RequestA0541ET96();
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            request.PDID = foreignPdId;
            if (RmndrTpDataSource != null && RmndrTpDataSource.Count > 0)
            {
                var tempList = new List<RmndrTpGrp>();
                foreach (var item in RmndrTpDataSource)
                {
                    RmndrTpGrp temp = new RmndrTpGrp();
                    temp.RmndrTpID = item.RmndrTpId;
                    // Mapping: ShortMsgFlag only gives "001", SystemAlterFlag only gives "002",
                    // and both give "003". When both are false, MSGEMAILTP is left unassigned.
                    // Example: a row with both flags true is sent as "003" and loads back as
                    // true/true.
                    if (item.ShortMsgFlag && !item.SystemAlterFlag)
                        temp.MSGEMAILTP = "001";
                    else if (!item.ShortMsgFlag && item.SystemAlterFlag)
                        temp.MSGEMAILTP = "002";
                    else if (item.ShortMsgFlag && item.SystemAlterFlag)
                        temp.MSGEMAILTP = "003";

                    // The group is null when the row has nothing selected.
                    temp.PDIDGrp = CreateProductList(item.SelectedProducts);
                    tempList.Add(temp);
                }
                request.RmndrTpGrp = tempList;
            }
            return request;
        }

        /// <summary>
        /// 创建产品组
        /// </summary>
        private List<PdIdGrp> CreateProductList(IEnumerable<object> productList)
        {
            // The foreach casts every element to ProductInfo, so any other element type throws
            // InvalidCastException. A null or empty input yields null. Otherwise one PdIdGrp is
            // produced per selected product, in selection order.
            List<PdIdGrp> result = null;
            if (productList != null && productList.Count() > 0)
            {
                result = new List<PdIdGrp>();
                foreach (ProductInfo item in productList)
                {
                    PdIdGrp temp = new PdIdGrp
                    {
                        PDID = item.PdId
                    };
                    result.Add(temp);
                }
            }
            return result;
        }
    }
}
