/*
 * Loads and saves one user's reminder settings for the commodity product id held in cmdtyPdId.
 * InitInfo builds a row per reminder type from the parameter table, each starting with both flags
 * on, then overlays the user's saved MSGEMAILTP codes from the alert service. SaveCommand turns
 * the rows back into codes and sends them. Three reminder type ids are locked: their rows are
 * marked not changeable and always load with both flags on. The constructor fills that locked list
 * before InitInfo can run, since both loading steps read it.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P8.A0541ET94;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel.AlterSetting
{
    /// <summary>
    /// 大宗商品预警设置ViewModel
    /// </summary>
    public class TPCmdtySettingViewModel : BaseSettingViewModel
    {
        #region 私有字段

        /// <summary>
        /// 可编辑项ID列表
        /// </summary>
        private List<string> cmdtyRmndrTPIdList;

        /// <summary>
        /// 不可修改的提醒类型列表
        /// </summary>
        private List<string> isAllowChangedList;

        /// <summary>
        /// 预警设置服务
        /// </summary>
        private IAlertSettingBllService alertSettingBllService;

        /// <summary>
        /// 预警类型数据源
        /// </summary>
        private ObservableCollection<RmndrTpModel> rmndrTpDataSource;

        /// <summary>
        /// 保存命令
        /// </summary>
        private ICommand saveCommand;

        /// <summary>
        /// 商品代码
        /// </summary>
        private string cmdtyPdId = "10013001";

        #endregion 私有字段

        #region 属性

        /// <summary>
        /// 提醒类型
        /// </summary>
        public ObservableCollection<RmndrTpModel> RmndrTpDataSource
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
                // Created on first read and reused afterwards. No CanExecute delegate is given, so
                // saving is always allowed.
                return saveCommand ?? (saveCommand = new RelayCommand(OnSaveAction));
            }
        }

        #endregion 属性

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public TPCmdtySettingViewModel()
        {
            alertSettingBllService = new AlertSettingBllService();
            SubFlowType = "Cmdty";
            // Must run here, before InitInfo, because CreateRmndrTps and the load both call
            // Contains on this list.
            InitRmndrTPIdSource();
        }

        #endregion 构造函数

        #region private方法

        /// <summary>
        /// 初始化不可修改项
        /// </summary>
        private void InitRmndrTPIdSource()
        {
            // The ids listed here are the locked ones: CreateRmndrTps sets IsAllowChanged to false
            // on their rows, and the load forces both of their flags on.
            isAllowChangedList = new List<string>
                      {"4000000003",
                      "4000000004",
                      "4000000005" };
        }

        /// <summary>
        /// 初始化信息
        /// </summary>
        public override void InitInfo()
        {
            try
            {
                // The flag is raised before loading and put back to false if loading throws, so it
                // stays true only after a load that completed.
                IsIntialized = true;
                InitRmndrTpDataSource();
            }
            catch (Exception ex)
            {
                IsIntialized = false;
                ExManager.ProcessException(ex, "加载大宗商品提醒设置失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 初始化提醒设置类型
        /// </summary>
        private void InitRmndrTpDataSource()
        {
            //初始化预预警类型数据源
            var tempRmndrTpDataSource = CreateRmndrTps();
            // A null or empty type list skips the service call, and RmndrTpDataSource is then set
            // to that null or empty value.
            if (tempRmndrTpDataSource != null && tempRmndrTpDataSource.Count > 0)
            {
                //获取预警设置
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                // Saved settings are fetched per user login name and product id.
                var alertSetting = alertSettingBllService.RetriveAlertSetting(empeIdLandNm, cmdtyPdId);

                //预警类型填充
                if (alertSetting != null && alertSetting.Count > 0)
                {
                    // Entered only when the user has saved settings; otherwise every row keeps
                    // both flags on from CreateRmndrTps.
                    foreach (var tempRmndrTp in tempRmndrTpDataSource)
                    {
                        //对应提醒类型预警设置
                        var tpCmdtyAlert = alertSetting.FirstOrDefault(p => p.RmndrTpID == tempRmndrTp.RmndrTpId);
                        // MSGEMAILTP is decoded as follows: blank means neither flag, 001 means
                        // SMS only, 002 means system only. Any other value, such as 003, matches
                        // no branch and leaves both flags on as created. Example: a saved 002
                        // gives ShortMsgFlag false and SystemAlterFlag true.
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
                            // When other types have saved rows, a type without one loads with both
                            // flags off.
                            tempRmndrTp.SystemAlterFlag = false;
                        }
                        // Applied last, so locked types end with both flags on whatever was saved.
                        if (isAllowChangedList.Contains(tempRmndrTp.RmndrTpId))
                        {
                            tempRmndrTp.ShortMsgFlag = true;
                            tempRmndrTp.SystemAlterFlag = true;
                        }
                    }
                }
            }

            RmndrTpDataSource = tempRmndrTpDataSource;
        }

        /// <summary>
        /// 创建提醒类型对象
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<RmndrTpModel> CreateRmndrTps()
        {
            // Stays null when the parameter lookup returns nothing, so callers get null rather
            // than an empty collection.
            ObservableCollection<RmndrTpModel> retn = null;

            // Reminder types come from parameters filtered by this source entity id and the flow
            // type. ParVal becomes the row id and ParmNm the display value.
            var settings = ParamHandler.Instance.GetParamBySrcEntId("321840", FlowType.TpCmdtySettingType);
            if (settings != null && settings.Count > 0)
            {
                retn = new ObservableCollection<RmndrTpModel>();
                foreach (var item in settings)
                {
                    RmndrTpModel model = new RmndrTpModel();
                    model.RmndrTpId = item.ParVal;
                    model.RmndrTpVal = item.ParmNm;
                    // Default for a new row; the load keeps it unless a saved setting overrides
                    // it.
                    model.ShortMsgFlag = true;
                    model.SystemAlterFlag = true;

                    //不可修改
                    if (isAllowChangedList.Contains(model.RmndrTpId))
                    {
                        model.IsAllowChanged = false;
                    }

                    retn.Add(model);
                }
            }
            return retn;
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void OnSaveAction()
        {
            try
            {
                // Built from the current rows; with no rows the request list is null.
                var req = CreateRequesRmndrTpGrpVo();
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                alertSettingBllService.SaveAlertSetting(empeIdLandNm, cmdtyPdId, req);
                // Shown only when the service call returns without throwing; failures go to the
                // exception manager with their own message.
                ConfirmMessageBox.Show("大宗商品提醒设置保存成功");
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "大宗商品提醒设置保存失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 创建请求对象
        /// </summary>
        /// <returns></returns>
        private List<RmndrTpGrpVo> CreateRequesRmndrTpGrpVo()
        {
            List<RmndrTpGrpVo> retList = null;
            if (RmndrTpDataSource != null && RmndrTpDataSource.Count > 0)
            {
                retList = new List<RmndrTpGrpVo>();
                foreach (var item in RmndrTpDataSource)
                {
                    // Each row becomes one VO carrying its id and a code for the flag pair,
                    // mirroring the load: SMS only gives 001, system only 002, both 003. With both
                    // flags off, no branch matches and MSGEMAILTP keeps whatever RmndrTpGrpVo
                    // starts with.
                    RmndrTpGrpVo vo = new RmndrTpGrpVo();
                    vo.RmndrTpID = item.RmndrTpId;

                    //短信邮件提醒标识 000 001 002 003 空
                    if (item.ShortMsgFlag == true && item.SystemAlterFlag == false)
                    {
                        vo.MSGEMAILTP = "001";
                    }
                    else if (item.ShortMsgFlag == false && item.SystemAlterFlag == true)
                    {
                        vo.MSGEMAILTP = "002";
                    }
                    else if (item.ShortMsgFlag == true && item.SystemAlterFlag == true)
                    {
                        vo.MSGEMAILTP = "003";
                    }
                    // Every row is sent, including locked rows and rows with both flags off.
                    retList.Add(vo);
                }
            }
            return retList;
        }

        #endregion private方法
    }
}
