/*
 * Wraps two BouncyCastle AriaEngine instances for 16-byte block work: SetKey keeps the first
 * keySize / 8 bytes of the key, and SetupRoundKeys must then run before Encrypt or Decrypt, as it
 * builds one engine for each direction.
 */
using System;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace TankSecurity
{
    /// <summary>
    /// ARIA 블록 암호 (16바이트 블록). BouncyCastle AriaEngine 위에 TankARIA 가 부르는 멤버만 둔다.
    /// </summary>
    public class TankARIAEngine
    {
        private int keySize;
        private byte[] masterKey;
        private AriaEngine encEngine;
        private AriaEngine decEngine;

        public TankARIAEngine(int keySize)
        {
            this.keySize = keySize;
        }

        public void SetKey(byte[] masterKey)
        {
            // keySize is in bits, e.g. 128 keeps 16 bytes; a key shorter than that makes
            // Array.Copy throw.
            this.masterKey = new byte[keySize / 8];
            Array.Copy(masterKey, this.masterKey, this.masterKey.Length);
        }

        public void SetupRoundKeys()
        {
            encEngine = new AriaEngine();
            encEngine.Init(true, new KeyParameter(masterKey));
            decEngine = new AriaEngine();
            decEngine.Init(false, new KeyParameter(masterKey));
        }

        public void Encrypt(byte[] i, int ioffset, byte[] o, int ooffset)
        {
            encEngine.ProcessBlock(i, ioffset, o, ooffset);
        }

        public void Decrypt(byte[] i, int ioffset, byte[] o, int ooffset)
        {
            decEngine.ProcessBlock(i, ioffset, o, ooffset);
        }
    }
}
