/*
 * Shared constants for the claim modules: int codes 10 to 17 and 21 to 22, single-character codes,
 * and string codes for diagnosis kinds in SmartCheck LST data. Nothing in this class reads or
 * checks them.
 */
using System;

namespace clsReference
{
    public class Const
    {
        public const int CGNAE = 10;
        public const int MYNAE = 11;
        public const int MSANG = 12;
        public const int JRNAE = 13;
        public const int CBNAE = 14;
        public const int SPECIAL = 15;
        public const int RULEMSG = 16;
        public const int CGNAE_G = 17;

        public const int COMPLETE = 21;
        public const int USERSET = 22;

        /// <summary>
        /// These are char constants, not strings. They compare against one character, such as an
        /// element of a string, and not against the int codes above or a one-character string.
        /// </summary>
        public const Char SUGA = '1';
        public const Char JUNYOUNG = '2';
        public const Char YAKA = '3';
        public const Char SUIP = '4';

        public const Char JARYO = '8';

        #region SmartCheck_LST 파일 관련
        public const string cDiagIn              = "1";                     // 상 상병  입원
        public const string cDiagBin             = "2";                     // 주 상병  입원
        public const string cDiagIn_100          = "3";                     // 상 상병  입원 (기본항목100점 충족)
        public const string cDiagBin_100         = "4";                     // 주 상병  입원 (기본항목100점 충족)
        #endregion
    }
}
