/*
 * Loads and saves the current user's reminder settings for the product group in ratePdId, where
 * each reminder row holds at most one chosen product id. Rows come from the parameters for
 * FlowType.RateAlertSettingFlow and carry the group's first-level children from ProductCache. The
 * user's saved setting from IAlertSettingBllService is merged in, and when nothing is saved the
 * product comes from SignCache through GetSignProdId. SaveCommand converts the same rows into
 * RmndrTpGrp entries with a channel code and a single-product PDIDGrp, and sends them in one
 * RequestA0541ET96.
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
using Allemex.Communication.VO.P8.A0541ET04;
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
    /// Load and save meet only in RmndrTpDataSource, and a save before InitInfo sends a request
    /// whose RmndrTpGrp is never set.
    /// </summary>
    public class TPRateSettingViewModel : BaseSettingViewModel
    {
        /// <summary>
        /// Used for the saved-setting read during load and for the save call.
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
        /// Built once on first access and reused afterwards.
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
        /// Used as the saved-settings key, as the parent of each row's product list, and as PDID in
        /// the request.
        /// </summary>
        private string ratePdId = "10012001";

        public TPRateSettingViewModel()
        {
            alertSettingBllService = new AlertSettingBllService();
            this.SubFlowType = "Rate";
        }

        public override void InitInfo()
        {
            try
            {
                // Raised before the load and lowered in the catch, so a load that throws does not
                // leave the view model marked initialized.
                IsIntialized = true;
                InitRmndrTpDataSource();
            }
            catch (Exception ex)
            {
                IsIntialized = false;
                ExManager.ProcessException(ex, "加载利率提醒设置失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Unlike a multi-product selection, each row ends with one SelectedProductId. That id is
        /// the first saved one when a matching entry has products, or the signed product when
        /// nothing matching is saved with products. A row whose id has no saved entry, while others
        /// do, gets both flags cleared and no product assigned.
        /// </summary>
        private void InitRmndrTpDataSource()
        {
            var source = CreateRmndrTps();
            if (source != null && source.Count > 0)
            {
                //读取当前用户已经保存的配置
                string empeId = Environments.Instance.CurUser.EmpeIdLandNm;
                // Read once per load, and only when rows exist.
                var existSetting = alertSettingBllService.RetriveFxRateSetting(empeId, ratePdId);
                foreach (var item in source)
                {
                    if (existSetting != null && existSetting.Count > 0)
                    {
                        // Rows are matched on reminder type id, taking the first saved entry with
                        // that id.
                        var rmndrSetting = existSetting.FirstOrDefault(p => p.RmndrTpID == item.RmndrTpId);
                        if (rmndrSetting != null)
                        {
                            //设置提醒方式
                            if (string.IsNullOrWhiteSpace(rmndrSetting.MSGEMAILTP))
                            {
                                // A blank code gives false/false, "001" gives short message only,
                                // and "002" gives system alert only. Other codes, including "003",
                                // keep the true/true defaults from CreateRmndrTps.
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
                            //设置产品
                            var selectedList = rmndrSetting.PDIDGrp;
                            if (selectedList != null && selectedList.Count > 0)
                            {
                                // Only the first saved product is used, even if several were
                                // stored. It is not checked against the current product list.
                                item.SelectedProductId = selectedList.FirstOrDefault().PDID;
                            }
                            else
                            {
                                // The matching entry saved no products, so a signed product is
                                // chosen instead, or null if none is found.
                                item.SelectedProductId = GetSignProdId(item.ProductDataSource);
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
                        // The user has no saved settings, so the row starts from the signed
                        // product.
                        item.SelectedProductId = GetSignProdId(item.ProductDataSource);
                    }
                }
            }
            RmndrTpDataSource = source;
        }

        private ObservableCollection<FxRateRmndrTpModel> CreateRmndrTps()
        {
            // One row per parameter entry, with ParVal as id and ParmNm as label, and both flags
            // on. Returns an empty collection when no parameters are found.
            ObservableCollection<FxRateRmndrTpModel> rmndrTps = new ObservableCollection<FxRateRmndrTpModel>();
            var paramList = ParamHandler.Instance.GetParamBySrcEntId("321840", FlowType.RateAlertSettingFlow);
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
                    // Each row gets its own collection instance built from the cache.
                    model.ProductDataSource = GetProductInfo();
                    rmndrTps.Add(model);
                }
            }
            return rmndrTps;
        }

        private ObservableCollection<ProductInfo> GetProductInfo()
        {
            return new ObservableCollection<ProductInfo>
                (ProductCache.Instance.GetChildByPdId(ProductHierEnum.First, ratePdId));
        }

        /// <summary>
        /// 获取已签约的产品Id
        /// </summary>
        private string GetSignProdId(ObservableCollection<ProductInfo> productList)
        {
            // Walks the signed groups in cache order and returns the first PDID that is also in
            // productList. Example: if signList holds ids A then B and productList contains only
            // B, the result is B. Returns null when the sign list is null, empty, or has no
            // overlap.
            string result = null;
            //利率市场 签约的话只取第一个产品
            List<RTGRPInfo> signList = SignCache.Instance.GetRtGrpInfo();
            if (signList != null && signList.Count > 0)
            {
                foreach (var item in signList)
                {
                    var targetProdId = productList.FirstOrDefault(p => p.PdId == item.PDID);
                    if (targetProdId != null)
                    {
                        result = targetProdId.PdId;
                        break;
                    }
                }
            }
            return result;
        }




        /// <summary>
        /// Failures in building or sending go to ExManager, and the success box is shown only after
        /// SaveFxRateSetting returns.
        /// </summary>
        private void OnSaveAction()
        {
            try
            {
                var request = CreateAlertSettingRequest();
                //发送保存请求
                alertSettingBllService.SaveFxRateSetting(request);
                ConfirmMessageBox.Show("利率提醒设置保存成功");
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "利率提醒设置保存失败", new ExceptonMessageWindow());
            }
        }

        private RequestA0541ET96 CreateAlertSettingRequest()
        {
            RequestA0541ET96 request = new RequestA0541ET96();
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            request.PDID = ratePdId;
            if (RmndrTpDataSource != null && RmndrTpDataSource.Count > 0)
            {
                var tempList = new List<RmndrTpGrp>();
                foreach (var item in RmndrTpDataSource)
                {
                    RmndrTpGrp temp = new RmndrTpGrp();
                    temp.RmndrTpID = item.RmndrTpId;
                    // ShortMsgFlag alone gives "001", SystemAlterFlag alone gives "002", and both
                    // give "003". With neither flag on, MSGEMAILTP is never assigned. Example: a
                    // row with only the short message flag is saved as "001" and reloads to the
                    // same pair.
                    if (item.ShortMsgFlag && !item.SystemAlterFlag)
                        temp.MSGEMAILTP = "001";
                    else if (!item.ShortMsgFlag && item.SystemAlterFlag)
                        temp.MSGEMAILTP = "002";
                    else if (item.ShortMsgFlag && item.SystemAlterFlag)
                        temp.MSGEMAILTP = "003";

                    // A null SelectedProductId gives a null PDIDGrp.
                    temp.PDIDGrp = CreateProductList(item.SelectedProductId);
                    tempList.Add(temp);
                }
                request.RmndrTpGrp = tempList;
            }
            return request;
        }

        /// <summary>
        /// 创建产品组
        /// </summary>
        private List<PdIdGrp> CreateProductList(string prodId)
        {
            // An empty string still counts as a product id here, because only null is excluded.
            // The result is null or a one-element list.
            List<PdIdGrp> result = null;
            if (prodId != null)
            {
                result = new List<PdIdGrp>();
                result.Add(new PdIdGrp() { PDID = prodId });
            }
            return result;
        }
    }
}
