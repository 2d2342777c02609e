/*
 * Reads JSON web token claims without verifying them. Compact splits a token on '.',
 * base64url-decodes every segment into a Part, and JWT.Decode returns the second part as UTF-8
 * text. Base64Url maps between the URL-safe alphabet and the standard one and restores padding
 * before decoding. Ensure gathers static argument checks that throw ArgumentException.
 */
using System;
using System.Linq;
using System.Text;

namespace zennorex.Core
{
    /// <summary>
    /// Reads the claims of a JSON web token without checking its signature.
    /// </summary>
    public static class JWT
    {
        /// <summary>
        /// Returns the token's payload, the second of its parts, as JSON text.
        /// </summary>
        public static string Decode(string token)
        {
            // For "header.payload.signature" index 1 is the payload; a token with no '.' has one
            // part only and indexing fails.
            return Compact.Parse(token)[1].Utf8;
        }
    }

    static class Compact
    {
        public static Part[] Parse(string token)
        {
            // Every segment is decoded, including the signature, so a malformed segment anywhere
            // throws.
            var s = token.Split('.');
            var p = new Part[s.Length];

            for (var i = 0; i < s.Length; i++)
                p[i] = new Part(Base64Url.Decode(s[i]));

            return p;
        }

        public static string Serialize(params Part[] parts)
        {
            var s = new StringBuilder();

            foreach (var p in parts)
                s.Append(Base64Url.Encode(p.Bytes)).Append(".");

            // Drops the '.' appended after the last part; with no parts the builder is empty and
            // Remove throws.
            s.Remove(s.Length - 1, 1);
            return s.ToString();
        }
    }

    sealed class Part
    {
        /// <summary>
        /// Holds the array it was given, without copying it.
        /// </summary>
        private byte[] _bytes;

        public static Part New(string data)
        {
            return new Part(Encoding.UTF8.GetBytes(data));
        }

        public Part([System.Runtime.InteropServices.WindowsRuntime.ReadOnlyArray]byte[] bytes)
        {
            _bytes = bytes;
        }

        public byte[] Bytes {
            get { return _bytes; }
        }

        public string Utf8 {
            get { return Encoding.UTF8.GetString(_bytes, 0, _bytes.Length); }
        }
    }


    public sealed class Base64Url
    {
        
        /// <summary>
        /// Example: bytes FB FF encode to "+/8=" in standard base64 and become "-_8" here.
        /// Splitting on '=' removes only the padding, since '=' appears nowhere else.
        /// </summary>
        public static string Encode([System.Runtime.InteropServices.WindowsRuntime.ReadOnlyArray]byte[] input)
        {
            var output = Convert.ToBase64String(input);
            output = output.Split('=')[0]; // Remove any trailing '='s
            output = output.Replace('+', '-'); // 62nd char of encoding
            output = output.Replace('/', '_'); // 63rd char of encoding
            return output;
        }

        public static byte[] Decode(string input)
        {
            var output = input;
            output = output.Replace('-', '+'); // 62nd char of encoding
            output = output.Replace('_', '/'); // 63rd char of encoding
            // Example: "-_8" has length 3, so one '=' is appended to give "+/8=", which decodes to
            // FB FF. A remainder of 1 can never be valid base64 and is rejected.
            switch (output.Length % 4) // Pad with trailing '='s
            {
                case 0: break; // No pad chars in this case
                case 2: output += "=="; break; // Two pad chars
                case 3: output += "="; break; // One pad char
                default:
                    throw new Exception("Illegal base64url string!");
            }
            var converted = Convert.FromBase64String(output); // Standard base64 decoder
            return converted;
        }
    }

}

namespace zennorex.Core
{
    /// <summary>
    /// Each check throws ArgumentException on failure. IsNull and IsEmpty use msg unformatted and
    /// ignore args; the rest pass msg and args to string.Format. IsNull passes only when key is
    /// null, and BitSize compares length times 8 with the bit count, so 32 bytes match 256.
    /// </summary>
    internal class Ensure
    {
        public static void IsNull(object key, string msg, params object[] args)
        {
            if (key != null) 
				throw new ArgumentException(msg);
        }

        public static void Divisible(int arg, int divisor, string msg, params object[] args)
        {
            if (arg % divisor != 0) 
				throw new ArgumentException(string.Format(msg, args));
        }

        public static void BitSize(byte[] array, uint expectedSize, string msg, params object[] args)
        {
            if (array.Length * 8 != expectedSize)
                throw new ArgumentException(string.Format(msg, args));
        }

        public static void IsEmpty(byte[] arr, string msg, params object[] args)
        {
            if (arr.Length != 0)
                throw new ArgumentException(msg);
        }

        public static T Type<T>(object obj, string msg, params object[] args)
        {
            if (!(obj is T))
                throw new ArgumentException(string.Format(msg, args));
            return (T)obj;
        }

        /// <summary>
        /// Throws an ArgumentException if arg is null or empty string.
        /// </summary>
        /// <param name="arg">value to check</param>
        /// <param name="msg">message of the exception</param>
        /// <param name="args">formattting arguments</param>
        public static void IsNotEmpty(string arg, string msg, params object[] args)
        {
            // Whitespace-only strings also throw, because the test is IsNullOrWhiteSpace.
            if (string.IsNullOrWhiteSpace(arg))
                throw new ArgumentException(string.Format(msg, args));
        }

        public static void SameSize(byte[] left, byte[] right, string msg, params object[] args)
        {
            if (left.Length != right.Length)
                throw new ArgumentException(string.Format(msg, args));
        }

        public static void MaxValue(int arg, long max, string msg, params object[] args)
        {
            if (arg > max)
                throw new ArgumentException(string.Format(msg, args));
        }

        public static void MinValue(int arg, int min, string msg, params object[] args)
        {
			if (arg < min) {
				throw new ArgumentException (string.Format (msg, args));
			} 
        }
    }
}
