using System;
namespace zennorex.Core
{
	/// <summary>
	/// Exception, which indicates, that any syntactical or semantical defect was detected while requesting REGIOCOM or during processing of the service.
	/// These exceptions are not intended to be displayed to the user.
	/// </summary>
	public class RegioException : Exception
	{
		public RegioException() : base()
		{
		}

		/// <summary>
		/// Same as the base Exception constructors; this type only adds its type for catch
		/// filtering.
		/// </summary>
		public RegioException (string message) : base(message)
		{
		}

		public RegioException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
