/*
 * Orders ContractInfo items by their ArNm text for sorting. Blank or whitespace-only names come
 * first, then names that parse as numbers, in numeric order, then the rest in culture-sensitive
 * string order.
 */
using System.Collections;
using System.Collections.Generic;
using Allemex.Common.Cache.Model;
using Allemex.Core.Logger;

namespace Velritor.Plugin.Cmdty
{
    public class CustomComparer:IComparer<ContractInfo>
    {
        public int Compare(ContractInfo x, ContractInfo y)
        {
            // xx starts at -1, so if anything throws, such as a null x or y, the error is logged
            // and x is reported as the smaller.
            int xx = -1;
            try
            {
                // Two blank names compare equal, and a blank name sorts before any non-blank one.
                if (string.IsNullOrWhiteSpace(x.ArNm) && string.IsNullOrWhiteSpace(y.ArNm))
                {
                    xx = 0;
                }
                else if (string.IsNullOrWhiteSpace(x.ArNm) && !string.IsNullOrWhiteSpace(y.ArNm))
                {
                    xx = -1;
                }
                else if (!string.IsNullOrWhiteSpace(x.ArNm) && string.IsNullOrWhiteSpace(y.ArNm))
                {
                    xx = 1;
                }
                else 
                {
                    double intValueX, intValueY;
                    bool resultX = CommonHelper.IsNumber(x.ArNm, out intValueX);
                    bool resultY = CommonHelper.IsNumber(y.ArNm, out intValueY);
                    // Numeric comparison applies only when both names parse, so "10" sorts after
                    // "9"; in a mixed pair the numeric name sorts first, and otherwise the
                    // culture-sensitive string order is used.
                    if (resultX && resultY)
                    {
                        xx = intValueX.CompareTo(intValueY);
                    }
                    else if (resultX != resultY)
                    {
                        xx = resultX ? -1 : 1;
                    }
                    else
                    {
                        xx = x.ArNm.CompareTo(y.ArNm);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.Error(ex);
            }
            return xx;
        } 
    }
}
