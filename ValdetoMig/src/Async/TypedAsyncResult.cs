/*
 * Extends AsyncResult with a result value of type T. A subclass stores the value through
 * Complete(data, completedSynchronously), and callers read it back through the static End.
 */
using System;

namespace Valdeto.Mig.Async
{
	public abstract class TypedAsyncResult<T> : AsyncResult
	{
		T data;

		protected TypedAsyncResult(AsyncCallback callback, object state)
			: base(callback, state)
		{
		}

		public T Data
		{
			get { return data; }
		}

		protected void Complete(T data, bool completedSynchronously)
		{
			// The value is stored before the base Complete runs, so any code reached from that
			// call already sees the new Data.
			this.data = data;
			Complete(completedSynchronously);
		}

		public static new T End(IAsyncResult result)
		{
			TypedAsyncResult<T> self = AsyncResult.End<TypedAsyncResult<T>>(result);
			return self.Data;
		}
	}
}
