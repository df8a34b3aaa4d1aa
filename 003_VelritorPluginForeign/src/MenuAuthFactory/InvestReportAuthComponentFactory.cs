/*
 * Exports an access check for the foreign investment report menu. Access depends only on whether
 * the signing cache's cash-flow list has entries. When it is null or empty, the caller receives a
 * not-enabled tip through the ref parameter and a false result.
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
    [Export("ForeignInvestReport", typeof(IAuthComponentFactory))]
    public class InvestReportAuthComponentFactory : AbstractAuthComponentFactory
    {
        public InvestReportAuthComponentFactory()
            : base(FlowType.ForeignInvestReport)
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
