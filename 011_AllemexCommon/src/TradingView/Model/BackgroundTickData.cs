namespace Allemex.Common.TradingView.Model
{
    /// <summary>
    /// One batch of background tick messages with its processing window.
    /// </summary>
    public class BackgroundTickData
    {
        public string PCSG_STDT_TM { get; set; }  //연산 시작 시간
        public string PCSG_EDDT_TM { get; set; }    //연산 종료 시간
        public string[] Data { get; set; }     //BackgroundTickMsg
    }
}
