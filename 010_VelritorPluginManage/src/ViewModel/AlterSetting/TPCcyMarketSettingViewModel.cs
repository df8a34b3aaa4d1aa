/*
 * Builds and saves one user's reminder settings for the product group held in ccyMarketPdId.
 * InitInfo creates one FxRateRmndrTpModel per parameter entry returned for
 * FlowType.CurrencyAlertSettingFlow and gives each row the first-level children of that group from
 * ProductCache. It then overlays the user's saved setting, read through the BLL service, and
 * publishes the rows through RmndrTpDataSource, where the bound view edits flags and selections in
 * place. SaveCommand reads the same rows back, turns each into a RmndrTpGrp with a channel code
 * and the selected product ids, and sends one RequestA0541ET96 through the same service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Velritor.Frame.CommonControl;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0541ET96;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using GalaSoft.MvvmLight.Command;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0541ET04;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// Load and save share state only through RmndrTpDataSource. If SaveCommand runs before
    /// InitInfo has filled it, the request carries no RmndrTpGrp list.
    /// </summary>
    public class TPCcyMarketSettingViewModel : BaseSettingViewModel
    {
        /// <summary>
        /// Created in the constructor and used both to read the saved setting and to send the save
        /// request.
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
        /// Created on the first read and reused afterwards, so every binding gets the same command
        /// instance.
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
        /// This parent product id is used in three places: as the key when reading saved settings,
        /// as the root whose first-level children form each row's product list, and as PDID on the
        /// save request.
        /// </summary>
        private string ccyMarketPdId = "10015001";

        public TPCcyMarketSettingViewModel()
        {
            alertSettingBllService = new AlertSettingBllService();
            this.SubFlowType = "Currency";
        }

        public override void InitInfo()
        {
            try
            {
                // The flag is raised before loading and lowered again in the catch if any step of
                // the load throws, so a failed load is not left marked as initialized.
                IsIntialized = true;
                InitRmndrTpDataSource();
            }
            catch (Exception ex)
            {
                IsIntialized = false;
                ExManager.ProcessException(ex,"加载货币市场提醒设置失败",true);
            }
        }

        /// <summary>
        /// Merges saved choices into freshly built rows, with three cases per row. If the user has
        /// no saved settings at all, both flags stay true and every product is selected. If
        /// settings exist but none match this row, both flags become false and no selection is
        /// assigned. If a saved row matches, the flags follow its code and the selection follows
        /// its product ids.
        /// </summary>
        private void InitRmndrTpDataSource()
        {
            var source = CreateRmndrTps();
            if (source != null && source.Count > 0)
            {
                //读取当前用户已经保存的配置
                string empeId = Environments.Instance.CurUser.EmpeIdLandNm;
                // Read once per load, after the rows exist, and skipped entirely when no rows were
                // built.
                var existSetting = alertSettingBllService.RetriveFxRateSetting(empeId, ccyMarketPdId);
                foreach (var item in source)
                {
                    if (existSetting != null && existSetting.Count > 0)
                    {
                        // Rows are matched by reminder type id. If several saved entries share an
                        // id, only the first is used.
                        var rmndrSetting = existSetting.FirstOrDefault(p => p.RmndrTpID == item.RmndrTpId);
                        if (rmndrSetting != null)
                        {
                            //设置提醒方式
                            if (string.IsNullOrWhiteSpace(rmndrSetting.MSGEMAILTP))
                            {
                                // A blank code clears both flags, "001" keeps only ShortMsgFlag,
                                // and "002" keeps only SystemAlterFlag. Any other code, such as
                                // the "003" that save writes when both flags are on, leaves the
                                // true/true defaults set in CreateRmndrTps.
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
                            // Saved ids are looked up in this row's product list, and ids that are
                            // no longer among the cached children are dropped. With a null or
                            // empty saved list, SelectedProducts is left unassigned.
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
                        // The user has nothing saved, so every available product starts selected.
                        // ConvertoSelectedProduct gives null here if the cache returned no
                        // children.
                        item.SelectedProducts = ConvertoSelectedProduct(item.ProductDataSource);
                    }
                }
            }
            RmndrTpDataSource = source;
        }

        /// <summary>
        /// Builds one row per parameter entry: ParVal becomes the id matched against saved settings
        /// and ParmNm the display text. Returns an empty collection, not null, when no parameters
        /// come back.
        /// </summary>
        private ObservableCollection<FxRateRmndrTpModel> CreateRmndrTps()
        {
            ObservableCollection<FxRateRmndrTpModel> rmndrTps = new ObservableCollection<FxRateRmndrTpModel>();
            var paramList = ParamHandler.Instance.GetParamBySrcEntId("321840",FlowType.CurrencyAlertSettingFlow);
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
                    // Each row receives its own collection instance from GetProductInfo, so adding
                    // to or removing from one row's list does not change another row's list.
                    model.ProductDataSource = GetProductInfo();
                    rmndrTps.Add(model);
                }
            }
            return rmndrTps;
        }

        private ObservableCollection<ProductInfo> GetProductInfo()
        {
            return new ObservableCollection<ProductInfo>
                (ProductCache.Instance.GetChildByPdId(ProductHierEnum.First, ccyMarketPdId));
        }


        /// <summary>
        /// 转换已选择的产品列表
        /// </summary>
        private ObservableCollection<object> ConvertoSelectedProduct(ObservableCollection<ProductInfo> source)
        {
            // Copies the products into the object-typed collection that SelectedProducts uses.
            // Returns null rather than an empty collection when the source is null or empty.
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
        /// Any exception while building or sending the request goes to ExManager, and the success
        /// message is then not shown.
        /// </summary>
        private void OnSaveAction()
        {
            try
            {
                var request = CreateAlertSettingRequest();
                //发送保存请求
                alertSettingBllService.SaveFxRateSetting(request);
                ConfirmMessageBox.Show("货币市场提醒设置保存成功");
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "货币市场设置保存失败", new ExceptonMessageWindow());
            }
        }

        private RequestA0541ET96 CreateAlertSettingRequest()
        {
            RequestA0541ET96 request = new RequestA0541ET96();
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            request.PDID = ccyMarketPdId;
            if (RmndrTpDataSource != null && RmndrTpDataSource.Count > 0)
            {
                var tempList = new List<RmndrTpGrp>();
                foreach (var item in RmndrTpDataSource)
                {
                    RmndrTpGrp temp = new RmndrTpGrp();
                    temp.RmndrTpID = item.RmndrTpId;
                    // The flag pair maps to a code: short message only gives "001", system alert
                    // only gives "002", and both give "003". With both off, no branch matches and
                    // MSGEMAILTP is never assigned. Example: ShortMsgFlag=false and
                    // SystemAlterFlag=true give "002", which InitRmndrTpDataSource turns back into
                    // the same pair.
                    if (item.ShortMsgFlag && !item.SystemAlterFlag)
                        temp.MSGEMAILTP = "001";
                    else if (!item.ShortMsgFlag && item.SystemAlterFlag)
                        temp.MSGEMAILTP = "002";
                    else if (item.ShortMsgFlag && item.SystemAlterFlag)
                        temp.MSGEMAILTP = "003";

                    // Null when the row has no selection.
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
            // Every element must be a ProductInfo, because the foreach casts each one and throws
            // InvalidCastException otherwise. Returns null, not an empty list, for a null or empty
            // selection. Otherwise it keeps the selection order.
            List<PdIdGrp> result = null;
            if (productList != null && productList.Count() > 0)
            {
                result = new List<PdIdGrp>();
                foreach (ProductInfo item in productList)
                {
                    PdIdGrp temp = new PdIdGrp
                    {
                        PDID=item.PdId
                    };
                    result.Add(temp);
                }
            }
            return result;
        }
    }
}
