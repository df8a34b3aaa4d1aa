/*
 * Controls the foreign hedge evaluation menu entry. It is exported through MEF under its flow name
 * and uses the same cash-flow check as the input factory. A null or empty list from the signing
 * cache denies access and fills tipMsg with the not-enabled notice.
 */
using System;
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame;
using Allemex.Common;
using Allemex.Core.Logger;

namespace Velritor.Plugin.Foreign.MenuAuthFactory
{
    [Export("ForeignHedgeEvaluate", typeof(IAuthComponentFactory))]
    public class HedgeEvaluateAuthComponentFactory : AbstractAuthComponentFactory
    {
        public HedgeEvaluateAuthComponentFactory()
            : base(FlowType.ForeignHedgeEvaluate)
        {
        }

        public override bool HasMenuAccess(ref string tipMsg)
        {
            bool flag = false;
            try
            {
                var qacd = SignCache.Instance.GetCashFlow();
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
                LogHelper.Error(ex);
            }
            return flag;
        }
    }
}
