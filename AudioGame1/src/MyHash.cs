using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace AudioGame1
{
    public class MyHash
    {
        public MyHash()
        {
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-256 and returns 44 Base64 characters (32 bytes). The
        /// same text always gives the same value, because no salt is added.
        /// </summary>
        public static string ComputeHash(string plainText)
        {
            // Convert plain text into a byte array.
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            HashAlgorithm hash;

            hash = new SHA256Managed();

            // Compute hash value of our plain text.
            byte[] hashBytes = hash.ComputeHash(plainTextBytes);

            // Convert result into a base64-encoded string.
            string hashValue = Convert.ToBase64String(hashBytes);

            // Return the result.
            return hashValue;
        }

        /// <summary>
        /// Returns true only when hashValue is exactly the Base64 SHA-256 text that ComputeHash
        /// gives for plainText. The algorithm name only sets the minimum decoded length.
        /// </summary>
        public static bool VerifyHash(string plainText,
                                    string hashAlgorithm,
                                    string hashValue)
        {
            // Convert base64-encoded hash value into a byte array.
            byte[] hashWithSaltBytes = Convert.FromBase64String(hashValue);

            // We must know size of hash (without salt).
            int hashSizeInBits, hashSizeInBytes;

            // Make sure that hashing algorithm name is specified.
            if (hashAlgorithm == null)
                hashAlgorithm = "";

            // Size of hash is based on the specified algorithm.
            switch (hashAlgorithm.ToUpper())
            {
                case "SHA1":
                    hashSizeInBits = 160;
                    break;

                case "SHA256":
                    hashSizeInBits = 256;
                    break;

                case "SHA384":
                    hashSizeInBits = 384;
                    break;

                case "SHA512":
                    hashSizeInBits = 512;
                    break;

                default:
                    hashSizeInBits = 128;
                    break;
            }

            // Convert size of hash from bits to bytes.
            hashSizeInBytes = hashSizeInBits / 8;

            // Make sure that the specified hash value is long enough.
            if (hashWithSaltBytes.Length < hashSizeInBytes)
                return false;

            // Allocate array to hold original salt bytes retrieved from hash.
            byte[] saltBytes = new byte[hashWithSaltBytes.Length -
                                        hashSizeInBytes];

            // Copy salt from the end of the hash to the new array.
            for (int i = 0; i < saltBytes.Length; i++)
                saltBytes[i] = hashWithSaltBytes[hashSizeInBytes + i];

            // Compute a new hash string.
            string expectedHashString = ComputeHash(plainText);

            // If the computed hash matches the specified hash,
            // the plain text value must be correct.
                return (hashValue == expectedHashString);
        }
    }
}
