/*
 * Callback signature for a change of selected rate product, passing the selected PDNMPO and its
 * BlockSeq.
 */
using Allemex.Communication.VO.P8.A0541MR47;

namespace Velritor.Plugin.Rate.ViewModel
{
    public delegate void SelectedRateProductChangeHandler(PDNMPO SelectProduct, int BlockSeq);
}
