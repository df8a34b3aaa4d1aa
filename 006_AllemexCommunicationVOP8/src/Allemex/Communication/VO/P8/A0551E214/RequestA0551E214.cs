/*
 * Holds four string values as a request body on top of whatever RequestMsgBodyEntity supplies.
 * Each property reads and writes only its own private field, so callers can set them in any order.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using GalaSoft.MvvmLight.Command;

namespace Allemex.Communication.VO.P8.A0551E214
{
    public class RequestA0551E214 : RequestMsgBodyEntity
    {
        /// <summary>
        /// The fields start as null, and an unset property reads back as null, not as an empty
        /// string.
        /// </summary>
        private string _fxTnARID;
        private string _dfltCcyCd;
        /// <summary>
        /// Any text, numeric or not, is stored exactly as assigned, with no parsing or range check.
        /// </summary>
        private string _fxBySlDrwAmt;
        private string _rcrdIdr;

        public string FxTnARID
        {
            // NoInlining stops the JIT from inlining this accessor, so each get or set is a real
            // method call. All eight accessors in the class carry the same attribute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fxTnARID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fxTnARID = value;
            }
        }

        public string DfltCcyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._dfltCcyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._dfltCcyCd = value;
            }
        }

        public string FxBySlDrwAmt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fxBySlDrwAmt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fxBySlDrwAmt = value;
            }
        }

        public string RcrdIdr
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._rcrdIdr;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._rcrdIdr = value;
            }
        }
    }
}
