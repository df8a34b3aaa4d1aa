/*
 * Tests the quote id builder and the display scale factor of the shared configuration singleton,
 * including its change event.
 */
using System;
using Velritor.Frame.Helper;
using Xunit;

namespace Velritor.Tests.Frame
{
    public class QuoteHelperTests
    {
        [Fact]
        public void InstrumentIdMapsTermSideAndGroup()
        {
            // The raw id keeps only the pair after the underscore; SpotDate and ONDate become SP
            // and ON, the side is upper-cased, and FX_ is appended, while TN and the side none add
            // nothing.
            Assert.Equal("USD/CNYSP_BIDFX_", QuoteHelper.SetUniqueIdentification("RMB/MONEY/SPOT_USD/CNY", "SpotDate", "bid"));
            Assert.Equal("USD/CNYON_ASKFX_", QuoteHelper.SetUniqueIdentification("RMB/MONEY/SWAP_USD/CNY", "ONDate", "Ask"));
            Assert.Equal("EUR/CNYFX_", QuoteHelper.SetUniqueIdentification("EUR/CNY", "TN", "none"));
            Assert.Null(QuoteHelper.SetUniqueIdentification(" "));
        }
    }

    public class SystemConfigHandlerTests
    {
        [Fact]
        public void PercentagesOutside100To200FallBackToUnscaled()
        {
            var handler = SystemConfigHandler.Instance;
            handler.SetFactor(150, false);
            Assert.Equal(1.5, handler.Factor);
            handler.SetFactor(250, false);
            // An out-of-range value does not keep the previous 1.5; it resets to 1.0.
            Assert.Equal(1.0, handler.Factor);
            handler.SetFactor(99, false);
            Assert.Equal(1.0, handler.Factor);
        }

        [Fact]
        public void FactorChangeReachesListenersAndSwallowsTheirErrors()
        {
            var handler = SystemConfigHandler.Instance;
            double seen = 0;
            Action<double> listener = f => seen = f;
            Action<double> failing = f => throw new InvalidOperationException();
            handler.FactorChangeEvent += listener;
            handler.SetFactor(120, false);
            handler.TriggerFactorChange();
            handler.FactorChangeEvent += failing;
            // The throwing listener is now attached, and the test passes only if this trigger
            // catches its exception.
            handler.TriggerFactorChange();
            handler.FactorChangeEvent -= listener;
            handler.FactorChangeEvent -= failing;
            handler.SetFactor(100, false);
            // Both listeners are removed before the reset to 100, so seen holds what the triggers
            // passed on while the factor was 120 percent.
            Assert.Equal(1.2, seen);
        }
    }
}
