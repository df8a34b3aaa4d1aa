/*
 * Controls the quick lock-price query menu entry. Unlike the foreign factories, which test the
 * cash-flow list, this one checks the branch information held by the signing cache. A null or
 * empty list denies access and writes a not-enabled tip into the ref parameter.
 */
using System;
using System.ComponentModel.Composition;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame;
using Allemex.Core.Logger;
using Allemex.Common;
using Allemex.Communication.VO.P8.A0551EA01;

namespace Velritor.Plugin.Foreign.MenuAuthFactory
{
    [Export("QuickLockPriceQuery", typeof(IAuthComponentFactory))]
    public class QuickLockPriceAuthComponentFactory : AbstractAuthComponentFactory
    {
        public QuickLockPriceAuthComponentFactory()
            : base(FlowType.QuickLockPriceQuery)
        {
        }

        public override bool HasMenuAccess(ref string tipMsg)
        {
            bool flag = false;
            try
            {
                var qacd = SignCache.Instance.GetBranchInfo();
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
