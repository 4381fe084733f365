/*
 * Checks the master-data layer after an engine-mode load: lookups answered through a separately
 * built clsLoadBase, the bsubs file read in local mode, name search over the disease file, and
 * user settings that survive a reload. The tests change process-wide TrPublic settings, so they
 * share the TrPublic collection, and the local-mode test restores blLocal in a finally block.
 */
using System;
using BizLoadBase;
using BizMasterObject;
using Torvero;
using Xunit;

namespace SmartCheck.Tests
{
    // TrPublic.AppPath is process-wide: tests that set it share this collection so they don't run at once.
    [Collection("TrPublic")]
    public class MasterDataTests
    {
        /// <summary>
        /// Loads the masters as the engine does, into a new work folder from TestWork.New, and
        /// returns the loader.
        /// </summary>
        private static clsLoadBase LoadAsEngine() => TestWork.EngineMode(TestWork.New("master"));

        [Fact]
        public void MasterData_LoadedOnce_AnswersEveryInstance()
        {
            LoadAsEngine();
            clsLoadBase clsRemote = new clsLoadBase();   // remoting builds its own instance

            // LoadBSuga returns its rows as a serialized message that is turned back into an
            // array, two rows for AA154; an unknown code gives an empty array, and an unknown
            // message code gives null.
            STRUCT_GM_BSUGA[] suga = TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BSUGA>(clsRemote.LoadBSuga("AA154", ""));
            Assert.Equal(2, suga.Length);
            Assert.Equal("초진진찰료-의원", suga[0].vcName);
            Assert.Equal(18410, suga[0].mCost);
            Assert.Equal(55, TrFuncs.DeserializeMsg<STRUCT_GM_BYAKA>(clsRemote.get_yaka_master("642102570", "20240601")).mCost);

            STRUCT_EM_BRULM msg = TrFuncs.DeserializeMsg<STRUCT_EM_BRULM>(clsRemote.get_master_msg('2', "09070302", "20260105"));
            Assert.Equal("의약품 투여일수 확인", msg.vcChName);
            Assert.Contains(TrFuncs.ArrayDeserializeMsg<STRUCT_GC_MONTH>(clsRemote.get_Holiday("*")), x => x.cdDate == "20260301");

            Assert.Null(clsRemote.get_master_msg('1', "99999901", ""));
            Assert.Empty(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BSUGA>(clsRemote.LoadBSuga("ZZ999", "")));
        }

        [Fact]
        public void Bsubs_IsReadFromItsFileInLocalModeToo()
        {
            TrPublic.AppPath = TestWork.Dir;
            TrPublic.loginInfo.blLocal = true;
            // blLocal is reset in finally, so a failed assertion does not leave later tests in
            // local mode.
            try { Assert.NotEmpty(new clsBsubs().get_master_bsubs("642102570")); }
            finally { TrPublic.loginInfo.blLocal = false; }
        }

        [Fact]
        public void NameSearch_FindsCodesAtBlockStartAndInLastBlock()
        {
            TrPublic.AppPath = TestWork.Dir;
            TrPublic.loginInfo.blLocal = false;
            clsDisease clsSang = new clsDisease();
            // "급성" begins J00's block at byte 0 and lies inside K358's, the last block.
            try { Assert.Equal(new[] { "J00", "K358" }, clsSang.Like_LoadFile("급성", "1").ConvertAll(x => x.cSang)); }
            finally { clsSang.Dispose(); }
        }

        [Fact]
        public void UserSet_IsWrittenAndReadBack()
        {
            clsLoadBase clsLoad = LoadAsEngine();
            Assert.True(clsLoad.set_userset("1", "09070301", false));
            Assert.True(LoadAsEngine().get_userset_exists("1", "09070301"));   // re-read from the file

            // True as the third argument removes the entry, so a fresh load no longer finds it.
            Assert.True(clsLoad.set_userset("1", "09070301", true));
            Assert.False(LoadAsEngine().get_userset_exists("1", "09070301"));
        }
    }
}
