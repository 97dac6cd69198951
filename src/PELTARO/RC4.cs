/*
 * Applies RC4 keyed by the key's UTF-8 bytes. A fresh state box is built on every call, so calls
 * are independent.
 */
using System.Text;

namespace PELTARO
{
    /// <summary>
    /// RC4 stream cipher over the characters of a string; the same call encrypts and decrypts.
    /// </summary>
    public static class RC4
    {
        public static string Encrypt(string data, string key)
        {
            // A null key is treated as an empty key.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key ?? string.Empty);
            int[] box = new int[256];
            for (int i = 0; i < 256; i++)
            {
                box[i] = i;
            }
            // With an empty key the scheduling step is skipped, leaving the identity permutation.
            if (keyBytes.Length > 0)
            {
                for (int i = 0, j = 0; i < 256; i++)
                {
                    j = (j + box[i] + keyBytes[i % keyBytes.Length]) % 256;
                    int tmp = box[i];
                    box[i] = box[j];
                    box[j] = tmp;
                }
            }

            StringBuilder result = new StringBuilder(data.Length);
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) % 256;
                j = (j + box[i]) % 256;
                int tmp = box[i];
                box[i] = box[j];
                box[j] = tmp;
                int k = box[(box[i] + box[j]) % 256];
                // Only the low byte of each UTF-16 char is changed. XOR-ing the same keystream
                // again restores the input.
                result.Append((char)(data[n] ^ k));
            }
            return result.ToString();
        }
    }
}
