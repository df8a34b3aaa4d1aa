/*
 * Carries two string inputs for a request body derived from RequestMsgBodyEntity; the two
 * properties are independent, can be set in any order, and read back null until set.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541T142
{
   public class RequestA0541T142:RequestMsgBodyEntity
   {
       #region fields

        private string ccyPairEngShtNm;
        private string ofrGrpgID;
		#endregion

		#region properties
        public string CcyPairEngShtNm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return this.ccyPairEngShtNm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                // For example, setting null clears a prior value, while reassigning the very
                // instance already held leaves the field untouched.
                if ((value == null)
                    || (!(object.ReferenceEquals(this.ccyPairEngShtNm, value))))
				{
                    this.ccyPairEngShtNm = value;
				}
			}
		
		}
        public string OfrGrpgID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return this.ofrGrpgID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                if ((value == null)
                    || (!(object.ReferenceEquals(this.ofrGrpgID, value))))
				{
                    this.ofrGrpgID = value;
				}
			}
		}
        #endregion
   }
}
