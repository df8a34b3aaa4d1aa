namespace Allemex.Communication.VO.P8.A0541ET89 {
	/// <summary>
	///	프로세스 상품 정보
	/// </summary>
	public class ProcessPdGrp {
		/// <summary>
		/// One product entry in the product list returned to an employee for a customer.
		/// </summary>
		public string PDID { get; set; }
		public string PDNm { get; set; }
	}
}
