-- Data.sql : schema of DB\Data.db3, the SQLite file that the check engine (non-local mode)
-- bulk-loads each claim's .EDT pipe files into (clsDTSPrepare.LoadDTSFile -> TankSQLite.BInsert).
-- One table per .EDT file the engine's loaders write; columns follow the clsDTSPrepare *Link
-- method that writes the rows (MD_* names as in the MD_* enums of clsReference).
-- BInsert skips field 0 of every line (cYkiho), so each table starts with cChungnum.
-- Data.db3 is made from it with:  sqlite3 DB/Data.db3 < DB/Data.sql

-- ChungLink (other kinds) = MD_CGNAE enum
CREATE TABLE MD_CGNAE (
	cChungnum TEXT, cSamKiho TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT, cReceive TEXT,
	cBohum TEXT, cChungGubun TEXT, cChungDan TEXT, cJinGu TEXT, cBunya TEXT, cJinType TEXT,
	cIpGubun TEXT, cJinyymm TEXT, nGunsu INTEGER, mChong INTEGER, mBonin INTEGER,
	mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER, mJinChong INTEGER,
	mBohoonChung INTEGER, mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, dChaIlsu REAL,
	dChaDoctor REAL, dChaJisu REAL, mChasuChung INTEGER, cdChungday TEXT, cChungName TEXT,
	cJobName TEXT, cJobJumin TEXT, vcExmRecNum TEXT, cViExeCode TEXT, vcMemo TEXT, cChasu TEXT,
	cSend TEXT
);

-- MyungLink = MD_MYNAE enum
CREATE TABLE MD_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cJenggu TEXT, cChungGubun TEXT, cPreJubsunum TEXT, cPreIlyun TEXT, cPreJibul TEXT,
	cdIpwonil TEXT, cName TEXT, cJnum TEXT, cSujin TEXT, cJumin TEXT, nAge INTEGER,
	nYoyang INTEGER, nNewon INTEGER, vcNewon TEXT, cPath TEXT, cResult TEXT, mChong INTEGER,
	mBonin INTEGER, mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER,
	mDebul INTEGER, mJinChong INTEGER, mBohoonChung INTEGER, mYakdiff INTEGER, mSujinChong INTEGER,
	mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, cdGesiil TEXT,
	cJusang TEXT, cSusul TEXT, cKwamok TEXT, cLicense_Num TEXT, cChart TEXT, nGasanyul INTEGER,
	cHosPatientType TEXT, cHosConNum TEXT, cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT, cHosSimsaja TEXT, nDiscount INTEGER, cSimsaStep TEXT,
	mJojung1 INTEGER, mJojung2 INTEGER, mYakJojung INTEGER, vcMemo TEXT, nCheIlsu INTEGER,
	nCheGunsu INTEGER
);

-- SangLink = MD_MSANG enum
CREATE TABLE MD_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cKwamok TEXT,
	cDetailKwamok TEXT, cdGesiil TEXT, cLicense TEXT, cLicense_Num TEXT, cDentureRU TEXT,
	cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT
);

-- JinLink = MD_JRNAE enum
CREATE TABLE MD_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, nHwetu REAL, mAmount INTEGER,
	mBaseCost INTEGER, mYakdiff INTEGER, cdChangeday TEXT, cLicense TEXT, vcLicense_Num TEXT,
	cDentureRU TEXT, cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, mGasanAmt REAL,
	cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT, vcDanwi TEXT,
	vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT, cHosDoctor2 TEXT, cKwamok TEXT,
	cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER, mJojungGasan INTEGER,
	mYakJojung INTEGER, cSayu TEXT
);

-- ChubangLink = MD_CBNAE enum
CREATE TABLE MD_CBNAE (
	cChungnum TEXT, cIlyun TEXT, cChebangNum TEXT, nLine INTEGER, nIlsu INTEGER, nRepeat INTEGER,
	cGubun TEXT, cCode TEXT, nHwetu REAL, nIltu INTEGER, nChongtu INTEGER, mCost REAL,
	mAmount REAL, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT,
	vcDanwi TEXT, vcKukek TEXT, cHosCode TEXT, cKwamok TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT
);

-- SpecialLink = MD_SPECIAL enum
CREATE TABLE MD_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, cChebangNum TEXT, nLine INTEGER,
	cCode TEXT, vcSpecial TEXT
);

-- ChungLink (other kinds)
CREATE TABLE KM_CGNAE (
	cChungnum TEXT, cSamkiho TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT, cReceive TEXT,
	cBohum TEXT, cChungGubun TEXT, cChungDan TEXT, cJinGu TEXT, cBunya TEXT, cJinType TEXT,
	cIpGubun TEXT, cJinyymm TEXT, nGunsu INTEGER, mChong INTEGER, mBonin INTEGER,
	mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER, mJinChong INTEGER,
	mBohoonChung INTEGER, mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, dChaIlsu REAL,
	dChaDoctor REAL, dChaJisu REAL, mChasuChung INTEGER, cdChungday TEXT, cChungName TEXT,
	cJobName TEXT, cJobJumin TEXT, vcExmRecNum TEXT, cViExeCode TEXT, vcMemo TEXT, cChasu TEXT,
	cSend TEXT
);

-- MyungLink_KM
CREATE TABLE KM_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cJenggu TEXT, cChungGubun TEXT, cPreJubsunum TEXT, cPreIlyun TEXT, cPreJibul TEXT,
	cdIpwonil TEXT, cName TEXT, cJnum TEXT, cSujin TEXT, cJumin TEXT, nAge INTEGER,
	nYoyang INTEGER, nNewon INTEGER, vcNewon TEXT, cResult TEXT, mChong INTEGER, mBonin INTEGER,
	mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER, mDebul INTEGER,
	mJinChong INTEGER, mBohoonChung INTEGER, mBaekBoninChong INTEGER, mBohoonBonin INTEGER,
	mBaekUnderChong INTEGER, mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER,
	mBaekUnderBhChung INTEGER, cdGesiil TEXT, cJusang TEXT, cSusul TEXT, cKwamok TEXT,
	cLicense_Num TEXT, cChart TEXT, nGasanyul INTEGER, cHosPatientType TEXT, cHosConNum TEXT,
	cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT, cHosDoctor TEXT, cHosDoctor2 TEXT,
	cHosSimsaja TEXT, nDisCount INTEGER, cSimsaStep TEXT, mJojung1 INTEGER, mJojung2 INTEGER
);

-- SangLink_KM
CREATE TABLE KM_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cKwamok TEXT,
	cdGesiil TEXT, cLicense TEXT, cLicense_Num TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT
);

-- JinLink_KM
CREATE TABLE KM_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, mAmount INTEGER, cPlusMinus TEXT,
	cdChangeday TEXT, cLicense TEXT, vcLicense_Num TEXT, mGasanAmt REAL, cSusul TEXT,
	cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT, vcDanwi TEXT,
	vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT, cHosDoctor2 TEXT, cKwamok TEXT,
	cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER, mJojungGasan INTEGER, cSayu TEXT
);

-- SpecialLink_DRG (kind 2)
CREATE TABLE KM_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, nLine INTEGER, cCode TEXT,
	vcSpecial TEXT
);

-- ChungLink (other kinds)
CREATE TABLE PC_CGNAE (
	cChungnum TEXT, cSamkiho TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT, cReceive TEXT,
	cBohum TEXT, cChungGubun TEXT, cChungDan TEXT, cJinGu TEXT, cBunya TEXT, cJinType TEXT,
	cIpGubun TEXT, cJinyymm TEXT, nGunsu INTEGER, mChong INTEGER, mBonin INTEGER,
	mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER, mJinChong INTEGER,
	mBohoonChung INTEGER, mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, dChaIlsu REAL,
	dChaDoctor REAL, dChaJisu REAL, mChasuChung INTEGER, cdChungday TEXT, cChungName TEXT,
	cJobName TEXT, cJobJumin TEXT, vcExmRecNum TEXT, cViExeCode TEXT, vcMemo TEXT, cChasu TEXT,
	cSend TEXT
);

-- MyungLink_PC
CREATE TABLE PC_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cChungGubun TEXT, cPreJubsunum TEXT, cPreIlyun TEXT, cPreJibul TEXT, cdIpwonil TEXT,
	cdGesiil TEXT, cName TEXT, cJnum TEXT, cSujin TEXT, cJumin TEXT, nAge INTEGER, nYoyang INTEGER,
	nNewon INTEGER, vcNewon TEXT, cPath TEXT, cResult TEXT, cSuGubun TEXT, cBohoja TEXT,
	nTuIlsu INTEGER, nCheIlsu INTEGER, mChong INTEGER, mBonin INTEGER, mChung INTEGER,
	mJangae INTEGER, mDebul INTEGER, mUnPayChong INTEGER, mJinChong INTEGER, mBohoonChung INTEGER,
	mHangwiChong INTEGER, mYakdiff INTEGER, mBohoonBonin INTEGER, cJusang TEXT, cSusul TEXT,
	cKwamok TEXT, cLicense_Num TEXT, cChart TEXT, nGasanyul INTEGER, cHosPatientType TEXT,
	cHosConNum TEXT, cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT, cHosDoctor TEXT,
	cHosDoctor2 TEXT, cHosSimsaja TEXT, nDisCount INTEGER, cSimsaStep TEXT, mJojung1 INTEGER,
	mJojung2 INTEGER, mYakJojung INTEGER, nCheGunsu INTEGER
);

-- SangLink_PC
CREATE TABLE PC_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cKwamok TEXT,
	cLicense TEXT, cLicense_Num TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT
);

-- JinLink_PC
CREATE TABLE PC_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, nHwetu REAL, mAmount INTEGER,
	mBaseCost INTEGER, mYakdiff INTEGER, cdChangeday TEXT, cLicense TEXT, vcLicense_Num TEXT,
	mGasanAmt REAL, cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT,
	cEffectBunru TEXT, vcDanwi TEXT, vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT,
	cHosDoctor2 TEXT, cKwamok TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER,
	mJojungGasan INTEGER, mYakJojung INTEGER, cSayu TEXT
);

-- ChubangLink
CREATE TABLE PC_CBNAE (
	cChungnum TEXT, cIlyun TEXT, cChebangNum TEXT, nLine INTEGER, nIlsu INTEGER, nRepeat INTEGER,
	cGubun TEXT, cCode TEXT, nHwetu REAL, nIltu INTEGER, nChongtu INTEGER, mCost REAL,
	mAmount REAL, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT,
	vcDanwi TEXT, vcKukek TEXT, cHosCode TEXT, cKwamok TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT
);

-- SpecialLink
CREATE TABLE PC_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, cChebangnum TEXT, nLine INTEGER,
	cCode TEXT, vcSpecial TEXT
);

-- ChungLink kinds 4/5 (IA and IKM share the header table)
CREATE TABLE IA_CGNAE (
	cChungnum TEXT, cSamkiho TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT, cReceive TEXT,
	cGubun TEXT, cChungGubun TEXT, cJinyymm TEXT, cdChungday TEXT, cJinGu TEXT, cIpGubun TEXT,
	cIpJinGu TEXT, nIpGunsu INTEGER, nIpChung INTEGER, cWeJinGu TEXT, nWeGunsu INTEGER,
	nWeChung INTEGER, cIpCJinGu TEXT, nIpCGunsu INTEGER, nIpCChung INTEGER, cWeCJinGu TEXT,
	nWeCGunsu INTEGER, nWeCChung INTEGER, cIpHJinGu TEXT, nIpHGunsu INTEGER, nIpHChung INTEGER,
	cWeHJinGu TEXT, nWeHGunsu INTEGER, nWeHChung INTEGER, nGunsu INTEGER, mChung INTEGER,
	cChungName TEXT, cJobName TEXT, vcMemo TEXT, cChasu TEXT, cSend TEXT
);

-- ChungGanhoLinkS
CREATE TABLE IA_CGNAE_G (
	cChungnum TEXT, nLine INTEGER, cChungGigan TEXT, cGanhoLevel TEXT, cBdCaRate TEXT,
	nBedCnt INTEGER, nCareCnt INTEGER
);

-- MyungLinkS (its blank and 0 filler columns are named cSpaceN and nZeroN)
CREATE TABLE IA_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cGubun TEXT, cChungGubun TEXT, cPreJubsunum TEXT,
	cPreIlyun TEXT, cPreJibul TEXT, cName TEXT, cJumin TEXT, nAge INTEGER, cdApplyDay TEXT,
	vcEstName TEXT, cKwamok TEXT, cdGesiil TEXT, cJinGigan TEXT, nJinIlsu INTEGER,
	nTuIlsu INTEGER, vcNewon TEXT, cIcuIpwon TEXT, nIcuIpwonIlsu INTEGER, cJinGubun TEXT,
	cResult TEXT, cCaScope TEXT, mJeryo INTEGER, mHangwi INTEGER, mChung INTEGER,
	nGasanyul INTEGER, cSpace1 TEXT, cSpace2 TEXT, nZero1 INTEGER, nZero2 INTEGER,
	nCheIlsu INTEGER, nZero3 INTEGER, cSpace3 TEXT, cJusang TEXT, cSusul TEXT, cChart TEXT,
	nCheGunsu INTEGER
);

-- SangLinkS
CREATE TABLE IA_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cSpace TEXT
);

-- JinLinkS
CREATE TABLE IA_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	vcCodeName TEXT, cCheGigan TEXT, cJH TEXT, mCost REAL, nCheQty REAL, nCheIlsu INTEGER,
	mAmount INTEGER, cDentureRU TEXT, cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT,
	cSpace TEXT, mGasanAmt REAL, cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT,
	cEffectBunru TEXT, vcDanwi TEXT, vcKukek TEXT
);

-- ChubangLinkS
CREATE TABLE IA_CBNAE (
	cChungnum TEXT, cIlyun TEXT, cChebangNum TEXT, nLine INTEGER, nIlsu INTEGER, cGubun TEXT,
	cCode TEXT, vcCodeName TEXT, nHwetu REAL, nIltu INTEGER, nChongtu INTEGER, mCost REAL,
	mAmount REAL, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT,
	vcDanwi TEXT, vcKukek TEXT
);

-- SpecialLinkS
CREATE TABLE IA_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, cChebangnum TEXT, nLine INTEGER,
	cCode TEXT, vcSpecial TEXT
);

-- ChungGanhoLinkS (kind 5 loads the IA_CGNAE_G file into it)
CREATE TABLE IKM_CGNAE_G (
	cChungnum TEXT, nLine INTEGER, cChungGigan TEXT, cGanhoLevel TEXT, cBdCaRate TEXT,
	nBedCnt INTEGER, nCareCnt INTEGER
);

-- MyungLinkS_H
CREATE TABLE IKM_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cGubun TEXT, cChungGubun TEXT, cPreJubsunum TEXT,
	cPreIlyun TEXT, cPreJibul TEXT, cName TEXT, cJumin TEXT, nAge INTEGER, cdApplyDay TEXT,
	vcEstName TEXT, cKwamok TEXT, cdGesiil TEXT, cJinGigan TEXT, nJinIlsu INTEGER,
	nTuIlsu INTEGER, vcNewon TEXT, cIcuIpwon TEXT, nIcuIpwonIlsu INTEGER, cJinGubun TEXT,
	cResult TEXT, cCaScope TEXT, mJeryo INTEGER, mHangwi INTEGER, mChung INTEGER,
	nGasanyul INTEGER, cJusang TEXT, cSusul TEXT, cChart TEXT
);

-- SangLinkS
CREATE TABLE IKM_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cSpace TEXT
);

-- JinLinkS_H
CREATE TABLE IKM_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	vcCodeName TEXT, cCheGigan TEXT, cJH TEXT, mCost REAL, nCheQty REAL, nCheIlsu INTEGER,
	mAmount INTEGER, mGasanAmt REAL, cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT,
	cEffectCode TEXT, cEffectBunru TEXT, vcDanwi TEXT, vcKukek TEXT
);

-- SpecialLinkS_H
CREATE TABLE IKM_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, nLine INTEGER, cCode TEXT,
	vcSpecial TEXT
);

-- ChungLink kinds 6/7 (CAR and CKM)
CREATE TABLE CAR_CGNAE (
	cChungnum TEXT, cSamkiho TEXT, cJabo_code TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT,
	cReceive TEXT, cBohum TEXT, cChungGubun TEXT, cChungDan TEXT, cJinGu TEXT, cBunya TEXT,
	cJinType TEXT, cIpGubun TEXT, cJinyymm TEXT, nGunsu INTEGER, mJinChong INTEGER, mBonin INTEGER,
	mChung INTEGER, cdChungday TEXT, cChungName TEXT, cJobName TEXT, cJobJumin TEXT,
	cViExeCode TEXT, vcMemo TEXT, cChasu TEXT, cSend TEXT
);

-- MyungLink
CREATE TABLE CAR_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cJenggu TEXT, cChungGubun TEXT, cPreJubsunum TEXT, cPreIlyun TEXT, cPreJibul TEXT,
	cdIpwonil TEXT, cName TEXT, cJnum TEXT, cSujin TEXT, cJumin TEXT, nAge INTEGER,
	nYoyang INTEGER, nNewon INTEGER, vcNewon TEXT, cPath TEXT, cResult TEXT, mChong INTEGER,
	mBonin INTEGER, mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER,
	mDebul INTEGER, mJinChong INTEGER, mBohoonChung INTEGER, mYakdiff INTEGER, mSujinChong INTEGER,
	mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, cdGesiil TEXT,
	cJusang TEXT, cSusul TEXT, cKwamok TEXT, cLicense_Num TEXT, cChart TEXT, nGasanyul INTEGER,
	cHosPatientType TEXT, cHosConNum TEXT, cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT, cHosSimsaja TEXT, nDisCount INTEGER, cSimsaStep TEXT,
	mJojung1 INTEGER, mJojung2 INTEGER, mYakJojung INTEGER, vcMemo TEXT, nCheIlsu INTEGER,
	nCheGunsu INTEGER
);

-- SangLink
CREATE TABLE CAR_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cKwamok TEXT,
	cDetailKwamok TEXT, cdGesiil TEXT, cLicense TEXT, cLicense_Num TEXT, cDentureRU TEXT,
	cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT
);

-- JinLink
CREATE TABLE CAR_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, nHwetu REAL, mAmount INTEGER,
	mBaseCost INTEGER, mYakdiff INTEGER, cdChangeday TEXT, cLicense TEXT, vcLicense_Num TEXT,
	cDentureRU TEXT, cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, mGasanAmt REAL,
	cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT, vcDanwi TEXT,
	vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT, cHosDoctor2 TEXT, cKwamok TEXT,
	cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER, mJojungGasan INTEGER,
	mYakJojung INTEGER, cSayu TEXT
);

-- ChubangLink
CREATE TABLE CAR_CBNAE (
	cChungnum TEXT, cIlyun TEXT, cChebangNum TEXT, nLine INTEGER, nIlsu INTEGER, nRepeat INTEGER,
	cGubun TEXT, cCode TEXT, nHwetu REAL, nIltu INTEGER, nChongtu INTEGER, mCost REAL,
	mAmount REAL, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT,
	vcDanwi TEXT, vcKukek TEXT, cHosCode TEXT, cKwamok TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT
);

-- SpecialLink
CREATE TABLE CAR_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, cChebangnum TEXT, nLine INTEGER,
	cCode TEXT, vcSpecial TEXT
);

-- MyungLink
CREATE TABLE CKM_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cJenggu TEXT, cChungGubun TEXT, cPreJubsunum TEXT, cPreIlyun TEXT, cPreJibul TEXT,
	cdIpwonil TEXT, cName TEXT, cJnum TEXT, cSujin TEXT, cJumin TEXT, nAge INTEGER,
	nYoyang INTEGER, nNewon INTEGER, vcNewon TEXT, cPath TEXT, cResult TEXT, mChong INTEGER,
	mBonin INTEGER, mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mJangae INTEGER,
	mDebul INTEGER, mJinChong INTEGER, mBohoonChung INTEGER, mYakdiff INTEGER, mSujinChong INTEGER,
	mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, cdGesiil TEXT,
	cJusang TEXT, cSusul TEXT, cKwamok TEXT, cLicense_Num TEXT, cChart TEXT, nGasanyul INTEGER,
	cHosPatientType TEXT, cHosConNum TEXT, cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT, cHosSimsaja TEXT, nDisCount INTEGER, cSimsaStep TEXT,
	mJojung1 INTEGER, mJojung2 INTEGER, mYakJojung INTEGER, vcMemo TEXT, nCheIlsu INTEGER,
	nCheGunsu INTEGER
);

-- SangLink
CREATE TABLE CKM_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cKwamok TEXT,
	cDetailKwamok TEXT, cdGesiil TEXT, cLicense TEXT, cLicense_Num TEXT, cDentureRU TEXT,
	cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT
);

-- JinLink
CREATE TABLE CKM_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, nHwetu REAL, mAmount INTEGER,
	mBaseCost INTEGER, mYakdiff INTEGER, cdChangeday TEXT, cLicense TEXT, vcLicense_Num TEXT,
	cDentureRU TEXT, cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, mGasanAmt REAL,
	cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT, vcDanwi TEXT,
	vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT, cHosDoctor2 TEXT, cKwamok TEXT,
	cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER, mJojungGasan INTEGER,
	mYakJojung INTEGER, cSayu TEXT
);

-- SpecialLink
CREATE TABLE CKM_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, cChebangnum TEXT, nLine INTEGER,
	cCode TEXT, vcSpecial TEXT
);

-- ChungLink kind 8 (no cIpGubun)
CREATE TABLE DRG_CGNAE (
	cChungnum TEXT, cSamkiho TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT, cReceive TEXT,
	cBohum TEXT, cChungGubun TEXT, cChungDan TEXT, cJinGu TEXT, cBunya TEXT, cJinType TEXT,
	cJinyymm TEXT, nGunsu INTEGER, mChong INTEGER, mBonin INTEGER, mSelfOver INTEGER,
	mChung INTEGER, mSupport INTEGER, mJangae INTEGER, mJinChong INTEGER, mBohoonChung INTEGER,
	mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, dChaIlsu REAL,
	dChaDoctor REAL, dChaJisu REAL, mChasuChung INTEGER, cdChungday TEXT, cChungName TEXT,
	cJobName TEXT, cJobJumin TEXT, vcExmRecNum TEXT, cViExeCode TEXT, vcMemo TEXT, cChasu TEXT,
	cSend TEXT
);

-- MyungLink_DRG
CREATE TABLE DRG_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cChungGubun TEXT, cPreJubsunum TEXT, cPreIlyun TEXT, cPreJibul TEXT, cName TEXT, cJnum TEXT,
	cSujin TEXT, cJumin TEXT, nAge INTEGER, cResult TEXT, nYoyang INTEGER, nNewon INTEGER,
	cPath TEXT, cIPath TEXT, cDrgNum TEXT, cDrgBugaCode TEXT, mChong INTEGER, mBonin INTEGER,
	mSelfOver INTEGER, mChung INTEGER, mSupport INTEGER, mHangwiChong INTEGER, mJangae INTEGER,
	mDebul INTEGER, mBhBaekBonin INTEGER, mUnPayChong INTEGER, mJinChong INTEGER,
	mBohoonChung INTEGER, mBaekBoninChong INTEGER, mBohoonBonin INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, cdGesiil TEXT,
	cJusang TEXT, cSusul TEXT, cKwamok TEXT, cLicense_Num TEXT, cChart TEXT, nGasanyul INTEGER,
	cHosPatientType TEXT, cHosConNum TEXT, cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT, cHosSimsaja TEXT, nDisCount INTEGER, cSimsaStep TEXT,
	mJojung1 INTEGER, mJojung2 INTEGER
);

-- SangLink_DRG
CREATE TABLE DRG_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cKwamok TEXT,
	cdGesiil TEXT, cLicense TEXT, cLicense_Num TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT
);

-- JinLink_DRG (alDjin)
CREATE TABLE DRG_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cCode TEXT
);

-- SpecialLink_DRG
CREATE TABLE DRG_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, nLine INTEGER, cCode TEXT,
	vcSpecial TEXT
);

-- JinLink_DRG_H (alJJin)
CREATE TABLE DRG_JRNAE_H (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, nHwetu REAL, mAmount INTEGER,
	cdChangeday TEXT, cLicense TEXT, vcLicense_Num TEXT, mGasanAmt REAL, cSusul TEXT,
	cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT, vcDanwi TEXT,
	vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT, cHosDoctor2 TEXT, cKwamok TEXT,
	cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER, mJojungGasan INTEGER, cSayu TEXT
);

-- ChungLink kind 9
CREATE TABLE PG_CGNAE (
	cChungnum TEXT, cSamkiho TEXT, cVersion TEXT, cMversion TEXT, cSusik TEXT, cReceive TEXT,
	cBohum TEXT, cChungGubun TEXT, cChungDan TEXT, cJinGu TEXT, cBunya TEXT, cJinType TEXT,
	cJinyymm TEXT, nGunsu INTEGER, mChong INTEGER, mBonin INTEGER, mSelfOver INTEGER,
	mChung INTEGER, mSupport INTEGER, mJangae INTEGER, mJinChong INTEGER, mBohoonChung INTEGER,
	mBaekBoninChong INTEGER, mBaekUnderChong INTEGER, mBaekUnderBonin INTEGER,
	mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, dChaIlsu REAL, dChaDoctor REAL,
	dChaJisu REAL, mChasuChung INTEGER, cdChungday TEXT, cChungName TEXT, cJobName TEXT,
	cJobJumin TEXT, vcExmRecNum TEXT, cViExeCode TEXT, vcMemo TEXT, cChasu TEXT, cSend TEXT
);

-- MyungLink_PG
CREATE TABLE PG_MYNAE (
	cChungnum TEXT, cIlyun TEXT, cSusik TEXT, cBojangKiho TEXT, cBohoJonggu TEXT, cGongsang TEXT,
	cJenggu TEXT, cHwanjaBun TEXT, cDrgNum TEXT, cChungGubun TEXT, cPreJubsunum TEXT,
	cPreIlyun TEXT, cPreJibul TEXT, cdIpwonil TEXT, cName TEXT, cJnum TEXT, cSujin TEXT,
	cJumin TEXT, nAge INTEGER, cChart TEXT, nYoyang INTEGER, nNewon INTEGER, vcNewon TEXT,
	cPath TEXT, cResult TEXT, mChong INTEGER, mBonin INTEGER, mSelfOver INTEGER, mChung INTEGER,
	mSupport INTEGER, mJangae INTEGER, mDebul INTEGER, mJinChong INTEGER, mBohoonChung INTEGER,
	mYakdiff INTEGER, mSujinChong INTEGER, mBaekBoninChong INTEGER, mBaekUnderChong INTEGER,
	mBaekUnderBonin INTEGER, mBaekUnderChung INTEGER, mBaekUnderBhChung INTEGER, mPogwal INTEGER,
	mHangwiChong INTEGER, mPogwalChong INTEGER, mPrePogwal INTEGER, mPrePogwalChong INTEGER,
	cdGesiil TEXT, cJusang TEXT, cSusul TEXT, cKwamok TEXT, cLicense_Num TEXT, nGasanyul INTEGER,
	cHosPatientType TEXT, cHosConNum TEXT, cHosType TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT, cHosSimsaja TEXT, nDisCount INTEGER, cSimsaStep TEXT,
	mJojung1 INTEGER, mJojung2 INTEGER, mYakJojung INTEGER, nCheIlsu INTEGER, nCheGunsu INTEGER
);

-- SangLink_PG
CREATE TABLE PG_MSANG (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cSangGbn TEXT, cSang TEXT, cSangYN TEXT,
	cKwamok TEXT, cDetailKwamok TEXT, cdGesiil TEXT, cLicense TEXT, cLicense_Num TEXT,
	cDentureRU TEXT, cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT, cHosKwamok TEXT,
	cHosGroupKwamok TEXT
);

-- JinLink_PG
CREATE TABLE PG_JRNAE (
	cChungnum TEXT, cIlyun TEXT, nLine INTEGER, cHang TEXT, cMok TEXT, cGubun TEXT, cCode TEXT,
	cJH TEXT, mCost REAL, nIltu REAL, nChongtu INTEGER, nHwetu REAL, mAmount INTEGER,
	mBaseCost INTEGER, mYakdiff INTEGER, nBSRate REAL, cdChangeday TEXT, cLicense TEXT,
	vcLicense_Num TEXT, cDentureRU TEXT, cDentureLU TEXT, cDentureRL TEXT, cDentureLL TEXT,
	mGasanAmt REAL, cSusul TEXT, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT,
	cEffectBunru TEXT, vcDanwi TEXT, vcKukek TEXT, cHosGubun TEXT, cHosCode TEXT, cHosDoctor TEXT,
	cHosDoctor2 TEXT, cKwamok TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT, mJojung INTEGER,
	mJojungGasan INTEGER, mYakJojung INTEGER, cSayu TEXT
);

-- ChubangLink
CREATE TABLE PG_CBNAE (
	cChungnum TEXT, cIlyun TEXT, cChebangNum TEXT, nLine INTEGER, nIlsu INTEGER, nRepeat INTEGER,
	cGubun TEXT, cCode TEXT, nHwetu REAL, nIltu INTEGER, nChongtu INTEGER, mCost REAL,
	mAmount REAL, cTuyeRoute TEXT, cATCCode TEXT, cEffectCode TEXT, cEffectBunru TEXT,
	vcDanwi TEXT, vcKukek TEXT, cHosCode TEXT, cKwamok TEXT, cHosKwamok TEXT, cHosGroupKwamok TEXT,
	cHosDoctor TEXT, cHosDoctor2 TEXT
);

-- SpecialLink
CREATE TABLE PG_SPECIAL (
	cChungnum TEXT, cIlyun TEXT, nIndexNum INTEGER, cDanwi TEXT, cChebangnum TEXT, nLine INTEGER,
	cCode TEXT, vcSpecial TEXT
);
