/*
 * Hashes text with SHA-256 over its UTF-8 bytes and returns the Base64 digest, cut to a prefix
 * when asked.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TankSecurity
{
    public class TankSHA256
    {
        public string Encrypt(string data, int iMax = 20)
        {
            string encdata;

            SHA256Managed sha = new SHA256Managed();

            encdata = Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(data)));

            // With the default of 20, the first 20 of the 44 characters are returned; a negative
            // value or 45 and above keeps the whole string.
            if (iMax > -1 && iMax < 45) // BASE64 인코딩 문자열의 길이가 44글자이므로 iMax는 최대 44개까지만 아웃풋한다.
            {
                encdata = encdata.Substring(0, iMax);
            }

            return encdata;
        }
    }
}
