namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// <para>체널전자서명그룹</para>
    /// </summary>
    public class PdSignGrp 
    {
        #region property
        /// <summary>
        /// <para>채널전자서명 PD</para>
        /// </summary>
        public string PdId { get; set; }
        #endregion
    }
}
