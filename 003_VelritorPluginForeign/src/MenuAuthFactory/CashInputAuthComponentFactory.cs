/*
 * Decides whether the foreign hedge input menu entry is available. The MEF export registers this
 * factory under its flow name. HasMenuAccess grants access only when the signing cache returns a
 * non-empty cash-flow list; otherwise it sets the not-enabled tip.
 */
using System;
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame;
using Allemex.Core.Logger;
using Allemex.Common;

namespace Velritor.Plugin.Foreign.MenuAuthFactory
{
    [Export("ForeignHedgeInput", typeof(IAuthComponentFactory))]
    public class CashInputAuthComponentFactory : AbstractAuthComponentFactory
    {
        public CashInputAuthComponentFactory()
            : base(FlowType.ForeignHedgeInput)
        {
        }

        public override bool HasMenuAccess(ref string tipMsg)
        {
            bool flag = false;
            try
            {
                var qacd = SignCache.Instance.GetCashFlow();
                // Null and empty are handled the same way: tipMsg gets the notice and flag stays
                // false.
                if (qacd == null || qacd.Count == 0)
                {
                    tipMsg = "尚未开通此业务!";
                }
                else
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and swallowed, so the method returns false and leaves
                // tipMsg untouched.
                LogHelper.Error(ex);
            }
            return flag;
        }
    }
}
