using System.Text;

namespace JeffWilcox.Utilities.Silverlight
{
    /// <summary>
    /// MD5 helper for the parking request signature, computed by the framework's MD5.
    /// </summary>
    public static class MD5
    {
        /// <summary>
        /// The MD5 hash of the UTF-8 text as 32 lowercase hex digits.
        /// </summary>
        public static string GetMd5String(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                var result = new StringBuilder(hash.Length * 2);
                foreach (var b in hash) result.Append(b.ToString("x2"));
                return result.ToString();
            }
        }
    }
}
