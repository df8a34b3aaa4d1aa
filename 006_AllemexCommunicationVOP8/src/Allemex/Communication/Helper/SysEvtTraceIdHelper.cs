/*
 * Builds trace IDs from a user ID or the configured MAC address, the transaction date and time,
 * and a shared sequence number that Interlocked keeps cycling from 1 to 999.
 */
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Resource;
using System.Threading;

namespace Allemex.Communication.Helper
{
    /// <summary>
    /// 客户端请求发起期间错误追踪号帮助类
    /// </summary>
    public class SysEvtTraceIdHelper
    {
        private static int incrNum = 0;

        public static string CreateSysEvtTraceId(string userId, string txtDt, string txtTm)
        {
            // Without a user ID, the MAC loses its colons, txtDt loses its first two characters
            // and txtTm keeps only its first four. txtDt needs at least two characters and txtTm
            // needs four, or Substring throws.
            if (string.IsNullOrEmpty(userId))
            {
                string macAddress = AllemexResManager.Instance.MacAddress;
                if (!string.IsNullOrWhiteSpace(macAddress))
                {
                    return macAddress.Replace(":", "")
                        + txtDt.Substring(2)
                        + txtTm.Substring(0, 4) + GetCurrentNum(Interlocked.Increment(ref incrNum));
                }
                else
                {
                    throw new PlatformException("100512", new System.Exception("系统声明默认采用MAC地址+年月日时分号+顺序号，但是从参数平台文件中读取MAC地址为空"));
                }
            }

            return userId + txtDt + txtTm + GetCurrentNum(Interlocked.Increment(ref incrNum));
        }


        private static string GetCurrentNum(int currentNum)
        {
            // Examples: 7 gives 07, 42 gives 42 and 345 gives 345. At 1000 the counter is reset to
            // 1, and 0 followed by the counter is returned, normally 01.
            if (currentNum <= 0)
            {
                throw new PlatformException("顺序号不能为负或者为0");
            }
            //10以下
            if (currentNum < 10)
            {
                return "0" + currentNum;
            }
            // 100以下
            else if ((currentNum >= 10) && (currentNum < 100))
            {
                return "" + currentNum;
            }
            // 1000以下
            else if ((currentNum >= 100) && (currentNum < 1000))
            {
                return currentNum + "";
            }
            // 大于1000归1
            else
            {
                Interlocked.Exchange(ref incrNum, 1);
                return "0" + incrNum;
            }
        }
    }
}
