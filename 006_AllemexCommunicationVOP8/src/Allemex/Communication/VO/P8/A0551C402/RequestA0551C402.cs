/*
 * Carries the body of one request message as thirty-seven string values, each behind a public
 * property whose getter returns the field and whose setter stores the value as given. The type
 * derives from RequestMsgBodyEntity, so it can be passed wherever that base type is taken. A
 * caller builds it with the empty constructor and fills the properties one by one; there is no
 * required order, and no property reads or changes another. Nothing here validates, trims, parses
 * or converts input, so null, empty or malformed text passes straight through.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Allemex.Communication.VO.P8.A0551C402
{
    /// <summary>
    /// [거래소 전송] 주요 농산물 구매내역 공시 
    /// </summary>
    public class RequestA0551C402 : RequestMsgBodyEntity
    {
        /// <summary>
        /// CstNm, CstID, TxnVrtyECD, CmdtyARVrtyID, CmdtyLrgClssCd, PerHndNum and HdgMtdCd also
        /// exist on RequestA0551C401 under the same names, but the two classes are separate types
        /// and nothing here converts one into the other, so shared values have to be copied
        /// property by property.
        /// </summary>
        private string cstNm;
        private string cstID;
        private string aspdTpCd;
        private string bulkCmdtyBsnSPrcMtdCd;
        private string cmdtyLrgClssCd;
        /// <summary>
        /// The code and its name live in separate fields; setting TxnVrtyECD does not fill
        /// TxnVrtyNm, so a caller that changes one must keep the other in step itself.
        /// </summary>
        private string txnVrtyECD;
        private string txnVrtyNm;
        /// <summary>
        /// The same holds for CmdtyARVrtyID with VrtyNm and for CmdtyARID with ArNm: each pair is
        /// two independent strings with no link between them.
        /// </summary>
        private string cmdtyARVrtyID;
        private string vrtyNm;
        private string cmdtyARID;
        private string arNm;
        /// <summary>
        /// The three currency codes are independent; setting CcyCd leaves ActSetAmtCcyCd and
        /// SetCcyCd untouched, so each stays null until it is set on its own.
        /// </summary>
        private string ccyCd;
        private string actSetAmtCcyCd;
        private string setCcyCd;
        private string wghtUnCd;
        /// <summary>
        /// Counts and prices such as BulkCmdtyEtrsTxNum, PerHndNum, BulkCmdtyCstPdOrdPrc and
        /// BulkCmdtyCstRefMDlPrc are text, so a value like "1,000.50" is stored exactly as written
        /// and no numeric range or format is enforced.
        /// </summary>
        private string bulkCmdtyEtrsTxNum;
        private string perHndNum;
        /// <summary>
        /// Date fields such as PrcDt, InsnExDat and EntrstDt are plain strings too; no date format
        /// is checked or parsed, so differently formatted values are all accepted side by side.
        /// </summary>
        private string prcDt;
        private string fnMkTnDrcCd;
        private string txnPpsCd;
        private string pdOrdTpCd;
        private string insnExDat;
        private string bulkCmdtyCstPdOrdPrc;
        private string formPrcCndTpCd;
        private string cmprTpCd;
        /// <summary>
        /// TrdrID and TrdrNm are also independent; nothing checks that the name belongs to the ID.
        /// </summary>
        private string trdrID;
        private string trdrNm;
        private string wthrStd3MARInd;
        private string ftrsExOCd;
        private string sdMtdCd;
        private string fnMkTnModeCd;
        /// <summary>
        /// The trade date and time are kept in two fields with nothing joining them, so setting
        /// EntrstDt alone leaves EntrstTm null.
        /// </summary>
        private string entrstDt;
        private string entrstTm;
        private string prcUnCd;
        private string bulkCmdtyCstRefMDlPrc;
        private string txnNum;
        private string hdgMtdCd;

		
		/// <summary>
        /// 은행이름
        /// </summary>
        public string CstNm
        {
            // Every setter stores the reference it receives, null included, and overwrites any
            // earlier value; setting a property twice keeps only the last value.
            get  {  return this.cstNm; }
            set { this.cstNm = value; }
        }
		
		/// <summary>
        /// 은행Id
        /// </summary>
        public string CstID
        {
            get  {  return this.cstID; }
            set { this.cstID = value; }
        }
		
		/// <summary>
        /// 조약및정부간협정코드
        /// </summary>
        public string ASPDTpCd
        {
            // The public name ASPDTpCd differs in letter case from its field aspdTpCd; both refer
            // to the same stored value.
            get  {  return this.aspdTpCd; }
            set { this.aspdTpCd = value; }
        }
		
		/// <summary>
        /// 대량상품특례처리방식코드
        /// </summary>
        public string BulkCmdtyBsnSPrcMtdCd
        {
            get  {  return this.bulkCmdtyBsnSPrcMtdCd; }
            set { this.bulkCmdtyBsnSPrcMtdCd = value; }
        }
		
		/// <summary>
        /// 상품대분류코드
        /// </summary>
        public string CmdtyLrgClssCd
        {
            get  {  return this.cmdtyLrgClssCd; }
            set { this.cmdtyLrgClssCd = value; }
        }
		
		/// <summary>
        /// 거래분류코드
        /// </summary>
        public string TxnVrtyECD
        {
            get  {  return this.txnVrtyECD; }
            set { this.txnVrtyECD = value; }
        }
		
		/// <summary>
        /// 거래분류코드명
        /// </summary>
        public string TxnVrtyNm
        {
            get  {  return this.txnVrtyNm; }
            set { this.txnVrtyNm = value; }
        }
		
		/// <summary>
        /// 상품AR분류ID
        /// </summary>
        public string CmdtyARVrtyID
        {
            get  {  return this.cmdtyARVrtyID; }
            set { this.cmdtyARVrtyID = value; }
        }
		
		/// <summary>
        /// 형태명
        /// </summary>
        public string VrtyNm
        {
            get  {  return this.vrtyNm; }
            set { this.vrtyNm = value; }
        }
		
		/// <summary>
        /// 상품AR ID
        /// </summary>
        public string CmdtyARID
        {
            get  {  return this.cmdtyARID; }
            set { this.cmdtyARID = value; }
        }
		
		/// <summary>
        /// AR명
        /// </summary>
        public string ArNm
        {
            get  {  return this.arNm; }
            set { this.arNm = value; }
        }
		
		/// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd
        {
            get  {  return this.ccyCd; }
            set { this.ccyCd = value; }
        }
		
		/// <summary>
        /// 현물금액통화코드
        /// </summary>
        public string ActSetAmtCcyCd
        {
            get  {  return this.actSetAmtCcyCd; }
            set { this.actSetAmtCcyCd = value; }
        }
		
		/// <summary>
        /// 결제통화코드
        /// </summary>
        public string SetCcyCd
        {
            get  {  return this.setCcyCd; }
            set { this.setCcyCd = value; }
        }
		
		/// <summary>
        /// 중량단위코드
        /// </summary>
        public string WghtUnCd
        {
            get  {  return this.wghtUnCd; }
            set { this.wghtUnCd = value; }
        }
		
		/// <summary>
        /// 대량상품체결거래건수
        /// </summary>
        public string BulkCmdtyEtrsTxNum
        {
            get  {  return this.bulkCmdtyEtrsTxNum; }
            set { this.bulkCmdtyEtrsTxNum = value; }
        }
		
		/// <summary>
        /// 총핸들량
        /// </summary>
        public string PerHndNum
        {
            get  {  return this.perHndNum; }
            set { this.perHndNum = value; }
        }
		
		/// <summary>
        /// 처리일자
        /// </summary>
        public string PrcDt
        {
            get  {  return this.prcDt; }
            set { this.prcDt = value; }
        }
		
		/// <summary>
        /// 외국환거래방향코드
        /// </summary>
        public string FnMkTnDrcCd
        {
            get  {  return this.fnMkTnDrcCd; }
            set { this.fnMkTnDrcCd = value; }
        }
		
		/// <summary>
        /// 거래목적코드
        /// </summary>
        public string TxnPpsCd
        {
            get  {  return this.txnPpsCd; }
            set { this.txnPpsCd = value; }
        }
		
		/// <summary>
        /// 상품주문유형코드
        /// </summary>
        public string PdOrdTpCd
        {
            get  {  return this.pdOrdTpCd; }
            set { this.pdOrdTpCd = value; }
        }
		
		/// <summary>
        /// 보험만기일자
        /// </summary>
        public string InsnExDat
        {
            get  {  return this.insnExDat; }
            set { this.insnExDat = value; }
        }
		
		/// <summary>
        /// 대량상품고객상품주문가
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc
        {
            get  {  return this.bulkCmdtyCstPdOrdPrc; }
            set { this.bulkCmdtyCstPdOrdPrc = value; }
        }
		
		/// <summary>
        /// 폼가격조건유형코드
        /// </summary>
        public string FormPrcCndTpCd
        {
            get  {  return this.formPrcCndTpCd; }
            set { this.formPrcCndTpCd = value; }
        }
		
		/// <summary>
        /// 당사회원구분코드
        /// </summary>
        public string CmprTpCd
        {
            get  {  return this.cmprTpCd; }
            set { this.cmprTpCd = value; }
        }
		
		/// <summary>
        /// 거래자ID
        /// </summary>
        public string TrdrID
        {
            get  {  return this.trdrID; }
            set { this.trdrID = value; }
        }
		
		/// <summary>
        /// 거래자명
        /// </summary>
        public string TrdrNm
        {
            get  {  return this.trdrNm; }
            set { this.trdrNm = value; }
        }
		
		/// <summary>
        /// 규정사유코드
        /// </summary>
        public string WthrStd3MARInd
        {
            get  {  return this.wthrStd3MARInd; }
            set { this.wthrStd3MARInd = value; }
        }
		
		/// <summary>
        /// 선물환OTC체결번호
        /// </summary>
        public string FtrsExOCd
        {
            get  {  return this.ftrsExOCd; }
            set { this.ftrsExOCd = value; }
        }
		
		/// <summary>
        /// S/D구분자
        /// </summary>
        public string SDMtdCd
        {
            // Likewise SDMtdCd is backed by sdMtdCd, which differs only in letter case.
            get  {  return this.sdMtdCd; }
            set { this.sdMtdCd = value; }
        }
		
		/// <summary>
        /// 외국환거래자금결제방식코드
        /// </summary>
        public string FnMkTnModeCd
        {
            get  {  return this.fnMkTnModeCd; }
            set { this.fnMkTnModeCd = value; }
        }
		
		/// <summary>
        /// 체결일자
        /// </summary>
        public string EntrstDt
        {
            get  {  return this.entrstDt; }
            set { this.entrstDt = value; }
        }
		
		/// <summary>
        /// 체결시간
        /// </summary>
        public string EntrstTm
        {
            get  {  return this.entrstTm; }
            set { this.entrstTm = value; }
        }
		
		/// <summary>
        /// 가격단위코드
        /// </summary>
        public string PrcUnCd
        {
            get  {  return this.prcUnCd; }
            set { this.prcUnCd = value; }
        }
		
		/// <summary>
        /// 대량상품고객기준가격
        /// </summary>
        public string BulkCmdtyCstRefMDlPrc
        {
            get  {  return this.bulkCmdtyCstRefMDlPrc; }
            set { this.bulkCmdtyCstRefMDlPrc = value; }
        }
		
		/// <summary>
        /// 거래번호
        /// </summary>
        public string TxnNum
        {
            // TxnNum is stored as text like the other identifiers, so leading zeros such as "007"
            // are kept exactly as typed.
            get  {  return this.txnNum; }
            set { this.txnNum = value; }
        }
		
		/// <summary>
        /// 헤징방법코드
        /// </summary>
        public string HdgMtdCd
        {
            get  {  return this.hdgMtdCd; }
            set { this.hdgMtdCd = value; }
        }
		
		

        /// <summary>
        /// Runs no code, so all thirty-seven fields start as null and stay null until their setters
        /// run; reading an unset property returns null rather than an empty string.
        /// </summary>
        public RequestA0551C402()
        {
        }


    }
}
