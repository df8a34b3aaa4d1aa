/*
 * Response body whose only content is a list of ApvlGRP entries, null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C207
{
   public class ResponseA0551C207:ResponseMsgBodyEntity
    { 
		#region fields

        private List<ApvlGRP> apvlGrp;

		#endregion

		#region properties

        public List<ApvlGRP> ApvlGrp
		{

            get
			{
                // Returns the stored list itself; unlike the entry classes, these accessors carry
                // no NoInlining attribute.
                return this.apvlGrp;
			}
            set
			{
                if ((value == null)
                    || (!(object.ReferenceEquals(this.apvlGrp, value))))
				{
                    this.apvlGrp = value;
				}
			}
		
		}

		#endregion
    }
}
