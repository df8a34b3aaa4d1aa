/*
 * Holds four independent strings for one entry that ResponseA0541T142 returns in its list; each
 * starts as null and is only stored and returned, never checked or converted.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0541T142
{
    public class CcyPairTrmCdGRP
    {
        #region fields

        private string ccyPairEngShtNm;
        private string ofrGrpgID;
        private string exRtTxnTpCd;
        private string dsc1;        
		#endregion
		#region properties
        public string CcyPairEngShtNm
		{
			// NoInlining keeps each accessor in this class a real call, so the JIT never folds it
			// into the caller and it keeps its own stack frame.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return this.ccyPairEngShtNm;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                // Assignment is skipped only when this exact string instance is already held,
                // which changes nothing; null and an equal but separate string are written, so
                // after any set the field equals value.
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
        public string ExRtTxnTpCd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return this.exRtTxnTpCd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                if ((value == null)
                    || (!(object.ReferenceEquals(this.exRtTxnTpCd, value))))
				{
                    this.exRtTxnTpCd = value;
				}
			}
            
		}
        public string Dsc1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return this.dsc1;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                if ((value == null)
                    || (!(object.ReferenceEquals(this.dsc1, value))))
				{
                    this.dsc1 = value;
				}
			}
            
		}
		#endregion
    }
}
