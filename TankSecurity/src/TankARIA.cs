/*
 * Encrypts and decrypts text with a block engine keyed once at construction, processing data in
 * 16-byte blocks that are each handed to the engine on their own. A string key is first hashed
 * with MD5 into a 16-byte key. Encrypt trims the text, encodes it, pads it to whole blocks and
 * returns Base64. Decrypt decodes the Base64, decrypts each block, checks and strips the padding,
 * and returns null when that check fails.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TankSecurity
{
    public class TankARIA
    {
        private TankARIAEngine engine;
        private Encoding securityEncoding;
        private readonly int BLOCK_SIZE = 16;

        public TankARIA(byte[] key, Encoding encoding)
        {
            Init(key);
            securityEncoding = encoding;
        }

        public TankARIA(string key, Encoding encoding)
        {
            Init(CreateKey(key));
            securityEncoding = encoding;
        }

        public TankARIA(string key)
        {
            Init(CreateKey(key));
            securityEncoding = Encoding.UTF8;
        }

        private void Init(byte[] key)
        {
            // The engine's key size is in bits, so a 16-byte MD5 key gives 128.
            engine = new TankARIAEngine(key.Length * 8);
            engine.SetKey(key);
            engine.SetupRoundKeys();
        }

        protected byte[] CreateKey(string key)
        {
            MD5 md5 = MD5.Create();
            // Key bytes use Encoding.Default, not the instance encoding, so the constructor's
            // encoding does not affect the key.
            byte[] bytes = md5.ComputeHash(Encoding.Default.GetBytes(key));
            return bytes;
        }

        public string Encrypt(string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return string.Empty;
            }

            // Leading and trailing whitespace is dropped here and is not restored by Decrypt.
            data = data.Trim();

            byte[] padBytes = Pad(securityEncoding.GetBytes(data), BLOCK_SIZE);
            byte[] outputBytes = new byte[padBytes.Length];

            int i = 0;
            // Pad always returns a multiple of BLOCK_SIZE, so every offset starts a full block.
            while (i < padBytes.Length)
            {
                engine.Encrypt(padBytes, i, outputBytes, i);
                i += BLOCK_SIZE;
            }

            return Convert.ToBase64String(outputBytes);
        }

        public string Decrypt(string data)
        {
            if (string.IsNullOrWhiteSpace(data))
            {
                return string.Empty;
            }

            byte[] decodeBytes = Convert.FromBase64String(data);
            byte[] outputBytes = new byte[decodeBytes.Length];

            int i = 0;
            // No length check is made here; the loop assumes the decoded length is a multiple of
            // 16.
            while (i < decodeBytes.Length)
            {
                engine.Decrypt(decodeBytes, i, outputBytes, i);
                i += BLOCK_SIZE;
            }

            byte[] unpadBytes = UnPad(outputBytes, BLOCK_SIZE);
            if (unpadBytes == null)
            {
                // A failed padding check yields null, unlike the empty string returned for blank
                // input.
                return null;
            }

            return securityEncoding.GetString(unpadBytes);
        }

        private byte[] Pad(byte[] indata, int blockSize)
        {
            if (indata == null)
            {
                return null;
            }

            int originalBytesCount = indata.Length;
            // The pad count is always 1 to blockSize; for example, 5 bytes get 11 bytes of 0x0B,
            // and 16 bytes get a whole extra block of 0x10.
            int padCnt = blockSize - (originalBytesCount % blockSize);
            byte padByte = (byte)(padCnt & (byte)0xFF);

            byte[] pad = new byte[originalBytesCount + padCnt];
            Array.Copy(indata, 0, pad, 0, indata.Length);

            for (int i = originalBytesCount; i < pad.Length; i++)
            {
                pad[i] = padByte;
            }

            return pad;
        }

        private byte[] UnPad(byte[] indata, int blockSize)
        {
            if (indata == null)
            {
                return null;
            }

            int inputSize = indata.Length;
            // An empty array throws IndexOutOfRangeException here.
            byte lastByte = indata[inputSize - 1];
            int padCnt = lastByte & (byte)0xFF;

            // 만약 마지막 바이트에서 패드 수를 가져오는데 이 수가 블록 사이즈와 벗어나는만큼 있다면
            // 패드가 1~blockSize 길이 내로 들어가지 않는 것이기에 복호화 값으로 간주하기 어렵다.
            if (padCnt < 1 || padCnt > blockSize)
            {
                return null;
            }

            int outputSize = inputSize - padCnt;

            // Every pad byte must equal the count, or the result is treated as invalid.
            for (int i = outputSize; i < inputSize; i++)
            {
                if (indata[i] != padCnt)
                {
                    return null;
                }
            }

            byte[] unpad = new byte[outputSize];
            Array.Copy(indata, 0, unpad, 0, outputSize);
            return unpad;
        }
    }
}
