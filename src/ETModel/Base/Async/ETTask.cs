/*
 * A single-threaded awaitable that is its own awaiter, plus the builder that lets async methods
 * return it. An async method's body runs synchronously inside Start until it reaches an await that
 * is still pending. Each such await registers the state machine's MoveNext as a continuation.
 * SetResult or SetException then runs the registered continuations on the calling thread, so the
 * code after the await resumes immediately within that same call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace ETModel
{
	/// <summary>
	/// 单线程的await对象, 完成时在当前帧内直接继续
	/// </summary>
	[AsyncMethodBuilder(typeof(ETAsyncTaskMethodBuilder))]
	public class ETTask : ICriticalNotifyCompletion
	{
		private bool completed;
		private Exception exception;
		private Action continuation;

		public bool IsCompleted
		{
			get
			{
				return this.completed;
			}
		}

		public ETTask GetAwaiter()
		{
			return this;
		}

		public void GetResult()
		{
			if (this.exception != null)
			{
				ExceptionDispatchInfo.Capture(this.exception).Throw();
			}
		}

		public void SetResult()
		{
			this.completed = true;
			Action c = this.continuation;
			// Cleared before invoking, so a second SetResult does not run the same continuations
			// again.
			this.continuation = null;
			c?.Invoke();
		}

		public void SetException(Exception e)
		{
			this.exception = e;
			// With no continuation registered, nothing is awaiting yet, so the exception is logged
			// here; GetResult still rethrows it to any later awaiter, whose continuation runs at
			// once because the task is already completed.
			if (this.continuation == null)
			{
				Log.Error(e);
			}
			this.SetResult();
		}

		public void OnCompleted(Action action)
		{
			this.UnsafeOnCompleted(action);
		}

		public void UnsafeOnCompleted(Action action)
		{
			if (this.completed)
			{
				action();
				return;
			}
			this.continuation += action;
		}

		/// <summary>
		/// 不等待结果地启动
		/// </summary>
		public void Coroutine()
		{
		}
	}

	public struct ETAsyncTaskMethodBuilder
	{
		private ETTask task;

		public static ETAsyncTaskMethodBuilder Create()
		{
			return new ETAsyncTaskMethodBuilder { task = new ETTask() };
		}

		public ETTask Task
		{
			get
			{
				return this.task;
			}
		}

		public void SetException(Exception exception)
		{
			this.task.SetException(exception);
		}

		public void SetResult()
		{
			this.task.SetResult();
		}

		public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
				where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine
		{
			awaiter.OnCompleted(stateMachine.MoveNext);
		}

		public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
				where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine
		{
			awaiter.UnsafeOnCompleted(stateMachine.MoveNext);
		}

		public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
		{
			stateMachine.MoveNext();
		}

		public void SetStateMachine(IAsyncStateMachine stateMachine)
		{
		}
	}
}
