/*
 * Exercises the shared libraries one piece at a time: the ARIA, SEED, DES and SHA-256 wrappers,
 * the byte-counting string helpers, a pipe-file bulk load into SQLite, a MariaDB connection with a
 * transaction, and the lookup of a claim's file path in a monthly list file. Each test builds its
 * own inputs. The file-based tests work in a fresh temporary directory from NewDir. The MariaDB
 * test needs a server already running on the local machine.
 */
using System;
using System.Data;
using System.IO;
using clsReference;
using TankSecurity;
using Torvero;
using Xunit;

namespace SmartCheck.Tests
{
    public class CommonBaseTests
    {
        /// <summary>
        /// Makes a new directory under the system temp path, named "cb" plus a Guid in N format (32
        /// hex digits, no hyphens), so tests never share files; nothing removes it afterwards.
        /// </summary>
        static string NewDir()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "cb" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        [Fact]
        public void Aria_IsTheStandardCipherAndRoundTrips()
        {
            // RFC 5794 A.1 (128-bit key)
            byte[] key = new byte[16], pt = new byte[16], ct = new byte[16];
            // The key is the bytes 00 to 0F and the plaintext steps by 0x11 (00, 11, 22 ... FF);
            // SetKey and then SetupRoundKeys must both run before Encrypt.
            for (int i = 0; i < 16; i++) { key[i] = (byte)i; pt[i] = (byte)(i * 0x11); }
            TankARIAEngine engine = new TankARIAEngine(128);
            engine.SetKey(key);
            engine.SetupRoundKeys();
            engine.Encrypt(pt, 0, ct, 0);
            Assert.Equal("D718FBD6AB644C739DA95F3BE6451778", BitConverter.ToString(ct).Replace("-", ""));

            // The string-level wrapper takes a text key and an encoding, and must round-trip mixed
            // Korean, digit and punctuation text unchanged.
            TankARIA aria = new TankARIA("12345678901", System.Text.Encoding.UTF8);
            string sEnc = aria.Encrypt("홍길동 880101-1234567 긴 문장");
            Assert.Equal("홍길동 880101-1234567 긴 문장", aria.Decrypt(sEnc));
        }

        [Fact]
        public void Seed_Des_RoundTrip_Sha256()
        {
            TankSEED seed = new TankSEED("seedkey");
            // The SEED result is compared after trimming NUL characters, since its decrypted text
            // can carry trailing NULs; the DES result is compared as is.
            Assert.Equal("A1234567", seed.Decrypt(seed.Encrypt("A1234567")).TrimEnd('\0'));

            TankDES des = new TankDES("deskey12");
            Assert.Equal("홍길동 chart 0042", des.Decrypt(des.Encrypt("홍길동 chart 0042")));

            // The length argument is 44, the size of a 32-byte SHA-256 digest in Base64 (ceil(32 /
            // 3) × 4 = 44), matching the expected text.
            Assert.Equal("ungWv48Bz+pBQUDeXa4iI7ADYaOWF3qctBD/YfIAFa0=", new TankSHA256().Encrypt("abc", 44));
        }

        [Fact]
        public void TrFuncs_CountsBytesAndComparesLikeStrncmp()
        {
            // 한글 이름 뒤의 필드는 바이트 위치로 잘린다
            string sLine = "홍길동" + "12345";
            // LenX gives the name's length in bytes, not characters, so nName + 1 is the 1-based
            // byte position of the first digit, and 3 bytes from there give "123".
            int nName = TrFuncs.LenX("홍길동");
            Assert.Equal("123", TrFuncs.MidX(sLine, nName + 1, 3));
            // On the byte-array overload, position nName + 4 is the digit 4; asking for 9 bytes
            // where only 2 remain gives "45", and a start past the end gives an empty string
            // instead of throwing.
            Assert.Equal("45", TrFuncs.MidX(System.Text.Encoding.Default.GetBytes(sLine), nName + 4, 9));
            Assert.Equal("", TrFuncs.MidX(sLine, 100, 2));
            // RMidX counts positions from the right end: position 1 with length 2 gives the last
            // two bytes, "45".
            Assert.Equal("45", TrFuncs.RMidX(sLine, 1, 2));

            // As with C strncmp, only the first n bytes count: "J1500" matches at 5, but at 8 the
            // longer string is greater once the shorter runs out, and eight-digit dates order
            // correctly as text.
            Assert.Equal(0, TrFuncs.StrNCmp("J1500123", "J1500", 5));
            Assert.True(TrFuncs.StrNCmp("J1500123", "J1500", 8) > 0);
            Assert.True(TrFuncs.StrNCmp("20040101", "20031231", 8) > 0);
            // StrNCaseCmp compares the same way with letter case ignored.
            Assert.Equal(0, TrFuncs.StrNCaseCmp("all", "ALL", 3));
        }

        [Fact]
        public void TankSQLite_BInsert_LoadsThePipeFile()
        {
            string sDir = NewDir();
            // TrPublic.TransPath is process-wide; it is pointed at this test's directory, and the
            // database file is created under its DB folder.
            TrPublic.TransPath = sDir;
            Directory.CreateDirectory(Path.Combine(sDir, "DB"));
            string sDb = Path.Combine(sDir, "DB", "Data.db3");
            TankSQLite db = new TankSQLite(sDb);
            db.cmdExecute("CREATE TABLE T_JIN (cCode STRING, nCnt INT32)");
            // The connection is closed before BInsert loads the file, and reopened with Connect
            // only to read the rows back.
            db.disConnection();

            string sFile = Path.Combine(sDir, "jin.txt");
            File.WriteAllText(sFile, "1|AA100|3\n2|BB200|5\n");
            Assert.True(db.BInsert("T_JIN", sFile));

            db.Connect(sDb);
            DataTable dt = db.cmdTable("SELECT cCode, nCnt FROM T_JIN ORDER BY cCode");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("BB200", dt.Rows[1]["cCode"].ToString());
            Assert.Equal("5", dt.Rows[1]["nCnt"].ToString());
            db.disConnection();

            // a line short of its last field stops the load without throwing; the next file still loads
            File.WriteAllText(sFile, "3|CC300|7\n4|DD400\n");
            Assert.False(db.BInsert("T_JIN", sFile));
            File.WriteAllText(sFile, "5|EE500|1\n");
            Assert.True(db.BInsert("T_JIN", sFile));
        }

        [Fact]
        public void MyConn_WritesAndReadsMariaDB()
        {
            // .ci/run starts MariaDB on 127.0.0.1 with database and user "smartcheck"
            myConn cn = new myConn();
            Assert.True(cn.Connect("127.0.0.1", "smartcheck", "smartcheck", "smartcheck"));
            cn.CmdExecute("DROP TABLE IF EXISTS T_TEST");
            cn.CmdExecute("CREATE TABLE T_TEST (cCode VARCHAR(10), cName VARCHAR(20))");
            // CmdExecute returns the number of affected rows, 1 for a single insert; GetStrField
            // returns the first value of the query as a string.
            Assert.Equal(1, cn.CmdExecute("INSERT INTO T_TEST VALUES ('A01', '홍길동')"));
            Assert.Equal("홍길동", cn.GetStrField("SELECT cName FROM T_TEST WHERE cCode = 'A01'"));

            // inside BeginTrans a CmdExecute is refused (-1), and the open transaction keeps its row
            Assert.True(cn.BeginTrans());
            Assert.Equal(1, cn.CmdTrans("INSERT INTO T_TEST VALUES ('B01', '김철수')"));
            Assert.Equal(-1, cn.CmdExecute("INSERT INTO T_TEST VALUES ('C01', '이영희')"));
            Assert.True(cn.CommitTrans());
            // The count is 2: A01 plus the committed B01; C01 was never written.
            Assert.Equal("2", cn.GetStrField("SELECT COUNT(*) FROM T_TEST"));
            cn.Disconnect();
        }

        [Fact]
        public void GetSmartCheckLocalLSTPath_FindsTheClaimOrNothing()
        {
            string sDir = NewDir();
            Directory.CreateDirectory(Path.Combine(sDir, "ClaimData", "CCYYMM"));
            File.WriteAllText(Path.Combine(sDir, "ClaimData", "CCYYMM", "202401.LST"),
                "1234567890|1|01|1|1|2|3|0|0|0|0|0|1|20240201|user|C:\\Claim\\1234567890.SAM\n");
            // The month argument selects ClaimData/CCYYMM/202401.LST; the line whose first field
            // is the claim number yields its last field, the claim file path.
            Assert.Equal("C:\\Claim\\1234567890.SAM", clsFunction.GetSmartCheckLocalLSTPath(sDir, "1234567890", "202401"));
            // An unknown claim number, asked without a month, yields an empty string rather than
            // null.
            Assert.Equal("", clsFunction.GetSmartCheckLocalLSTPath(sDir, "9999999999"));
        }
    }
}
