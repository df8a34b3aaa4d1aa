/*
 * Holds one shared list of counterparty groups fetched from the A0541R008 service for the current
 * company. Reads go through GetCntprGroupList, which calls LoadDataIfNull. Whenever the list is
 * empty, that enables loading and runs LoadData under dataSync, and LoadData replaces the list
 * with the result of LoadCntprGroupList. isGetOk reports the outcome of the fetches.
 */
using Allemex.Communication.VO.P8.A0541R008;
using Allemex.Core.Logger;
using Allemex.Common.Env;
using Allemex.Communication.Msg;
using Allemex.Common.Service;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;

namespace Allemex.Common.Cache
{
    [Export("CntprGroupCache", typeof(ICacheComponent))]
    public class CntprGroupCache : ICacheComponent
    {
        private static readonly CntprGroupCache instance;
        /// <summary>
        /// Set true by the first LoadDataIfNull and never reset, so LoadData does nothing if called
        /// before that.
        /// </summary>
        private bool isCanLoad = false;
        private object dataSync;
        /// <summary>
        /// Set true only by a non-empty response and false only by an exception. An empty response
        /// leaves it as it was.
        /// </summary>
        private bool isGetOk = false;

        private List<CntprGroup> cntprGroupList;

        static CntprGroupCache()
        {
            instance = new CntprGroupCache();
        }

        CntprGroupCache()
        {
            dataSync = new object();
        }

        public static CntprGroupCache Instance
        {
            get { return instance; }
        }

        public List<CntprGroup> CntprGroupList
        {
            get
            {
                // The getter never returns null: a missing list, including one set to null, is
                // replaced with a new empty list.
                if (cntprGroupList == null)
                {
                    cntprGroupList = new List<CntprGroup>();
                }
                return cntprGroupList;
            }
            set { cntprGroupList = value; }
        }

        public List<CntprGroup> LoadCntprGroupList()
        {
            List<CntprGroup> list = new List<CntprGroup>();
            try
            {
                ResponseMsgBodyComb msgBodyComb = new ResponseMsgBodyComb();
                ResponseA0541R008 response = CommonService.Request<ResponseA0541R008>(new RequestA0541R008()
                {
                    //多租户代码
                    MultiTenancyId = "CNT",
                    //隶属法人代码
                    BlngLglPsnID = Environments.Instance.CurCompany.CompanyId
                }, "A0541R008", 1, 50, ref msgBodyComb);
                // A null or empty response keeps the empty list, so the cache stays empty and the
                // next LoadDataIfNull calls the server again.
                if (null != response && null != response.Cntpr && response.Cntpr.Count > 0)
                {
                    list = response.Cntpr;
                    isGetOk = true;
                }
            }
            catch (System.Exception ex)
            {
                isGetOk = false;
                LogHelper.Error(ex);
            }

            return list;
        }

        public void LoadData()
        {
            lock (dataSync)
            {
                if (!isCanLoad)
                {
                    return;
                }
                // Assigned inside the lock, so readers going through LoadDataIfNull wait until the
                // fetch finishes.
                CntprGroupList = LoadCntprGroupList();
            }
        }

        /// <summary>
        /// 交易对手id取交易对手名称
        /// </summary>
        /// <param name="fnMkTnOpntID"></param>
        /// <returns></returns>
        public string GetFnMkTnOpntNm(string fnMkTnOpntID)
        {
            string temp = string.Empty;
            // Does not load on its own. Before any load, or for an unknown ID, it returns
            // string.Empty.
            if (CntprGroupList.Where(a => a.FnMkTnOpntID == fnMkTnOpntID).Count() > 0)
            {
                temp = CntprGroupList.Where(a => a.FnMkTnOpntID == fnMkTnOpntID).First().FnMkTnOpntNm;
            }
            return temp;
        }

        /// <summary>
        /// 当缓存数据为空时，加载数据
        /// </summary>
        /// <param name="companyId">机构编号，没有用到</param>
        public void LoadDataIfNull(string companyId = null)
        {
            lock (dataSync)
            {
                // instance is set by the static constructor before any call, so in practice an
                // empty list is what triggers the reload.
                if (null == instance || CntprGroupList.Count == 0)
                {
                    isCanLoad = true;
                    LoadData();
                }
            }
        }

        /// <summary>
        /// 获取交易对手集合
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool GetCntprGroupList(ref List<CntprGroup> list)
        {
            LoadDataIfNull();
            list = Instance?.CntprGroupList;
            // Returns the flag from the fetches rather than list's state. list is never null here,
            // even when the flag is false.
            return isGetOk;
        }

        /// <summary>
        /// 获取交易对手集合
        /// </summary>
        /// <returns></returns>
        public List<CntprGroup> GetCntprGroupList()
        {
            LoadDataIfNull();
            return Instance?.CntprGroupList;
        }
    }
}
