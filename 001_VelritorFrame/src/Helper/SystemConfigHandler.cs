/*
 * Process-wide holder for a display scale factor, built once by the static constructor from the
 * stored resolution setting. SetFactor accepts a percentage from 100 to 200, stores it as 1.0 to
 * 2.0, and can persist the result. Subscribers hear of a change only when TriggerFactorChange is
 * called separately.
 */
using System;

using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Resource;

namespace Velritor.Frame.Helper
{

	public class SystemConfigHandler
	{
		private static SystemConfigHandler instance;

		private double factor;

		public event Action<double> FactorChangeEvent;

		public static SystemConfigHandler Instance => instance;

		public double Factor
		{
			get
			{
				// Checks the range again, so the getter yields 1.0 for any field value outside (0,
				// 2].
				if (factor <= 0.0 || factor > 2.0)
				{
					return 1.0;
				}
				return factor;
			}
		}

		private SystemConfigHandler()
		{
			double? storedFactor = LocalResManager.Instance.ResolutionFactor.ToNullableDouble();
			// A null result defaults to 100, which maps to 1.0; saveLocal is false, so loading
			// does not write the value back.
			double factorValue = ((storedFactor.HasValue) ? storedFactor.Value : 100.0);
			SetFactor(factorValue, saveLocal: false);
		}

		static SystemConfigHandler()
		{
			instance = new SystemConfigHandler();
		}

		public void SetFactor(double factorValue, bool saveLocal)
		{
			// For example, 150 becomes 1.5, while 80 or 250 fall back to 1.0.
			if (factorValue >= 100.0 && factorValue <= 200.0)
			{
				factor = factorValue / 100.0;
			}
			else
			{
				factor = 1.0;
			}
			if (saveLocal)
			{
				SaveFactor();
			}
		}

		public void TriggerFactorChange()
		{
			try
			{
				// An exception from a subscriber is logged instead of propagating, and subscribers
				// after the failing one are not invoked.
				this.FactorChangeEvent?.Invoke(Factor);
			}
			catch (Exception exception)
			{
				LogHelper.Error(exception);
			}
		}

		private void SaveFactor()
		{
			LocalResManager.Instance.SaveResolution(Factor);
		}
	}
}
