/*
 * Fetches one stored template by its ID, deserializes its JSON content into an AuthenTempEntity
 * and turns several of its codes into display strings for a read-only detail panel. ViewLoaded
 * runs LoadTempDetail inside SafeLoadOperation. LoadTempDetail fills TempDetail and then calls
 * ConvertCode, which fills PType, BType, CcyVal, ExUserdVal and StatCode from it, so ConvertCode
 * must only run after TempDetail is set. Failures go to ExManager with an error window instead of
 * propagating.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0551EA26;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class TemplateDetailViewModel : BasePanelItemViewModel
    {
        private string txnTplID;   //模版id
        private ITemplateBllService templateBllService;
        /// <summary>
        /// The ID is only stored here; nothing is fetched until ViewLoaded runs.
        /// </summary>
        public TemplateDetailViewModel(string txnTplID)
        {
            this.templateBllService = new TemplateBllService();
            this.txnTplID = txnTplID;
        }

        private AuthenTempEntity tempDetail;
        public AuthenTempEntity TempDetail
        {
            get { return tempDetail; }
            set { Set(() => TempDetail, ref tempDetail, value); }
        }
        private string pType;
        public string PType
        {
            get { return pType; }
            set { Set(() => PType, ref pType, value); }
        }

        private string ccyVal;
        public string CcyVal
        {
            get { return ccyVal; }
            set { Set(() => CcyVal, ref ccyVal, value); }
        }
        private string bType;
        public string BType
        {
            get { return bType; }
            set { Set(() => BType, ref bType, value); }
        }
        private string extUsedVal;       

        public string ExUserdVal
        {
            get { return extUsedVal; }
            set { Set(() => ExUserdVal, ref extUsedVal, value); }
        }
        private string statCode;
        public string StatCode
        {
            get { return statCode; }
            set { Set(() => StatCode, ref statCode, value); }
        }
        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnClose));
            }
        }
      
        #region 页面加载事件
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {
                LoadTempDetail();

            });
        }

        private void LoadTempDetail()
        {
            // MnpltInd "1" with a template ID asks for a single template, the same pairing
            // TradingTemplateViewModel uses for details, whereas that class lists templates with
            // "2" and an empty ID.
            RequestA0551EA26 request = new RequestA0551EA26();
            request.MnpltInd = "1";
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.TplTp = "01";
            request.TxnTplID = txnTplID;
            try
            {
                // First() throws on an empty TXNTPLGUP, and a null or malformed TplCntnt makes the
                // JSON step throw; both end in the catch below and leave the display fields unset.
                TXNTPLVo tplVo = templateBllService.LoadTemplatedDetail(request).TXNTPLGUP.First();
                if (tplVo != null)
                {
                    TempDetail = JsonConvert.DeserializeObject<AuthenTempEntity>(tplVo.TplCntnt);
                }
                // ConvertCode dereferences TempDetail, so if it is still null this call throws
                // inside the try and ends in the error window.
                ConvertCode();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "模板详情获取失败", new ExceptonMessageWindow());
            }
        }

        private void ConvertCode()
        {
            // Any value other than "01", including null, falls to the second label, so PType and
            // BType are always filled once TempDetail is loaded.
            if ("01".Equals(TempDetail.FrCltFxTnFndsCharCd))
            {
                PType = "经常项目";
            }
            else
            {
                PType = "资本项目";
            }
            if ("01".Equals(TempDetail.FnMktBsnTpCd))
            {
                BType = "结汇";
            }
            else
            {
                BType = "售汇";
            }
            CcyVal = TempDetail.FrCltFxTnDocCcyCdVal;

            // Uses the same parameter lookup key that TemplateDetailsViewModel.PurposeDesc uses
            // for its purpose code.
            ExUserdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", TempDetail.SAFEExStUseCd);
            // The two parts are joined with no separator, and a null part adds nothing, e.g. "AB"
            // and null give "AB".
            StatCode =TempDetail.StatCdNmSbjCharCd+TempDetail.StatCdNmSBdyCharCd;
        }
        #endregion


        private void OnClose()
        {
            Window.Close();
        }
    }
}
