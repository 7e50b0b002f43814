/*
 * Serves as a base for IAsyncResult operations. A subclass calls Complete once, which marks
 * completion, signals any wait handle and then runs the callback. Callers finish through End,
 * which blocks until completion. End rejects null, a foreign result type or a repeated call, and
 * afterwards closes the handle.
 */
using System;
using System.Threading;

namespace Valdeto.Mig.Async
{
	/// <summary>
	/// Основа асинхронной операции: ожидание, признак завершения и вызов callback.
	/// </summary>
	public abstract class AsyncResult : IAsyncResult
	{
		readonly AsyncCallback callback;
		readonly object state;
		readonly object thisLock = new object();
		bool completedSynchronously;
		bool endCalled;
		volatile bool isCompleted;
		ManualResetEvent manualResetEvent;

		protected AsyncResult(AsyncCallback callback, object state)
		{
			this.callback = callback;
			this.state = state;
		}

		public object AsyncState
		{
			get { return state; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get
			{
				lock (thisLock)
				{
					// The handle is created lazily and starts in the state of isCompleted, so a
					// handle made after Complete is already signaled.
					if (manualResetEvent == null)
						manualResetEvent = new ManualResetEvent(isCompleted);
				}
				return manualResetEvent;
			}
		}

		public bool CompletedSynchronously
		{
			get { return completedSynchronously; }
		}

		public bool IsCompleted
		{
			get { return isCompleted; }
		}

		protected void Complete(bool completedSynchronously)
		{
			if (isCompleted)
				throw new InvalidOperationException("Операция уже завершена");

			this.completedSynchronously = completedSynchronously;
			// Setting the flag and the event under the same lock as the lazy creation guarantees
			// that a waiter is either created signaled or set here, never missed.
			lock (thisLock)
			{
				isCompleted = true;
				manualResetEvent?.Set();
			}
			callback?.Invoke(this);
		}

		public static void End(IAsyncResult result)
		{
			End<AsyncResult>(result);
		}

		protected static TAsyncResult End<TAsyncResult>(IAsyncResult result)
			where TAsyncResult : AsyncResult
		{
			if (result == null)
				throw new ArgumentNullException("result");

			TAsyncResult asyncResult = result as TAsyncResult;
			if (asyncResult == null)
				throw new ArgumentException("Чужой объект асинхронной операции", "result");

			if (asyncResult.endCalled)
				throw new InvalidOperationException("End уже вызван для этой операции");
			asyncResult.endCalled = true;

			// isCompleted is volatile, so this unlocked read sees Complete's write; the wait
			// covers only operations still running.
			if (!asyncResult.isCompleted)
				asyncResult.AsyncWaitHandle.WaitOne();

			asyncResult.manualResetEvent?.Close();
			return asyncResult;
		}
	}
}
