/*
 * Completes a caller's TaskCompletionSource with the result of a synchronous or awaited unwrap
 * delegate. Network failures become a ConnectionException with a generic localized message, and
 * every other exception passes through unchanged. Nothing is returned, so callers observe the
 * outcome through taskSource.Task.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using zennorex.Core.Resources;

namespace zennorex.Core 
{
	public abstract class AbstractSoapService
	{
		protected void UnpackSafely<T>(TaskCompletionSource<T> taskSource, Func<T> unwrapAction) 
		{
			try 
			{
				T result = unwrapAction();
				taskSource.SetResult(result);
			}
			catch (WebException webException) 
			{
				taskSource.SetException(CreateConnectionException(webException));
			}
			catch (Exception genericException) 
			{
				// A WebException wrapped exactly one level deep is mapped the same way; deeper
				// nesting is passed on as the outer exception.
				if (genericException.InnerException is WebException) 
				{
					WebException webException = (WebException)genericException.InnerException;
					taskSource.SetException(CreateConnectionException(webException));
				}
				else 
				{
					taskSource.SetException(genericException);
				}
			}
		}

		protected async Task UnpackSafelyAsync<T>(TaskCompletionSource<T> taskSource, Func<Task<T>> unwrapAction) 
		{
			try 
			{
				// Awaiting rethrows the task's first exception directly, so a failed web request
				// reaches the WebException catch without being wrapped.
				T result = await unwrapAction();
				taskSource.SetResult(result);
			}
			catch (WebException webException) 
			{
				taskSource.SetException(CreateConnectionException(webException));
			}
			catch (Exception genericException) 
			{
				if (genericException.InnerException is WebException) 
				{
					WebException webException = (WebException)genericException.InnerException;
					taskSource.SetException(CreateConnectionException(webException));
				}
				else 
				{
					taskSource.SetException(genericException);
				}
			}
		}

		private ConnectionException CreateConnectionException(WebException ex) 
		{
			return new ConnectionException(StringResources.ExceptionGenericError, ex);
		}
	}
}
