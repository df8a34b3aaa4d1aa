/*
 * Provides the menu access check for the foreign price calculation flow. It is registered with MEF
 * under that flow name. The entry opens only when the signing cache reports at least one cash-flow
 * record; a null or empty list returns false and sets a not-enabled tip.
 */
using System;
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame;
using Allemex.Common;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P8.A0551Z021;

namespace Velritor.Plugin.Foreign.MenuAuthFactory
{
    [Export("ForeignPrcCalculate", typeof(IAuthComponentFactory))]
    public class PrcCalculateAuthComponentFactory : AbstractAuthComponentFactory
    {
        public PrcCalculateAuthComponentFactory()
            : base(FlowType.ForeignPrcCalculate)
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
