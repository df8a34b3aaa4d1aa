/*
 * Bindable holder for account funds figures, such as available funds, equity, profit and loss, and
 * risk. Each field is a private string behind a property whose setter goes through MvvmLight's
 * ObservableObject.Set. Set stores the value and raises PropertyChanged only when the new value
 * differs, so bound views refresh per field. No figure is parsed or computed here; whatever text
 * is assigned is shown as it is.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Instances are meant as binding sources, so the values should be assigned on the UI thread or
    /// marshalled to it.
    /// </summary>
    public class FinancialPosition : ObservableObject
    {
        /*委托流水*/
        private string wrntAmt;
        /// <summary>
        /// Every property below follows this shape: a plain getter, and a setter that names itself
        /// through a lambda expression.
        /// </summary>
        public string WrntAmt
        {
            get
            {
                return wrntAmt;
            }
            set
            {
                // The lambda supplies the property name for PropertyChanged, so renaming the
                // property keeps notifications correct without a string literal.
                Set(() => WrntAmt, ref wrntAmt, value);
            }
        }
        /*可用额度*/
        private string avlLmt;
        public string AvlLmt
        {
            get
            {
                return avlLmt;
            }
            set
            {
                // Assigning the same string again raises no notification, so repeated refreshes
                // with unchanged data cause no rebinding.
                Set(() => AvlLmt, ref avlLmt, value);
            }
        }
        /*权益*/
        private string rghtNum;
        public string RghtNum
        {
            get
            {
                return rghtNum;
            }
            set
            {
                Set(() => RghtNum, ref rghtNum, value);
            }
        }
        /*可用资金*/
        private string avlFnds;
        public string AvlFnds
        {
            get
            {
                return avlFnds;
            }
            set
            {
                Set(() => AvlFnds, ref avlFnds, value);
            }
        }
        /*平仓盈亏*/
        private string clsposPftLossAmt;
        public string ClsposPftLossAmt
        {
            get
            {
                return clsposPftLossAmt;
            }
            set
            {
                Set(() => ClsposPftLossAmt, ref clsposPftLossAmt, value);
            }
        }
        /*浮动盈亏*/
        private string clsposPftAndLossAmt;
        public string ClsposPftAndLossAmt
        {
            get
            {
                return clsposPftAndLossAmt;
            }
            set
            {
                // This property shares its wording with ClsposPftLossAmt but has its own field and
                // notification.
                Set(() => ClsposPftAndLossAmt, ref clsposPftAndLossAmt, value);
            }
        }
        /*风险度*/
        private string rskWgtVal;
        public string RskWgtVal
        {
            get
            {
                return rskWgtVal;
            }
            set
            {
                Set(() => RskWgtVal, ref rskWgtVal, value);
            }
        }
        /*冻结委托额度*/
        private string thsSetWrntAmt;
        public string ThsSetWrntAmt
        {
            get
            {
                return thsSetWrntAmt;
            }
            set
            {
                Set(() => ThsSetWrntAmt, ref thsSetWrntAmt, value);
            }
        }
        /*占用额度*/
        private string ocpLmt;
        public string OcpLmt
        {
            get
            {
                return ocpLmt;
            }
            set
            {
                Set(() => OcpLmt, ref ocpLmt, value);
            }
        }
        private string frzRghtAmt;
        /// <summary>
        /// Same notifying pattern as the others, with no further logic.
        /// </summary>
        public string FrzRghtAmt
        {
            get
            {
                return frzRghtAmt;
            }
            set
            {
                Set(() => FrzRghtAmt, ref frzRghtAmt, value);
            }
        }
        /*预估占用额*/
        private string frcstOcpLmt;
        public string FrcstOcpLmt
        {
            get
            {
                return frcstOcpLmt;
            }
            set
            {
                Set(() => FrcstOcpLmt, ref frcstOcpLmt, value);
            }
        }
        private string othRghtAndIntChgAmt;
        public string OthRghtAndIntChgAmt
        {
            get
            {
                return othRghtAndIntChgAmt;
            }
            set
            {
                Set(() => OthRghtAndIntChgAmt, ref othRghtAndIntChgAmt, value);
            }
        }
        private string mrgnBal;
        /// <summary>
        /// Null is stored and notified like any other value; no default is applied.
        /// </summary>
        public string MrgnBal
        {
            get
            {
                return mrgnBal;
            }
            set
            {
                Set(() => MrgnBal, ref mrgnBal, value);
            }
        }
        private string canDwMAmt;
        /// <summary>
        /// Last field of the holder; new figures should follow the same field-plus-Set pattern so
        /// bindings are notified.
        /// </summary>
        public string CanDwMAmt
        {
            get
            {
                return canDwMAmt;
            }
            set
            {
                Set(() => CanDwMAmt, ref canDwMAmt, value);
            }
        }
    }
}
