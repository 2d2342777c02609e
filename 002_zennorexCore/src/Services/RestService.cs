using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace zennorex.Core.Services
{
	/// <summary>
	/// This class is being used for all rest services.
	/// It provides base functionallty for requesting rest-endpoints.
	/// </summary>
	public abstract class RestService: AbstractSoapService
	{
		/// <summary>
		/// Applies to every request sent through this client.
		/// </summary>
		const int TIMEOUT_IN_SECONDS = 10;
		protected HttpClient client;

		protected RestService()
		{
			client = new HttpClient();
			client.Timeout = TimeSpan.FromSeconds(TIMEOUT_IN_SECONDS);
		}

		/// <summary>
		/// Sends a GET or POST request to the given path with the given Url as base url.
		/// </summary>
		/// <returns>The for path.</returns>
		/// <param name="url">URL.</param>
		/// <param name="path">Path.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected async Task<T> RequestForPath<T>(string url, string path, string method = "GET", string requestContent = null, string bearer = null)
		{
			// The result travels through taskSource so failures surface as an exception when
			// awaited.
			var taskSource = new TaskCompletionSource<T>();

			HttpRequestMessage request = null;
			if (method == "GET")
			{
				// Any method other than "GET" is sent as POST.
				request = new HttpRequestMessage(HttpMethod.Get, url + path);
			}
			else
			{
				request = new HttpRequestMessage(HttpMethod.Post, url + path);
			}
			if (requestContent != null)
			{
				request.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
			}
			if (bearer != null)
			{
				request.Headers.Add("Authorization", bearer);
			}

			await UnpackSafelyAsync(taskSource, async () =>
			{
				HttpResponseMessage response = await this.client.SendAsync(request);

				if (response.IsSuccessStatusCode)
				{
					string content = await response.Content.ReadAsStringAsync();
					try
					{
						return JsonConvert.DeserializeObject<T>(content);
					}
					catch (Exception)
					{
					}
				}
				// Reached on an error status or unparseable JSON; the caller sees a bare
				// Exception.
				taskSource.SetException(new Exception());
				return default(T);
			});


			return await taskSource.Task;
		}

		/**
		 * RequestListForPath
		 * Simply sends a GET Request to an REST endpoint and parses the JSON Response to a List of given Objects, i.e. List<Angebot>
		 * 
		 * @param string url The URL to the REST API endpoint
		 * @param string path The path to the REST API endpoint
		 */
		protected async Task<List<T>> RequestListForPath<T>(string url, string path, string bearer = null)
		{

			var taskSource = new TaskCompletionSource<List<T>>();
			// url and path are joined without a separator, so path must bring its own slash if one
			// is needed.
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url + path);
			if (bearer != null)
			{
				request.Headers.Add("Authorization", bearer);
			}


			await UnpackSafelyAsync(taskSource, async () =>
			{
				HttpResponseMessage response = await this.client.SendAsync(request);

				if (response.IsSuccessStatusCode)
				{
					string content = await response.Content.ReadAsStringAsync();
					try
					{
						return JsonConvert.DeserializeObject<List<T>>(content);
					}
					catch (Exception)
					{
					}
				}
				// Error status and JSON parse failure both end here with a bare Exception.
				taskSource.SetException(new Exception());
				return null;
			});


			return await taskSource.Task;
		}
	}
}
