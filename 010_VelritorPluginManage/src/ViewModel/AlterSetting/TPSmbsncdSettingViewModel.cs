/*
 * Loads and saves one user's reminder settings for the Smbsncd product id. InitInfo builds a row
 * per reminder type from the parameter table, attaches the product that the product cache holds
 * under the second-level id, starts both flags on, and overlays saved MSGEMAILTP codes from the
 * service. SaveCommand builds one request carrying the user and the product id, plus, per row, the
 * flag code and a product group holding that row's PdId. Unlike the commodity view model, no types
 * are locked, and the type list is never null after a load.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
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
    /// View model behind the Smbsncd reminder settings. The constructor sets SubFlowType to
    /// "Smbsncd", and rows are loaded only when InitInfo is called.
    /// </summary>
    public class TPSmbsncdSettingViewModel : BaseSettingViewModel
    {
        #region 私有字段

        /// <summary>
        /// 预警设置服务
        /// </summary>
        private IAlertSettingBllService alertSettingBllService;

        /// <summary>
        /// 预警类型数据源
        /// </summary>
        private ObservableCollection<SmbsncdRmndrTpModel> rmndrTpDataSource;

        /// <summary>
        /// 保存命令
        /// </summary>
        private ICommand saveCommand;

        /// <summary>
        /// 商品代码
        /// </summary>
        private string smbsncdPdId = "10014001";

        /// <summary>
        /// 同业存单二级品种
        /// </summary>
        private string smbsncdSecPdId = "20014001";

        #endregion 私有字段

        #region 属性

        /// <summary>
        /// 提醒类型
        /// </summary>
        public ObservableCollection<SmbsncdRmndrTpModel> RmndrTpDataSource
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

        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // Created on first read and reused; with no CanExecute delegate it is always
                // executable.
                return saveCommand ?? (saveCommand = new RelayCommand(OnSaveAction));
            }
        }

        #endregion 属性

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public TPSmbsncdSettingViewModel()
        {
            alertSettingBllService = new AlertSettingBllService();
            // Nothing is loaded here, so RmndrTpDataSource stays null until InitInfo runs.
            SubFlowType = "Smbsncd";
        }

        #endregion 构造函数

        #region public方法

        /// <summary>
        /// 初始化信息
        /// </summary>
        public override void InitInfo()
        {
            try
            {
                // Raised before loading and reset to false if loading throws. Errors are reported
                // through the overload that takes true rather than a message window.
                IsIntialized = true;
                InitRmndrTpDataSource();
            }
            catch (Exception ex)
            {
                IsIntialized = false;
                ExManager.ProcessException(ex, "加载同业存单提醒设置失败", true);
            }
        }

        #endregion public方法

        #region private方法

        /// <summary>
        /// Fills RmndrTpDataSource from the parameter rows and overlays saved flags. Settings are
        /// read through RetriveFxRateSetting with the first-level id smbsncdPdId, while product
        /// info uses the second-level id.
        /// </summary>
        private void InitRmndrTpDataSource()
        {
            //初始化预预警类型数据源
            var tempRmndrTpDataSource = CreateRmndrTps();
            if (tempRmndrTpDataSource != null && tempRmndrTpDataSource.Count > 0)
            {
                //获取预警设置
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                var alertSetting = alertSettingBllService.RetriveFxRateSetting(empeIdLandNm, smbsncdPdId);

                //预警类型填充
                if (alertSetting != null && alertSetting.Count > 0)
                {
                    // Entered only when saved settings exist; otherwise all rows keep both flags
                    // on.
                    foreach (var tempRmndrTp in tempRmndrTpDataSource)
                    {
                        //对应提醒类型预警设置
                        var tpCmdtyAlert = alertSetting.FirstOrDefault(p => p.RmndrTpID == tempRmndrTp.RmndrTpId);
                        // Decoding matches the commodity screen: blank clears both flags, 001
                        // means SMS only, 002 means system only, and other codes such as 003 leave
                        // both on.
                        if (tpCmdtyAlert != null)
                        {
                            //短信邮件提醒标识 000 001 002 003 空
                            if (string.IsNullOrWhiteSpace(tpCmdtyAlert.MSGEMAILTP))
                            {
                                tempRmndrTp.ShortMsgFlag = false;
                                tempRmndrTp.SystemAlterFlag = false;
                            }
                            else if (tpCmdtyAlert.MSGEMAILTP == "001")
                            {
                                tempRmndrTp.ShortMsgFlag = true;
                                tempRmndrTp.SystemAlterFlag = false;
                            }
                            else if (tpCmdtyAlert.MSGEMAILTP == "002")
                            {
                                tempRmndrTp.ShortMsgFlag = false;
                                tempRmndrTp.SystemAlterFlag = true;
                            }
                        }
                        else
                        {
                            //默认不选中
                            tempRmndrTp.ShortMsgFlag = false;
                            // When other types were saved, a type missing from the saved settings
                            // loads with both flags off.
                            tempRmndrTp.SystemAlterFlag = false;
                        }
                    }
                }
            }
            // A collection, possibly empty, because CreateRmndrTps never returns null.
            RmndrTpDataSource = tempRmndrTpDataSource;
        }

        /// <summary>
        /// 创建提醒类型对象
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<SmbsncdRmndrTpModel> CreateRmndrTps()
        {
            // Starts as an empty collection, so a lookup with no parameters yields an empty list
            // rather than null.
            ObservableCollection<SmbsncdRmndrTpModel> retn = new ObservableCollection<SmbsncdRmndrTpModel>();

            var settings = ParamHandler.Instance.GetParamBySrcEntId("321840", FlowType.TpSmbsncdSettingType);
            if (settings != null && settings.Count > 0)
            {
                foreach (var item in settings)
                {
                    SmbsncdRmndrTpModel model = new SmbsncdRmndrTpModel()
                    {
                        RmndrTpId = item.ParVal,
                        RmndrTpVal = item.ParmNm,
                        ShortMsgFlag = true,
                        SystemAlterFlag = true,
                    };
                    // GetProductInfo runs once per type, so each row gets the result of its own
                    // cache lookup and Clone call. The result is null when the cache has no
                    // product.
                    model.ProductInfo = GetProductInfo();
                    retn.Add(model);
                }
            }
            return retn;
        }

        /// <summary>
        /// 获取产品信息
        /// </summary>
        /// <returns></returns>
        private ProductInfo GetProductInfo()
        {
            var productInfo = ProductCache.Instance.GetProductByPdId(smbsncdSecPdId);
            // The null-conditional returns null instead of calling Clone on a missing product.
            return productInfo?.Clone();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void OnSaveAction()
        {
            try
            {
                // The request is always non-null and carries the user and product id even when
                // there are no rows.
                var req = CreateAlertSettingRequest();
                alertSettingBllService.SaveFxRateSetting(req);
                // Reached only if SaveFxRateSetting did not throw.
                ConfirmMessageBox.Show("存单提醒设置保存成功");
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "存单提醒设置保存失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 创建请求对象
        /// </summary>
        /// <returns></returns>
        private RequestA0541ET96 CreateAlertSettingRequest()
        {
            RequestA0541ET96 model = new RequestA0541ET96();
            model.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            model.PDID = smbsncdPdId;
            // RmndrTpGrp is set only when rows exist; otherwise it keeps the request's default.
            if (RmndrTpDataSource != null && RmndrTpDataSource.Count > 0)
            {
                List<RmndrTpGrp> tempRmndrTpList = new List<RmndrTpGrp>();

                foreach (var item in RmndrTpDataSource)
                {
                    // Encoding mirrors the load: 001 means SMS only, 002 system only, 003 both.
                    // With both flags off, no branch matches and MSGEMAILTP stays as RmndrTpGrp
                    // starts.
                    RmndrTpGrp tempRmndrTp = new RmndrTpGrp();
                    tempRmndrTp.RmndrTpID = item.RmndrTpId;

                    //短信邮件提醒标识 000 001 002 003 空
                    if (item.ShortMsgFlag == true && item.SystemAlterFlag == false)
                    {
                        tempRmndrTp.MSGEMAILTP = "001";
                    }
                    else if (item.ShortMsgFlag == false && item.SystemAlterFlag == true)
                    {
                        tempRmndrTp.MSGEMAILTP = "002";
                    }
                    else if (item.ShortMsgFlag == true && item.SystemAlterFlag == true)
                    {
                        tempRmndrTp.MSGEMAILTP = "003";
                    }

                    // PDIDGrp is null when the row has no product or a blank PdId.
                    tempRmndrTp.PDIDGrp = CreateProductList(item.ProductInfo);
                    tempRmndrTpList.Add(tempRmndrTp);
                }
                model.RmndrTpGrp = tempRmndrTpList;
            }
            return model;
        }

        /// <summary>
        /// 构建产品列表数据
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        private List<PdIdGrp> CreateProductList(ProductInfo product)
        {
            List<PdIdGrp> retList = null;
            // Example: a product with PdId P gives the one-entry list [P]. A null product or a
            // whitespace PdId gives null, not an empty list.
            if (product != null && !string.IsNullOrWhiteSpace(product.PdId))
            {
                retList = new List<PdIdGrp>();
                retList.Add(new PdIdGrp() { PDID = product.PdId });
            }

            return retList;
        }

        #endregion private方法
    }
}
