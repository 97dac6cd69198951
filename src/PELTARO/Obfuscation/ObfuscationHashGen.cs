/*
 * Turns a name into a short string of characters derived from a seeded SHA-1 hash. A shared static
 * instance is built by Init with explicit settings, or by InitWithConfig from a JSON config
 * string, and Translate forwards to that instance's GetHash. GetHash packs the hash bits into
 * fixed-width character values, and ToCharSkippingCodes moves each value past the codes in
 * SkippedCharCodes. Init must run before Translate, since Instance stays null until then.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace PELTARO.Obfuscation
{
    public class ObfuscationHashGen
    {
        SHA1 m_sha1;

        string m_seed;
        char m_unicodeStart;
        int m_characterCount;
        int m_hashBytesToUse;

        public static ObfuscationHashGen Instance;

        public static readonly int[] SkippedCharCodes = new int[] { 0x21, 0x23, 0x24, 0x25, 0x26, 0x2f, 0x5c, 0x5f, 0x2e, 0x0 };

        public ObfuscationHashGen(string seed, int numberOfHashBitsToUse, int unicodeStartInDecimal, int numberOfDifferentCharactersAsPowerOfTwo)
        {
            m_sha1 = SHA1.Create();

            // Clamped to 6..20 and used as a count of hash bytes; SHA-1 yields 20 bytes, so the
            // upper bound keeps GetHash's byte index in range.
            m_hashBytesToUse = Mathf.Max(6, Mathf.Min(20, numberOfHashBitsToUse));
            m_seed = seed;
            m_unicodeStart = (char)(unicodeStartInDecimal);
            // Stored as the count 2^n; GetHash takes its base-2 logarithm back as bits per
            // character, e.g. n = 4 gives 16 characters and 4 bits.
            m_characterCount = (int)Mathf.Pow(2f, (float)numberOfDifferentCharactersAsPowerOfTwo);
        }

        static bool m_inited = false;
        public static void InitWithConfig()
        {
            // m_inited is set only inside Init, so after an empty config this method tries again
            // on its next call.
            if (m_inited == true) { return; }

            string jconfig = PELTAROCommonConfigDatabaseRuntime.GetString("Obfuscation", "Config", null);
            if (string.IsNullOrEmpty(jconfig))
            {
                Debug.LogError("Config Data Error");
            }
            else
            {
                var jobj = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Hashtable>(jconfig);

                string A = jobj["A"] as string;
                // A missing key throws on ToString, and a non-numeric value throws
                // FormatException.
                int B = int.Parse(jobj["B"].ToString());
                int C = int.Parse(jobj["C"].ToString());
                int D = int.Parse(jobj["D"].ToString());

                Debug.Log(B + " " + C + " " + D);
                Init(A, B, C, D);
            }
        }
        /// <summary>
        /// Seed: Random seed for the hash
        /// NumberOfHashBitsToUse: The bit count is used only for changing the hash of the same name. (each varies from 6 to 20)
        /// UnicodeStartInDecimal: The Unicode starting point of generated hash. (The operable area is 33 33-126, 161-172, 174-255)
        /// NumberOfDifferentCharactersAsPowerOfTwo: The bit count of the unique characters generated. (totally 20 patterns, 33 33-126, 161-172, 174-255)
        /// Ex: generate the same name with 8 bits and 12 bits has different result. (30 is 11110, 3084 is 110000001100; since only 12 bit is effective, the result is the second 11110:30) (total value range 0 ~ 4096... 2^12)
        /// </summary>
        /// <param name="seed"></param>
        /// <param name="numberOfHashBitsToUse"></param>
        /// <param name="unicodeStartInDecimal"></param>
        /// <param name="numberOfDifferentCharactersAsPowerOfTwo"></param>
        public static void Init(string seed, int numberOfHashBitsToUse, int unicodeStartInDecimal, int numberOfDifferentCharactersAsPowerOfTwo)
        {
            Instance = new ObfuscationHashGen(seed, numberOfHashBitsToUse, unicodeStartInDecimal, numberOfDifferentCharactersAsPowerOfTwo);

            m_inited = true;
        }

        public static string Translate(string name)
        {
            return Instance.GetHash(name);
        }

        public string GetHash(string name)
        {
            byte[] bytes = Encoding.UTF32.GetBytes(this.m_seed + name);
            bytes = this.m_sha1.ComputeHash(bytes);
            StringBuilder stringBuilder = new StringBuilder();
            int bitsPerChar = (int)Mathf.Log((float)this.m_characterCount, 2f);
            int bitsLeft = bitsPerChar;
            int charValue = 0;
            // Bits come from each byte's low end first and go to the high end of the value. With 6
            // bits per character and a first byte of 181, the low 6 bits give 53; the other 2 bits
            // give 2, shifted left by 4 so the next byte fills the lower 4.
            for (int byteIndex = 0; byteIndex < this.m_hashBytesToUse; byteIndex = byteIndex + 1)
            {
                int byteValue = (int)(bytes[byteIndex]);
                int bitsInByte = 8;
                while (bitsInByte > 0)
                {
                    // A finished value is appended only when another bit is needed, so the value
                    // completed by the last byte is not appended: 6 bytes at 4 bits fill 12 values
                    // but give 11 characters.
                    if (bitsLeft == 0)
                    {
                        stringBuilder.Append(ToHashChar(this.m_unicodeStart + charValue));
                        charValue = 0;
                        bitsLeft = bitsPerChar;
                    }
                    int take = Mathf.Min(bitsInByte, bitsLeft);
                    int modulus = (int)Mathf.Pow(2f, (float)take);
                    charValue += byteValue % modulus;
                    bitsLeft -= take;
                    charValue <<= bitsLeft;
                    bitsInByte -= take;
                    byteValue >>= take;
                }
            }
            return stringBuilder.ToString();
        }

        protected char ToHashChar(int value)
        {
            return ObfuscationHashGen.ToCharSkippingCodes(value, this.m_unicodeStart);
        }

        public static char ToCharSkippingCodes(int value, int start)
        {
            int offset = 0;
            // One pass in array order: each code at or above start and at or below the shifted
            // value adds one. With start 33, value 34 passes 33, 35, 36, 37 and 38 and returns 39;
            // code 0 counts only when start is 0.
            foreach (int skipped in SkippedCharCodes)
            {
                if (((value + offset) >= skipped) && (start <= skipped))
                {
                    offset++;
                }
            }
            return (char)(value + offset);
        }
    }
}
