/*
 * Holds one bid record and derives the winning-bid price from the paid amount and the won quantity
 * scaled by Unit.
 */
namespace Velritor.Plugin.Bond.Model
{
    public class BidInfo
    {
        private double unit = 10000.0;
        public double Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public string BidPlace { get; set; }
        public double PlsuBidNum { get; set; }
        public double WinBidNum { get; set; }

        public double WinBidPrice
        {
            get
            {
                double res = 0;
                if (WinBidNum > 0 && BsnPlsuPyMAmt > 0)
                {
                    // Example: BsnPlsuPyMAmt 1,000,000, WinBidNum 10 and Unit 10000 give 1,000,000
                    // * 100 / 100,000 = 1000. If either input is zero or negative, the result
                    // stays 0.
                    res = BsnPlsuPyMAmt * 100.0 / (WinBidNum*Unit);
                }
                return res;
            }
        }
        public double BsnPlsuPyMAmt { get; set; }
    }
}
