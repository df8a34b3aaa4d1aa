/*
 * Defines how an exception is shown to the user under a title, with an overload that can close the
 * popup on its own after a delay.
 */
using System;


namespace Allemex.Core.Ex
{
	public interface IExceptionHandler
	{
		void Popup(Exception ex, string exTitle);

		void Popup(Exception ex, string exTitle, bool isAutoClosed, int delayTime);
	}
}
