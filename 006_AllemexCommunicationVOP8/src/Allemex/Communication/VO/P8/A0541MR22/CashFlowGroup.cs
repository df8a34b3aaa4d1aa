/*
 * Defines three independent data holders whose properties are all strings: FrCltIntRtEpsInsnGRP
 * with five, CashFlowGroup with fourteen and IntRtClcCfgVO with eleven. None of them refers to
 * another or to a request or response type, so grouping and linking instances is left to whoever
 * builds them. Every field starts as string.Empty through its initializer, which runs before the
 * empty constructor body, and every setter stores its value as given, null included. No accessor
 * parses, validates or synchronizes, so dates, amounts and codes stay text exactly as supplied.
 */
namespace Allemex.Communication.VO.P8.A0541MR22
{
   using System.Runtime.CompilerServices;
   
   
   /// <summary>
   /// Its PymDt is a separate field from CashFlowGroup.PymDt, and its CostCcyCd and EpnsAmt are
   /// separate from the same-named properties on ResponseA0541MR22; nothing copies values between
   /// them.
   /// </summary>
   public class FrCltIntRtEpsInsnGRP 
   {
        private string costDrcCd = string.Empty;

        public string CostDrcCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return costDrcCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  costDrcCd = value;
             }
        }

        /// <summary>
        /// Kept as text with no date parsing, so the format is whatever the producer wrote, and an
        /// empty string reads back if it was never assigned.
        /// </summary>
        private string pymDt = string.Empty;

        public string PymDt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return pymDt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  pymDt = value;
             }
        }

        private string costCcyCd = string.Empty;

        public string CostCcyCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return costCcyCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  costCcyCd = value;
             }
        }

        /// <summary>
        /// Stored as a string rather than a decimal, so no rounding happens here; a caller that
        /// sums or compares amounts must parse it first and handle the empty default, which
        /// decimal.Parse rejects with a FormatException.
        /// </summary>
        private string epnsAmt = string.Empty;

        public string EpnsAmt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return epnsAmt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  epnsAmt = value;
             }
        }

        private string costTpCd = string.Empty;

        public string CostTpCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return costTpCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  costTpCd = value;
             }
        }


        /// <summary>
        /// The body is empty because the field initializers already set every field to
        /// string.Empty; a new field needs its own initializer to share that default, otherwise it
        /// starts as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrCltIntRtEpsInsnGRP()
        {
        }
   }

   
   /// <summary>
   /// Each of the fourteen properties has its own field and none depends on another, so they can be
   /// set in any order and a partly filled instance is still accepted by this class.
   /// </summary>
   public class CashFlowGroup 
   {
        private string cfAmtTpCd = string.Empty;

        public string CFAmtTpCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return cfAmtTpCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  cfAmtTpCd = value;
             }
        }

        private string zonGrdTpCd = string.Empty;

        public string ZonGrdTpCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return zonGrdTpCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  zonGrdTpCd = value;
             }
        }

        /// <summary>
        /// PrdNum is text, not an integer, so sorting instances by it compares strings: under
        /// ordinal comparison "10" comes before "9".
        /// </summary>
        private string prdNum = string.Empty;

        public string PrdNum
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return prdNum;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  prdNum = value;
             }
        }

        /// <summary>
        /// IntArStDt and IntArEdDt are independent fields; nothing here compares them, so any pair
        /// of values can be stored.
        /// </summary>
        private string intArStDt = string.Empty;

        public string IntArStDt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intArStDt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intArStDt = value;
             }
        }

        private string intArEdDt = string.Empty;

        public string IntArEdDt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intArEdDt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intArEdDt = value;
             }
        }

        private string pymDt = string.Empty;

        public string PymDt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return pymDt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  pymDt = value;
             }
        }

        /// <summary>
        /// NmlPnAmt and IntArPnpAmt have no derived link in code; changing one leaves the other as
        /// it was.
        /// </summary>
        private string nmlPnAmt = string.Empty;

        public string NmlPnAmt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return nmlPnAmt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  nmlPnAmt = value;
             }
        }

        private string intArPnpAmt = string.Empty;

        public string IntArPnpAmt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intArPnpAmt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intArPnpAmt = value;
             }
        }

        /// <summary>
        /// FtIRFctrFctr, FtIRNm and FtIRInMrg share a prefix but are unrelated fields; setting one
        /// does not clear or update the others.
        /// </summary>
        private string ftIRFctrFctr = string.Empty;

        public string FtIRFctrFctr
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return ftIRFctrFctr;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  ftIRFctrFctr = value;
             }
        }

        /// <summary>
        /// Same name as INTRTTXNTPLPO.FtIRNm in the A0541K658 namespace, but a different class and
        /// field; moving a value between them is a plain string assignment by the caller.
        /// </summary>
        private string ftIRNm = string.Empty;

        public string FtIRNm
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return ftIRNm;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  ftIRNm = value;
             }
        }

        private string ftIRInMrg = string.Empty;

        public string FtIRInMrg
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return ftIRInMrg;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  ftIRInMrg = value;
             }
        }

        private string inRtRstDt = string.Empty;

        public string InRtRstDt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return inRtRstDt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  inRtRstDt = value;
             }
        }

        /// <summary>
        /// CFCcyCd is a separate field from FrCltIntRtEpsInsnGRP.CostCcyCd; the two are never
        /// compared or kept in step here.
        /// </summary>
        private string cfCcyCd = string.Empty;

        public string CFCcyCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return cfCcyCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  cfCcyCd = value;
             }
        }

        /// <summary>
        /// Parsing is left to the caller, and double.Parse uses the current culture by default, so
        /// text like "1.5" may fail where a comma is the decimal separator.
        /// </summary>
        private string fixIR = string.Empty;

        public string FixIR
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return fixIR;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  fixIR = value;
             }
        }


        /// <summary>
        /// A new instance holds fourteen empty strings, so a check such as string.IsNullOrEmpty
        /// treats a field never touched and one set to null alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CashFlowGroup()
        {
        }
   }

   
   /// <summary>
   /// Eleven string properties, each a plain read and write of its own field; no method here
   /// combines or interprets them.
   /// </summary>
   public class IntRtClcCfgVO 
   {
        private string wthrCmpdIntCmnt = string.Empty;

        public string WthrCmpdIntCmnt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return wthrCmpdIntCmnt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  wthrCmpdIntCmnt = value;
             }
        }

        private string intRtClcFrqCd = string.Empty;

        public string IntRtClcFrqCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intRtClcFrqCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intRtClcFrqCd = value;
             }
        }

        private string intRtClMtdCd = string.Empty;

        public string IntRtClMtdCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intRtClMtdCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intRtClMtdCd = value;
             }
        }

        private string intArRlCd = string.Empty;

        public string IntArRlCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intArRlCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intArRlCd = value;
             }
        }

        /// <summary>
        /// Like LastXDyObsvDayNval, RclYDayPrcNval and FltEdPyDlayNval, this is held as text; the
        /// empty default does not parse, so int.Parse on an untouched instance throws
        /// FormatException.
        /// </summary>
        private string intRtClcAcuryNval = string.Empty;

        public string IntRtClcAcuryNval
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intRtClcAcuryNval;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intRtClcAcuryNval = value;
             }
        }

        private string rsetLoCmnt = string.Empty;

        public string RsetLoCmnt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return rsetLoCmnt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  rsetLoCmnt = value;
             }
        }

        private string rclClMtdCmnt = string.Empty;

        public string RclClMtdCmnt
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return rclClMtdCmnt;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  rclClMtdCmnt = value;
             }
        }

        private string lastXDyObsvDayNval = string.Empty;

        public string LastXDyObsvDayNval
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return lastXDyObsvDayNval;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  lastXDyObsvDayNval = value;
             }
        }

        private string rclYDayPrcNval = string.Empty;

        public string RclYDayPrcNval
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return rclYDayPrcNval;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  rclYDayPrcNval = value;
             }
        }

        /// <summary>
        /// No range or sign check happens on set, so negative or non-numeric strings are stored as
        /// given.
        /// </summary>
        private string intRtDys = string.Empty;

        public string IntRtDys
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intRtDys;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intRtDys = value;
             }
        }

        private string fltEdPyDlayNval = string.Empty;

        public string FltEdPyDlayNval
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return fltEdPyDlayNval;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  fltEdPyDlayNval = value;
             }
        }


        /// <summary>
        /// Accessors and constructor carry NoInlining, so the JIT compiles each as a separate call
        /// instead of folding it into the caller; results are the same, only call overhead and
        /// stack traces differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntRtClcCfgVO()
        {
        }
   }
}
