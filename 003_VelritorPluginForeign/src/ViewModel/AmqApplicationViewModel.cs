/*
 * View model for a dialog that shows a RequestA0551E564 for authenticity review and quota
 * application, then submits it through AuthenticityQuotaBllService. The constructor stores the
 * request, the currency value, and the request's document amount as the balance. When the view
 * loads, the request's code fields are turned into display labels. Submitting sends the request,
 * closes this window and opens a QuotaApplicationOkWindow with the returned business ID;
 * cancelling only closes the window.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.View;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551E564;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 真实性审核及额度申请申请页
    /// </summary>
    public class AmqApplicationViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Service created in the constructor and used only by OnSubmit.
        /// </summary>
        private IAuthenticityQuotaBllService authenticityQuotaBllService;

        private RequestA0551E564 request;
        public RequestA0551E564 Request
        {
            set
            {
                Set(() => Request, ref request, value);
            }
            get
            {
                return request;
            }
        }

        /// <summary>
        /// 可用余额
        /// </summary>
        private string balance;
        public string Balance
        {
            set
            {
                Set(() => Balance, ref balance, value);
            }
            get
            {
                // The field keeps the raw amount; every read formats it through
                // QueryBalanceToFormat, so bindings see the formatted text.
                return ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(balance);
            }
        }

        private string ptype;
        public string PType
        {
            set
            {
                Set(() => PType, ref ptype, value);
            }
            get
            {
                return ptype;
            }
        }

        private string btype;
        public string BType
        {
            set
            {
                Set(() => BType, ref btype, value);
            }
            get
            {
                return btype;
            }
        }


        private string ccyVal;
        public string CcyVal
        {
            set
            {
                Set(() => CcyVal, ref ccyVal, value);
            }
            get
            {
                return ccyVal;
            }
        }
        /// <summary>
        /// 状态代码
        /// </summary>
        private string statCode;
        public string StatCode
        {
            set
            {
                Set(() => StatCode, ref statCode, value);
            }
            get
            {
                return statCode;
            }
        }

        private ICommand submitCommand;
        public ICommand SubmitCommand
        {
            get
            {
                // Created lazily on first access, so bindings always get the same command
                // instance.
                return submitCommand ?? (submitCommand = new RelayCommand(OnSubmit));
            }
        }

        private ICommand cancleCommand;
        public ICommand CancleCommand
        {
            get
            {
                return cancleCommand ?? (cancleCommand = new RelayCommand(OnCancle));
            }
        }

        /// <summary>
        /// The request must be non-null, since its document amount is read first to set the
        /// balance.
        /// </summary>
        public AmqApplicationViewModel(RequestA0551E564 request, string ccyVal)
        {
            this.authenticityQuotaBllService = new AuthenticityQuotaBllService();

            Balance = request.FrCltFxTnDocAmt;
            Request = request;
            CcyVal = ccyVal;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // The labels are filled here rather than in the constructor, so they are built once
            // the view has loaded.
            LoaderProperty();


        }

        private void LoaderProperty()
        {
            // Only the exact code "01" gives 经常项目; any other value, including null, gives 资本项目.
            if ("01".Equals(Request.FrCltFxTnFndsCharCd))
            {
                PType = "经常项目";
            }
            else
            {
                PType = "资本项目";
            }
            // Likewise, only "01" gives 结汇, and every other value gives 售汇.
            if ("01".Equals(Request.FnMktBsnTpCd))
            {
                BType = "结汇";
            }
            else
            {
                BType = "售汇";
            }

            // Joins the two code parts into one string; a null part adds nothing, so "12" plus
            // null gives "12".
            StatCode = Request.StatCdNmSbjCharCd + Request.StatCdNmSBdyCharCd;
        }

        private void OnSubmit()
        {
            try
            {
                // Sends the whole request; the response's FxTnRsrvtnBsnID is passed to the success
                // dialog.
                var rspvo = authenticityQuotaBllService.AuthenticityApply(Request);

                QuotaApplicationOkWindow wnd = new QuotaApplicationOkWindow();
                QuotaApplicationOkViewModel vm = new QuotaApplicationOkViewModel(rspvo.FxTnRsrvtnBsnID);
                wnd.DataContext = vm;

                // This window closes before the success dialog opens modally, and ShowDialog
                // blocks until that dialog is closed.
                this.Window.Close();

                wnd.ShowDialog();
            }
            catch (Exception ex)
            {
                // A failure in the service call or window setup goes to ExManager with the message
                // 真实性额度申请提交失败 and an exception window; if it happens before Close, this window
                // stays open.
                ExManager.ProcessException(ex, "真实性额度申请提交失败", new ExceptonMessageWindow());
            }
        }

        private void OnCancle()
        {
            this.Window.Close();
        }
    }
}
