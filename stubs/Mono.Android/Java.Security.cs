// Stand-in for Mono.Android's Java.Security, Javax.Crypto and Android.Security.Keystore (not served by any registry): the Android key store keeps random AES keys in memory; a cipher keeps its mode and key.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Android.Security.Keystore;

namespace Java.Security
{
    public interface IKey : Android.Runtime.IJavaObject { string Algorithm { get; } byte[] GetEncoded(); }
    public class GeneralSecurityException : Java.Lang.Exception { public GeneralSecurityException() { } public GeneralSecurityException(string m) : base(m) { } }
    public class InvalidKeyException : GeneralSecurityException { public InvalidKeyException() { } public InvalidKeyException(string m) : base(m) { } }
    /// <summary>Key stores by type; "AndroidKeyStore" is shared by the whole app as on a device.</summary>
    public class KeyStore : Java.Lang.Object
    {
        static readonly Dictionary<string, KeyStore> stores = new Dictionary<string, KeyStore>();
        internal readonly Dictionary<string, Javax.Crypto.SecretKey> Entries = new Dictionary<string, Javax.Crypto.SecretKey>();
        bool loaded;
        KeyStore(string type) { Type = type; }
        public string Type { get; }
        public static KeyStore GetInstance(string type) { lock (stores) { if (!stores.TryGetValue(type, out var s)) stores[type] = s = new KeyStore(type); return s; } }
        public void Load(IKeyStoreLoadStoreParameter param) => loaded = true;
        /// <summary>
        /// Throws GeneralSecurityException here, where Java's KeyStore throws its subclass
        /// KeyStoreException for a store not yet loaded.
        /// </summary>
        void Check() { if (!loaded) throw new GeneralSecurityException("Uninitialized keystore"); }
        public bool IsKeyEntry(string alias) { Check(); lock (Entries) return Entries.ContainsKey(alias); }
        public IKey GetKey(string alias, char[] password) { Check(); lock (Entries) return Entries.TryGetValue(alias, out var k) ? k : null; }
        public void DeleteEntry(string alias) { Check(); lock (Entries) Entries.Remove(alias); }
        public interface IKeyStoreLoadStoreParameter : Android.Runtime.IJavaObject { }
    }
}

namespace Javax.Crypto
{
    public enum CipherMode { EncryptMode = 1, DecryptMode = 2, WrapMode = 3, UnwrapMode = 4 }
    public interface ISecretKey : Java.Security.IKey { }
    public class SecretKey : Java.Lang.Object, ISecretKey
    {
        readonly byte[] bytes;
        public SecretKey(byte[] bytes, string algorithm, KeyGenParameterSpec spec) { this.bytes = bytes; Algorithm = algorithm; Spec = spec; }
        public string Algorithm { get; }
        public KeyGenParameterSpec Spec { get; }
        /// <summary>Set by the host when the enrolled fingerprints change: the key can then no longer be used (Cipher.Init throws).</summary>
        public bool PermanentlyInvalidated { get; set; }
        /// <summary>
        /// Returns a copy of the raw key bytes; keys made in the Android key store cannot be
        /// exported, and their GetEncoded gives null.
        /// </summary>
        public byte[] GetEncoded() => (byte[])bytes.Clone();
    }
    public class KeyGenerator : Java.Lang.Object
    {
        KeyGenParameterSpec spec;
        KeyGenerator(string algorithm, string provider) { Algorithm = algorithm; Provider = provider; }
        public string Algorithm { get; }
        public string Provider { get; }
        /// <summary>
        /// Accepts any algorithm and provider; Android throws NoSuchAlgorithmException or
        /// NoSuchProviderException for ones it does not know.
        /// </summary>
        public static KeyGenerator GetInstance(string algorithm, string provider) => new KeyGenerator(algorithm, provider);
        public void Init(KeyGenParameterSpec @params) => spec = @params;
        /// <summary>Makes a fresh random 256-bit key; with a spec it is stored in the provider's key store under the spec's alias.</summary>
        public ISecretKey GenerateKey()
        {
            var bytes = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var key = new SecretKey(bytes, Algorithm, spec);
            if (spec != null && Provider != null) { var ks = Java.Security.KeyStore.GetInstance(Provider); lock (ks.Entries) ks.Entries[spec.KeystoreAlias] = key; }
            return key;
        }
    }
    public class Cipher : Java.Lang.Object
    {
        Cipher(string transformation) { Transformation = transformation; }
        public string Transformation { get; }
        public CipherMode Mode { get; private set; }
        public Java.Security.IKey Key { get; private set; }
        /// <summary>
        /// Accepts any transformation string; Android throws NoSuchAlgorithmException or
        /// NoSuchPaddingException for one it does not support.
        /// </summary>
        public static Cipher GetInstance(string transformation) => new Cipher(transformation);
        /// <summary>
        /// Checks only for a null or invalidated key and never looks at the mode or the key's spec;
        /// Android's key store also rejects, with InvalidKeyException, a key whose purposes or
        /// block modes do not fit the mode and transformation.
        /// </summary>
        public void Init(CipherMode opmode, Java.Security.IKey key)
        {
            if (key == null) throw new Java.Security.InvalidKeyException("key is null");
            if (key is SecretKey s && s.PermanentlyInvalidated) throw new KeyPermanentlyInvalidatedException();
            Key = key; Mode = opmode;
        }
    }
}

namespace Android.Security.Keystore
{
    [Flags] public enum KeyStorePurpose { Encrypt = 1, Decrypt = 2 }
    public sealed class KeyProperties : Java.Lang.Object
    {
        public const string KeyAlgorithmAes = "AES", BlockModeCbc = "CBC", EncryptionPaddingPkcs7 = "PKCS7Padding";
    }
    public class KeyPermanentlyInvalidatedException : Java.Security.InvalidKeyException { public KeyPermanentlyInvalidatedException() : base("Key permanently invalidated") { } }
    public sealed class KeyGenParameterSpec : Java.Lang.Object
    {
        public string KeystoreAlias { get; private set; }
        public KeyStorePurpose Purposes { get; private set; }
        public string[] BlockModes { get; private set; } = new string[0];
        public string[] EncryptionPaddings { get; private set; } = new string[0];
        public bool IsUserAuthenticationRequired { get; private set; }
        public sealed class Builder : Java.Lang.Object
        {
            readonly KeyGenParameterSpec spec = new KeyGenParameterSpec();
            public Builder(string keystoreAlias, KeyStorePurpose purposes) { spec.KeystoreAlias = keystoreAlias; spec.Purposes = purposes; }
            public Builder SetBlockModes(params string[] blockModes) { spec.BlockModes = blockModes; return this; }
            public Builder SetEncryptionPaddings(params string[] paddings) { spec.EncryptionPaddings = paddings; return this; }
            public Builder SetUserAuthenticationRequired(bool required) { spec.IsUserAuthenticationRequired = required; return this; }
            public KeyGenParameterSpec Build() => spec;
        }
    }
}
