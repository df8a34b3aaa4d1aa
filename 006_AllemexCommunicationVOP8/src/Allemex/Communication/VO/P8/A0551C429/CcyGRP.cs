/*
 * Holds one group of account figures that includes a currency code along with amounts, limits,
 * margin values, dates and an exchange rate, every one kept as a public get/set string with no
 * parsing, validation or logic, so any caller that reads or writes these values must do its own
 * conversion and checking.
 */
namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// No property is initialized, so each starts as null and stays null until set; readers must
    /// check for null before parsing, since an unset field is not an empty string. Numeric and date
    /// fields keep whatever text the setter supplied, with no fixed format, and the class places no
    /// rule on how any two fields relate to each other.
    /// </summary>
    public class CcyGRP
    {
        #region Public Properties

        //마진결산통화코드
        public string LCSCd { get; set; }
        //정산상태코드
        public string CurPcsgStCd { get; set; }
        //통화코드
        public string CcyCd { get; set; }
        //합산설정신주배우자금액
        public string ThsSetWrntAmt { get; set; }
        //고액신주배우자금액
        public string HighAmtWrntAmt { get; set; }
        //추가증거금액
        public string NdAdlMrgnAmt { get; set; }
        //처분대기정산차감잔고
        public string PdWtFeeNotSDBal { get; set; }
        //위험가중치치
        public string RskWgtVal { get; set; }
        //차선하한선점유증거금
        public string FlrPosOcpMrgn { get; set; }
        //추가점유금액
        public string NdOcpAmt { get; set; }
        //활성설정금액
        public string ActSetAmt { get; set; }
        //점유한도
        public string OcpLmt { get; set; }
        //잔고보유금액
        public string FrzRghtAmt { get; set; }
        //계정대차금액
        public string ToAccDifAmt { get; set; }
        //가용자금
        public string AvlFnds { get; set; }
        //평가소익금액
        public string FltPLAmt { get; set; }
        //계정점유가용금액
        public string OcpAccAvlAmt { get; set; }
        //가용한도
        public string AvlLmt { get; set; }
        //권리수량
        public string RghtNum { get; set; }
        //신주배우금
        public string WrntAmt { get; set; }
        //주식계좌입금금액
        public string IdAcTfrInAmt { get; set; }
        //고객손익금
        public string CstPftAndLossAmt { get; set; }
        //활성마진금
        public string ActDlAm { get; set; }
        //고객증거금고객
        public string CstAcmMrgnFndsCst { get; set; }
        //거래금액
        public string TxnAmt { get; set; }
        //고객계정증거금이익
        public string CstAcmPaidinMrgnPft { get; set; }
        //마진잔고
        public string MrgnBal { get; set; }
        //결제반대매매손금
        public string ClsposPftLossAmt { get; set; }
        //결제반대매매손익금액
        public string ClsposPftAndLossAmt { get; set; }
        //당일환전거래한도
        public string PrinstlTxnLmt { get; set; }
        //점유금액
        public string OcpAmt { get; set; }
        //당일손익
        public string IntdayPftLoss { get; set; }
        //점유마진금
        public string OcpMrgnAmt { get; set; }
        //당일거래한도
        public string DrtTxnLmt { get; set; }
        //외화증거금총계
        public string CFFnddGldCosAmt { get; set; }
        //고객사용중인 T2666 이기에 변경 불가
        public string FndsCst { get; set; }
        //미처분금액
        public string DlAm { get; set; }
        //특수상품거래한도
        public string SpInstmLmt { get; set; }
        //타권사 권리 담보인정액
        public string OthrRghtImtAmt { get; set; }
        //신주배우자이행가격
        public string RetWrntAmt { get; set; }
        //타권사 권리 가치
        public string OthrRghtShrVal { get; set; }
        //신용위험신주배우자금액
        public string CrRskWrntAmt { get; set; }
        //전포지션계정증거금고객합
        public string TotPntAcmMrgnFndsCst { get; set; }
        //거래일자
        public string TxnDt { get; set; }
        //최초거래일자
        public string InitTxnDt { get; set; }
        //예정거래일자
        public string FrcstTxnDt { get; set; }
        //영업점거래일자
        public string BnkTxnDt { get; set; }
        //현지매매기준환율
        public string RvalSpotExRt { get; set; }
        #endregion

        /// <summary>
        /// The constructor does nothing, so an instance comes back with every field null and gets
        /// filled afterwards by setters or an object initializer; its public no-argument form also
        /// lets code that builds instances generically create this type.
        /// </summary>
        public CcyGRP()
        {
        }
    }
}
