/*
 * Bindable data object with three string properties whose setters go through MvvmLight's Set,
 * which raises PropertyChanged only when the new value differs from the stored one.
 */
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541ET17
{
    public class ProcessLimitVO: ObservableObject
    {
        string _oprRlId;
        string _argNval;
        string _aprsUnitId;

        /// <summary>
        /// The expression argument gives Set the property name for the change event, so the name
        /// follows renames.
        /// </summary>
        public string OprRlId { get => _oprRlId; set => Set(() => OprRlId, ref _oprRlId, value); }
        public string ArgNval { get => _argNval; set => Set(() => ArgNval, ref _argNval, value); }
        public string AprsUnitId { get => _aprsUnitId; set => Set(() => AprsUnitId, ref _aprsUnitId, value); }
    }
}
