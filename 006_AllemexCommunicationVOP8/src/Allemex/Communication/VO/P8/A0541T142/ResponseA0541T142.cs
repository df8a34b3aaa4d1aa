/*
 * Response body whose only content is a list of CcyPairTrmCdGRP entries, null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541T142
{
    public class ResponseA0541T142:ResponseMsgBodyEntity
    {
        #region fields
        private List<CcyPairTrmCdGRP> ccyPairTrmCdGrp;


		#endregion

		#region properties

        public List<CcyPairTrmCdGRP> CcyPairTrmCdGrp
		{

            get
			{
                // Returns the stored list itself, so adding or removing items changes this
                // response's contents.
                return this.ccyPairTrmCdGrp;
			}
            set
			{
                if ((value == null)
                    || (!(object.ReferenceEquals(this.ccyPairTrmCdGrp, value))))
				{
                    this.ccyPairTrmCdGrp = value;
				}
			}
		
		}
		#endregion
    }
}
