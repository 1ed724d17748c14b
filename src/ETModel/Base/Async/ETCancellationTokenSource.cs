/*
 * Wraps a CancellationTokenSource in a component, so disposing the component cancels its token and
 * fires registrations such as the one TimerComponent.WaitAsync makes.
 */
using System.Threading;

namespace ETModel
{
	public class ETCancellationTokenSource : ETHotfix.Component
	{
		public CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();

		public CancellationToken Token
		{
			get
			{
				return this.CancellationTokenSource.Token;
			}
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}
			base.Dispose();
			this.CancellationTokenSource.Cancel();
			this.CancellationTokenSource.Dispose();
		}
	}
}
