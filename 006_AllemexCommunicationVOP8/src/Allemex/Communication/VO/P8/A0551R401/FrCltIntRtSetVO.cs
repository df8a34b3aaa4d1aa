/*
 * Holds thirteen string values together as one plain value object, with no logic linking them.
 * Each public property reads and writes its own private backing field directly. Values are never
 * converted, trimmed or checked, and a property read before it is set returns null. The properties
 * are independent: setting one never changes another, and they can be called in any order.
 */
namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// The class declares no constructor, so a new instance starts with every field null and is
    /// filled through the setters.
    /// </summary>
    public class FrCltIntRtSetVO
    {
        /// <summary>
        /// Each backing field carries a double-underscore prefix and matches its property name;
        /// renaming a property means keeping this pairing by hand.
        /// </summary>
        private string __PySdDrwSdInd;

        private string __StubLoCd;

        private string __IntIntArMtdCd;

        private string __CmpdIntClMtdCd;

        private string __IntDPNBt;

        private string __CmpdIntFrqCd;

        private string __IntArRlCd;

        private string __PyDayDlayDys;

        private string __ObsvDlayDys;

        private string __FnMktDlayMchsmCd;

        private string __IntRtLockDys;

        private string __IdxSpclPcsgRefDys;

        private string __NewBsIRtRsetDrcCd;


        public string PySdDrwSdInd
        {
            get
            {
                return this.__PySdDrwSdInd;
            }
            set
            {
                this.__PySdDrwSdInd = value;
            }
        }

        public string StubLoCd
        {
            get
            {
                return this.__StubLoCd;
            }
            set
            {
                this.__StubLoCd = value;
            }
        }

        public string IntIntArMtdCd
        {
            get
            {
                return this.__IntIntArMtdCd;
            }
            set
            {
                this.__IntIntArMtdCd = value;
            }
        }

        public string CmpdIntClMtdCd
        {
            get
            {
                return this.__CmpdIntClMtdCd;
            }
            set
            {
                this.__CmpdIntClMtdCd = value;
            }
        }

        public string IntDPNBt
        {
            get
            {
                return this.__IntDPNBt;
            }
            set
            {
                this.__IntDPNBt = value;
            }
        }

        public string CmpdIntFrqCd
        {
            get
            {
                return this.__CmpdIntFrqCd;
            }
            set
            {
                this.__CmpdIntFrqCd = value;
            }
        }

        public string IntArRlCd
        {
            get
            {
                return this.__IntArRlCd;
            }
            set
            {
                this.__IntArRlCd = value;
            }
        }

        /// <summary>
        /// Typed as string rather than a number, so empty or non-digit text is stored exactly as
        /// given; any arithmetic on this or the other values here must parse first and handle
        /// failure.
        /// </summary>
        public string PyDayDlayDys
        {
            get
            {
                return this.__PyDayDlayDys;
            }
            set
            {
                this.__PyDayDlayDys = value;
            }
        }

        public string ObsvDlayDys
        {
            get
            {
                return this.__ObsvDlayDys;
            }
            set
            {
                this.__ObsvDlayDys = value;
            }
        }

        public string FnMktDlayMchsmCd
        {
            get
            {
                return this.__FnMktDlayMchsmCd;
            }
            set
            {
                this.__FnMktDlayMchsmCd = value;
            }
        }

        public string IntRtLockDys
        {
            get
            {
                return this.__IntRtLockDys;
            }
            set
            {
                this.__IntRtLockDys = value;
            }
        }

        public string IdxSpclPcsgRefDys
        {
            get
            {
                return this.__IdxSpclPcsgRefDys;
            }
            set
            {
                this.__IdxSpclPcsgRefDys = value;
            }
        }

        /// <summary>
        /// Like every other setter here, assigning null just returns the property to its unset
        /// state rather than throwing.
        /// </summary>
        public string NewBsIRtRsetDrcCd
        {
            get
            {
                return this.__NewBsIRtRsetDrcCd;
            }
            set
            {
                this.__NewBsIRtRsetDrcCd = value;
            }
        }
    }
}
