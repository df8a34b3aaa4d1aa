/*
 * Holds one product entry of the A0541ET91 response: four strings, each kept in a private field
 * and exposed through a get/set property with no checks or conversion.
 */
namespace Allemex.Communication.VO.P8.A0541ET91
{
    public class PDInfoGrpVO
    {
        /// <summary>
        ///상품ID
        /// <summary>
        private string _PD_ID;
        /// <summary>
        /// Each value is null until set, and the setter stores whatever string it receives,
        /// including an empty one.
        /// </summary>
        public string PDID
        {
            get { return _PD_ID; }
            set { _PD_ID = value; }
        }

        /// <summary>
        ///상품명
        /// <summary>
        private string _PD_NM;
        public string PDNm
        {
            get { return _PD_NM; }
            set { _PD_NM = value; }
        }

        /// <summary>
        ///거래처식별실연동ID
        /// <summary>
        private string _TRDR_IDNT_RL_EAI_ID;
        public string TrdrIdntRlID
        {
            get { return _TRDR_IDNT_RL_EAI_ID; }
            set { _TRDR_IDNT_RL_EAI_ID = value; }
        }

        /// <summary>
        ///거래처식별실연동명
        /// <summary>
        private string _TRDR_IDNT_RL_EAI_NM;
        public string TrdrIdntRlNm
        {
            get { return _TRDR_IDNT_RL_EAI_NM; }
            set { _TRDR_IDNT_RL_EAI_NM = value; }
        }
    }
}
