/*
 * One product entry inside an A0541ET96 reminder-type entry, holding a single string property.
 */
namespace Allemex.Communication.VO.P8.A0541ET96
{
    public class PdIdGrp
    {
        /// <summary>
        ///상품ID
        /// <summary>
        private string _PD_ID;
        public string PDID
        {
            get { return _PD_ID; }
            set { _PD_ID = value; }
        }
    }
}
