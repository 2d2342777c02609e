/*
 * Produces the crypto object that fingerprint authentication is bound to: an AES/CBC/PKCS7 cipher
 * whose key lives in the Android Keystore under a fixed alias. BuildCryptoObject calls
 * CreateCipher, which calls GetKey, which generates the key on first use. Because the key requires
 * user authentication, it is usable only after a successful fingerprint match. If the key has been
 * permanently invalidated, the entry is deleted and the cipher is built once more with a freshly
 * generated key.
 */
using System;
using Android.Security.Keystore;
using Android.Support.V4.Hardware.Fingerprint;
using Java.Security;
using Javax.Crypto;

namespace zennorex.Droid.Fingerprint
{
    public class CryptoObjectHelper
    {
        private readonly KeyStore _keystore;

        private static readonly string KEY_NAME = "sample.app.fp";
        private static readonly string KEYSTORE_NAME = "AndroidKeyStore";
        private static readonly string KEY_ALGORITHM = KeyProperties.KeyAlgorithmAes;
        private static readonly string BLOCK_MODE = KeyProperties.BlockModeCbc;
        private static readonly string ENCRYPTION_PADDING = KeyProperties.EncryptionPaddingPkcs7;
        private static readonly string TRANSFORMATION = KEY_ALGORITHM + "/" + BLOCK_MODE + "/" + ENCRYPTION_PADDING;

        public CryptoObjectHelper()
        {
            this._keystore = KeyStore.GetInstance(KEYSTORE_NAME);
            // The Android Keystore must be loaded, with no stream or password, before entries can
            // be queried or read.
            _keystore.Load(null);
        }

        public FingerprintManagerCompat.CryptoObject BuildCryptoObject()
        {
            return new FingerprintManagerCompat.CryptoObject(CreateCipher()); 
        }

        private Cipher CreateCipher(bool retry = true)
        {
            IKey key = GetKey();
            Cipher cipher =  Cipher.GetInstance(TRANSFORMATION);
            try
            {
                cipher.Init(CipherMode.WrapMode, key);
            } catch(Android.Security.Keystore.KeyPermanentlyInvalidatedException e)
            {
                // Deleting the invalid entry makes GetKey, during the retry, generate a new key
                // under the same alias.
                _keystore.DeleteEntry(KEY_NAME);
                if(retry)
                {
                    // The retry passes false, so a second invalidation ends in the wrapped
                    // exception instead of looping.
                    return CreateCipher(false);
                } else
                {
                    throw new Exception("Could not create the cipher for fingerprint authentication.", e);
                }
            }
            return cipher;
        }
        
        private IKey GetKey()
        {
            if (!_keystore.IsKeyEntry(KEY_NAME))
            {
                CreateKey();
            }
            // Keystore entries here carry no password, hence null.
            return _keystore.GetKey(KEY_NAME, null);
        }

        private void CreateKey()
        {
            KeyGenerator keyGenerator = KeyGenerator.GetInstance(KeyProperties.KeyAlgorithmAes, KEYSTORE_NAME);
            var builder = new KeyGenParameterSpec.Builder(KEY_NAME, KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt);
            builder.SetBlockModes(BLOCK_MODE);
            builder.SetEncryptionPaddings(ENCRYPTION_PADDING);
            builder.SetUserAuthenticationRequired(true);

            KeyGenParameterSpec spec = builder.Build();

            keyGenerator.Init(spec);
            keyGenerator.GenerateKey();
        }
    }
}
