/*
 * A data class of sixteen string settings that defines copying, equality and hashing over the same
 * twelve of them. Clone, Equals and GetHashCode all ignore ZonGrdTpCd, PySdDrwSdInd, StubLoCd and
 * RateTpCd. So a clone compares equal to its source even though those four fields come out null,
 * and two instances that differ only in those four are equal and hash alike. Because Equals and
 * GetHashCode cover the same fields, instances can serve as dictionary keys or set members as long
 * as they are not changed while stored.
 */
namespace Velritor.Plugin.Rate.Model
{
    public class InSNDRVTINTSET
    {
        public string ZonGrdTpCd { get; set; }
        public string PySdDrwSdInd { get; set; }
        public string StubLoCd { get; set; }
        public string CmpdIntFrqCd { get; set; }
        public string IntIntArMtdCd { get; set; }
        public string CmpdIntClMtdCd { get; set; }
        public string IntArRlCd { get; set; }
        public string PyDayDlayDys { get; set; }
        public string ObsvDlayDys { get; set; }
        public string FnMktDlayMchsmCd { get; set; }
        public string IntRtLockDys { get; set; }
        public string IdxSpclPcsgRefDys { get; set; }
        public string NewBsIRtRsetDrcCd { get; set; }
        public string IntDPNBt { get; set; }
        public string RateTpCd { get; set; }
        public string ResetHoliday { get; set; }

        /// <summary>
        /// 克隆
        /// </summary>
        public InSNDRVTINTSET Clone(InSNDRVTINTSET obj)
		{
            // Clone reads only its argument and never this, so any instance can be used to call
            // it; a null argument gives null.
            if (obj == null)
            {
                return null;
            }

            var copyData = new InSNDRVTINTSET()
            {
                CmpdIntFrqCd = obj.CmpdIntFrqCd,  
                IntIntArMtdCd = obj.IntIntArMtdCd,
                CmpdIntClMtdCd = obj.CmpdIntClMtdCd,
                IntArRlCd = obj.IntArRlCd,
                PyDayDlayDys = obj.PyDayDlayDys,
                ObsvDlayDys = obj.ObsvDlayDys,
                FnMktDlayMchsmCd = obj.FnMktDlayMchsmCd,
                IntRtLockDys = obj.IntRtLockDys,
                IdxSpclPcsgRefDys = obj.IdxSpclPcsgRefDys,
                NewBsIRtRsetDrcCd = obj.NewBsIRtRsetDrcCd,
                IntDPNBt = obj.IntDPNBt,
                ResetHoliday = obj.ResetHoliday
            };

            return copyData;
        }
        public override bool Equals(object obj)
        {
            // The as cast returns null both for a null argument and for an object of another type,
            // so both cases give false.
            InSNDRVTINTSET coupling_obj = obj as InSNDRVTINTSET;
            if (coupling_obj == null)
            {
                return false;
            }
            else
            {
               // String == compares by value, and two null fields count as equal. Example: if both
               // sides have IntArRlCd null and the other eleven compared fields match, the
               // instances are equal.
               return (CmpdIntFrqCd== coupling_obj.CmpdIntFrqCd
                    && IntIntArMtdCd == coupling_obj.IntIntArMtdCd
                    && CmpdIntClMtdCd == coupling_obj.CmpdIntClMtdCd
                    && IntArRlCd == coupling_obj.IntArRlCd
                    && PyDayDlayDys == coupling_obj.PyDayDlayDys
                    && ObsvDlayDys == coupling_obj.ObsvDlayDys
                    && FnMktDlayMchsmCd == coupling_obj.FnMktDlayMchsmCd
                    && IntRtLockDys == coupling_obj.IntRtLockDys
                    && NewBsIRtRsetDrcCd == coupling_obj.NewBsIRtRsetDrcCd
                    && IdxSpclPcsgRefDys == coupling_obj.IdxSpclPcsgRefDys
                    && IntDPNBt == coupling_obj.IntDPNBt
                    && ResetHoliday == coupling_obj.ResetHoliday
                    );
            }
        }
        public override int GetHashCode()
        {
            // Starting from -1, the hash of each non-null field is XORed in, and a null field
            // leaves the value unchanged. XOR does not depend on order and cancels equal pairs. If
            // PyDayDlayDys and ObsvDlayDys hold the same string, their hashes cancel, giving the
            // same result as if both were null.
            int base_hash = -1;

            if (CmpdIntFrqCd != null)
            {
                base_hash ^= CmpdIntFrqCd.GetHashCode();
            }
            if (IntIntArMtdCd != null)
            {
                base_hash ^= IntIntArMtdCd.GetHashCode();
            }
            if (CmpdIntClMtdCd != null)
            {
                base_hash ^= CmpdIntClMtdCd.GetHashCode();
            }
            if (IntArRlCd != null)
            {
                base_hash ^= IntArRlCd.GetHashCode();
            }
            if (PyDayDlayDys != null)
            {
                base_hash ^= PyDayDlayDys.GetHashCode();
            }
            if (ObsvDlayDys != null)
            {
                base_hash ^= ObsvDlayDys.GetHashCode();
            }
            if (FnMktDlayMchsmCd != null)
            {
                base_hash ^= FnMktDlayMchsmCd.GetHashCode();
            }
            if (IntRtLockDys != null)
            {
                base_hash ^= IntRtLockDys.GetHashCode();
            }
            if (IdxSpclPcsgRefDys != null)
            {
                base_hash ^= IdxSpclPcsgRefDys.GetHashCode();
            }
            if (NewBsIRtRsetDrcCd != null)
            {
                base_hash ^= NewBsIRtRsetDrcCd.GetHashCode();
            }
            if (IntDPNBt != null)
            {
                base_hash ^= IntDPNBt.GetHashCode();
            }
            if (ResetHoliday != null)
            {
                base_hash ^= ResetHoliday.GetHashCode();
            }

            return base_hash;


        }
    }
}
