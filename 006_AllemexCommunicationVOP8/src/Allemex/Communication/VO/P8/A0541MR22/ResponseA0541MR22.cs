/*
 * Response body with five text properties on top of ResponseMsgBodyEntity; each starts empty and
 * is read and written directly with no checks. Nothing here refers to the types in
 * CashFlowGroup.cs, even though CostCcyCd and EpnsAmt share names with FrCltIntRtEpsInsnGRP, so
 * copying between them is up to the caller.
 */
namespace Allemex.Communication.VO.P8.A0541MR22
{
   using Allemex.Communication.Msg;
   using System.Runtime.CompilerServices;
   
   
   public class ResponseA0541MR22 : ResponseMsgBodyEntity
   {
        private string intRtCPrcCntntCd = string.Empty;

        public string IntRtCPrcCntntCd
        {
             // The NoInlining attribute on each accessor keeps the JIT from inlining it, so every
             // get or set is a real method call.
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intRtCPrcCntntCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  intRtCPrcCntntCd = value;
             }
        }

        private string fnMktFixIR = string.Empty;

        public string FnMktFixIR
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return fnMktFixIR;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  fnMktFixIR = value;
             }
        }

        private string acMns = string.Empty;

        public string AcMns
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return acMns;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  acMns = value;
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
        /// Held as text, not a number, so arithmetic on it needs parsing by the caller, and an
        /// empty string can mean it was never set.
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


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseA0541MR22()
        {
        }
   }
}
