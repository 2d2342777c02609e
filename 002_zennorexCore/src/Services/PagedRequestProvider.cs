/*
 * Loads a REST collection page by page: one count request sizes the collection, then each LoadNext
 * call fetches the next page of up to 30 items, appends it to Items and reports the outcome
 * through the optional listener. Request failures are caught inside LoadNext and reach callers
 * only as listener callbacks, not as exceptions. With no listener set, outcomes are visible only
 * through Items and IsMoreDataAvailable.
 */
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;
using zennorex.Core.Resources;

namespace zennorex.Core.Services
{
	public class PagedRequestProvider<T> : RestService
	{
		private const int PAGESIZE = 30;
		public IOnDataLoadedListener<T> OnDataLoadedListener { get; set; }

		public List<T> Items { get; }

		public bool IsMoreDataAvailable
		{
			// Stays false until a count is known, because 0 < -1 fails; with count 65, pages 0, 1
			// and 2 load (0, 30, 60 < 65) and page 3 stops (90 is not below 65).
			get { return page * PAGESIZE < count; }
		}

		private string baseUrl;
		private Dictionary<string, string> param;
		/// <summary>
		/// -1 means the total is not yet known; page counts successfully loaded pages and is also
		/// the path segment of the next page request.
		/// </summary>
		private int count = -1;
		private int page = 0;

		public PagedRequestProvider(string baseUrl, Dictionary<string, string> param = null)
		{
			Items = new List<T>();
			this.baseUrl = baseUrl;
			this.param = param;
		}

		/// <summary>
		/// Joins path to baseUrl with one slash when neither side has it, then appends URL-encoded
		/// key=value pairs in dictionary enumeration order. Example: "api/items", "2", {pageSize:
		/// 30} gives "api/items/2?pageSize=30".
		/// </summary>
		protected string GetUrl(string baseUrl, string path, Dictionary<string, string> param)
		{
			if (!string.IsNullOrEmpty(path))
			{
				//	concat url and path
				if (!baseUrl.EndsWith("/") && !path.StartsWith("/"))
				{
					baseUrl += "/";
				}
				baseUrl += path;
			}
			if (param != null)
			{
				string stringParam = "";

				// concat query parameters
				foreach (KeyValuePair<string, string> item in param)
				{
					if (stringParam.Length == 0)
					{
						stringParam += "?";
					}
					else
					{
						stringParam += "&";
					}
					stringParam += WebUtility.UrlEncode(item.Key);
					stringParam += "=";
					stringParam += WebUtility.UrlEncode(item.Value);
				}
				baseUrl += stringParam;
			}

			return baseUrl;
		}

		public async Task LoadNext()
		{
			// After a failed count request count stays -1 and only the error callback fires, so
			// the next call requests the count again.
			if (count == -1) 
			{
				try
				{
					count = await RequestForPath<int>(GetUrl(baseUrl, "count", param), null, "GET", null, Constants.CDPService_TOKEN);
				}
				catch (ConnectionException)
				{
					if (OnDataLoadedListener != null)
					{
						OnDataLoadedListener.OnNetworkError();
					}
					return;
				}
				catch (System.Exception e)
				{
					if (OnDataLoadedListener != null)
					{
						OnDataLoadedListener.OnFailure(StringResources.ExceptionGenericError);
					}
					return;
				}
			}

			if (count == 0)
			{
				if (OnDataLoadedListener != null)
				{
					OnDataLoadedListener.OnNoDataAtAll();
				}
				return;
			}

			if (IsMoreDataAvailable)
			{
				try
				{
					if (param == null)
					{
						param = new Dictionary<string, string>();
					}
					param["pageSize"] = PAGESIZE.ToString();
					List<T> result = await RequestListForPath<T>(GetUrl(baseUrl, page.ToString(), param), null, Constants.CDPService_TOKEN);

					// An empty or null page does not advance page, so the next call requests the
					// same page again.
					if (result != null && result.Count > 0)
					{
						page++;
						Items.AddRange(result);

						if (OnDataLoadedListener != null)
						{
							OnDataLoadedListener.OnNewData(result);
						}
					}
					else
					{
						if (OnDataLoadedListener != null)
						{
							OnDataLoadedListener.OnNoMoreData();
						}
					}
				}
				catch (ConnectionException)
				{
					if (OnDataLoadedListener != null)
					{
						OnDataLoadedListener.OnNetworkError();
					}
				}
				catch (System.Exception e)
				{
					if (OnDataLoadedListener != null)
					{
						OnDataLoadedListener.OnFailure(StringResources.ExceptionGenericError);
					}
				}
			}
			else
			{
				if (OnDataLoadedListener != null)
				{
					OnDataLoadedListener.OnNoMoreData();
				}
			}
		}
	}
}
