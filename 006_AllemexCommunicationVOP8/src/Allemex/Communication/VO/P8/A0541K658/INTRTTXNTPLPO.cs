/*
 * Holds two text values as one element of the list carried by RequestA0541K658; each property only
 * reads or writes its own field, both start as empty strings, and neither is checked, so null is
 * returned only after a caller assigns null.
 */
namespace Allemex.Communication.VO.P8.A0541K658
{
   using System.Runtime.CompilerServices;
   
   
   public class INTRTTXNTPLPO 
   {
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

        private string stckInd = string.Empty;

        public string StckInd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return stckInd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  stckInd = value;
             }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public INTRTTXNTPLPO()
        {
        }
   }
}
