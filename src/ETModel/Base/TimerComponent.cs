/*
 * Millisecond timers for awaiting code. WaitAsync files an ETTask under its due time, and the
 * update system calls Update each frame to complete every task whose due time has passed, in
 * due-time order. Time is taken from Unity's unscaled time, so pausing or slowing game time does
 * not stretch the waits.
 */
using System.Collections.Generic;
using System.Threading;
using ETHotfix;

namespace ETModel
{
	[ObjectSystem]
	public class TimerComponentUpdateSystem : UpdateSystem<TimerComponent>
	{
		public override void Update(TimerComponent self)
		{
			self.Update();
		}
	}

	/// <summary>
	/// 计时器, 以游戏时钟的不缩放时间(毫秒)计时
	/// </summary>
	public class TimerComponent : ETHotfix.Component
	{
		private long idGenerator;

		/// <summary>
		/// Maps a due time to the ids due then; the keys are sorted, so Update can stop at the
		/// first key that is still in the future.
		/// </summary>
		private readonly SortedDictionary<long, List<long>> timeId = new SortedDictionary<long, List<long>>();

		private readonly Dictionary<long, ETTask> timers = new Dictionary<long, ETTask>();

		public static long Now()
		{
			return (long)(UnityEngine.Time.unscaledTime * 1000);
		}

		public void Update()
		{
			long now = Now();
			while (this.timeId.Count > 0)
			{
				long first = 0;
				foreach (long k in this.timeId.Keys)
				{
					first = k;
					break;
				}
				if (first > now)
				{
					break;
				}
				List<long> ids = this.timeId[first];
				this.timeId.Remove(first);
				foreach (long id in ids)
				{
					// A missing id was cancelled, and its task is not completed here.
					if (this.timers.TryGetValue(id, out ETTask tcs))
					{
						this.timers.Remove(id);
						tcs.SetResult();
					}
				}
			}
		}

		public ETTask WaitAsync(long time, CancellationToken cancellationToken = default)
		{
			long tillTime = Now() + time;
			ETTask tcs = new ETTask();
			long id = ++this.idGenerator;
			this.timers[id] = tcs;
			if (!this.timeId.TryGetValue(tillTime, out List<long> list))
			{
				this.timeId[tillTime] = list = new List<long>();
			}
			list.Add(id);
			cancellationToken.Register(() => { this.timers.Remove(id); });
			return tcs;
		}
	}
}
