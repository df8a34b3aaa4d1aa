/*
 * Carries one request body made of five text values and a list of INTRTTXNTPLPO elements, on top
 * of whatever RequestMsgBodyEntity adds. Every accessor only reads or writes its field, so the
 * object can be filled in any order and read back unchanged. No value is checked, trimmed or
 * converted here.
 */
namespace Allemex.Communication.VO.P8.A0541K658
{
   using Allemex.Communication.Msg;
   using System.Collections.Generic;
   using System.Runtime.CompilerServices;
   
   
   public class RequestA0541K658 : RequestMsgBodyEntity
   {
        private string cstID = string.Empty;

        public string CstID
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return cstID;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  cstID = value;
             }
        }

        private string trdrID = string.Empty;

        public string TrdrID
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return trdrID;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  trdrID = value;
             }
        }

        private string entrstIttPartyCLCd = string.Empty;

        public string EntrstIttPartyCLCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return entrstIttPartyCLCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  entrstIttPartyCLCd = value;
             }
        }

        private string tplTp = string.Empty;

        public string TplTp
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return tplTp;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  tplTp = value;
             }
        }

        private string mntMnpltTpCd = string.Empty;

        public string MntMnpltTpCd
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return mntMnpltTpCd;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  mntMnpltTpCd = value;
             }
        }

        /// <summary>
        /// Unlike the string fields, the list starts as null rather than empty, so code that reads
        /// IntRtXntPlPO on a fresh request must check for null before iterating or calling Add.
        /// </summary>
        private List<INTRTTXNTPLPO> intRttXntPlPO = null;

        public List<INTRTTXNTPLPO> IntRttXntPlPO
        {
             [MethodImpl(MethodImplOptions.NoInlining)]
             get{
                  return intRttXntPlPO;
             }
             [MethodImpl(MethodImplOptions.NoInlining)]
             set{
                  // Stores the caller's list reference itself, so later changes made through the
                  // caller's variable show up in this request too.
                  intRttXntPlPO = value;
             }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestA0541K658()
        {
        }
   }
}
