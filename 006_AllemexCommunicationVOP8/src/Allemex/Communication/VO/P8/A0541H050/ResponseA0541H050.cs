/*
 * A response body that holds a list of DstrInfo records. Its getter creates an empty list on first
 * read, so callers can iterate over it or Add to it without checking for null.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0541H050
{
	public class  ResponseA0541H050  : ResponseMsgBodyEntity
	{
        private List<DstrInfo> dstrInfo;

        public List<DstrInfo> DstrInfo
        {
            get
            {
                // Assigning null through the setter is also covered: the next read replaces it
                // with a fresh empty list.
                if (dstrInfo == null)
                {
                    dstrInfo = new List<DstrInfo>();
                }
                return dstrInfo;
            }
            set { dstrInfo = value; }
        }

		public ResponseA0541H050() : base()
		{
		}
	}
	
}
