/*
 * Encrypts and decrypts strings through one TankARIA built from a constant key string and UTF-8,
 * so every MDCrypto instance uses the same key.
 */
using System;
using System.Text;

namespace TankSecurity
{
    /// <summary>
    /// 차트번호, 면허번호 암호화/복호화. 고정된 내부 키의 TankARIA.
    /// </summary>
    public class MDCrypto
    {
        private const string sKey = "TankSecurity.MDCrypto";
        private TankARIA aria = new TankARIA(sKey, Encoding.UTF8);

        public string Encrypt(string sData)
        {
            return aria.Encrypt(sData);
        }

        public string Decrypt(string sData)
        {
            return aria.Decrypt(sData);
        }
    }
}
