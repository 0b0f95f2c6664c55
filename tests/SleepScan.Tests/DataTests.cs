/*
 * Tests for the stored-data side: loading nights from a user's PC folder, saving a memo and a
 * check status beside a night, converting raw recording names, moving an analysed recording on a
 * card, the Des round trip, and writing then reading the cfg file. The constructor gives
 * ConfigControl's shared PC config a fresh random CID under a new temp folder, and Dispose clears
 * it again. Because of this, every test starts from a known ConfigControl state, and each night it
 * writes lands in the folder that Sleep.Load(0) reads.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SleepScan.Tests
{
    // The sleep-data layer (Sleep), the password cipher (Des) and the cfg file (ConfigFile).
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Sleep folder of the user at index 0. Write puts files here, and Load(0) reads the same
        /// place.
        /// </summary>
        readonly string dir;

        // User 1's PC folder, reached as the program reaches it (ConfigControl._configPC).
        public DataTests()
        {
            // Clearing first keeps a CID left by an earlier test from reaching this one.
            ConfigControl.Clear();
            ConfigControl._configPC.SetCID(Guid.NewGuid().ToString("N"), Ui.TempDir() + "\\");
            ConfigControl._configPC.Update();
            dir = ConfigControl.GetSleepFilePathInPC(0);
        }

        public void Dispose() { ConfigControl.Clear(); }

        /// <summary>
        /// Lines are joined with "\n" only, so the loader is exercised on LF-only files.
        /// </summary>
        void Write(string name, params string[] lines) { File.WriteAllText(dir + "\\" + name, string.Join("\n", lines)); }

        /// <summary>
        /// Load(1) reads the second user, whose folder is never created.
        /// </summary>
        static Sleep Load(int user = 0) { var s = new Sleep(); s.Load(user); return s; }

        [Fact]
        public void Load_OldestFirst_DefaultsAndSidecars_SkipsBadFiles()
        {
            // The mix covers a T-prefixed .spd, an .spp with a comment line, a blank line and
            // unknown keys, that night's .memo and .chk sidecars, a night without STAGE, one whose
            // A01 cannot be read as a date, and a .txt file.
            Write("T20261206230000.spd", "A01,2026/12/06 23:00:00", "A02,2026/12/07 06:00:00", "STAGE,1234");
            Write("S20261205230000.spp", "# night", "", "A01,2026/12/05 23:00:00", "A02,2026/12/06 06:00:00",
                "A03,2026/12/05 23:30:00", "A04,2026/12/06 05:30:00", "B01,80", "E03,-2.5", "XX9,1", "STAGE,421", "UNEXIST,100");
            Write("S20261205230000.memo", "よく眠れた");
            Write("S20261205230000.chk", "5");
            Write("S20261204230000.spd", "A01,2026/12/04 23:00:00", "A02,2026/12/05 06:00:00");    // no STAGE
            Write("S20261203230000.spd", "A01,yesterday", "A02,2026/12/04 06:00:00", "STAGE,1");  // unreadable
            Write("S20261202230000.txt", "A01,2026/12/02 23:00:00", "A02,2026/12/03 06:00:00", "STAGE,1");

            var nights = Load().sleep_data;
            // Only two nights survive, oldest first. The night without STAGE, the one with the
            // unreadable A01 and the .txt file are all left out.
            Assert.Equal(new[] { "S20261205230000.spp", "T20261206230000.spd" }, nights.Select(n => n.file_name));

            var a = nights[0];
            Assert.Equal(new DateTime(2026, 12, 5, 23, 30, 0), a.A03);
            Assert.Equal(80, a.B01);
            Assert.Equal(-2.5, a.E03);
            // The UNEXIST value is kept as the text "100", not as a number.
            Assert.Equal("100", a.unexist);
            Assert.Equal("よく眠れた", a.memo);
            Assert.Equal(5, a.chkStatus);
            // file_path is the folder and the file name joined with a backslash.
            Assert.Equal(dir + "\\S20261205230000.spp", a.file_path);

            var b = nights[1];
            // When A03 and A04 are missing they default to A01 and A02, and unexist defaults to
            // "0000".
            Assert.Equal(b.A01, b.A03);
            Assert.Equal(b.A02, b.A04);
            Assert.Equal("0000", b.unexist);
            // stage_len is the number of characters in the STAGE value, here 4 for "1234".
            Assert.Equal(4, b.stage_len);
            // For A01 at 23:00 on 12/06, sokutei_hiduke is that same calendar day.
            Assert.Equal(new DateTime(2026, 12, 6), b.sokutei_hiduke);
            Assert.Equal(0, b.B01);
            Assert.Equal(0.0, b.E03);
            Assert.Equal("", b.memo);
            Assert.Equal(0, b.chkStatus);
        }

        [Fact]
        public void Load_MissingFolderGivesEmptyList()
        {
            // A folder that does not exist gives an empty list, not an exception.
            Assert.Empty(Load(1).sleep_data);
        }

        [Fact]
        public void SavedMemoAndCheckStatusAreLoadedAgain()
        {
            Write("S20261205230000.spd", "A01,2026/12/05 23:00:00", "A02,2026/12/06 06:00:00", "STAGE,12");
            Write("S20261205230000.memo", "old");
            var sleep = Load();
            // The new memo replaces "old", and its CRLF and non-ASCII text must come back byte for
            // byte. The status is written as the text "9" and read back as the int 9.
            sleep.SaveMemo(sleep.sleep_data[0].file_path, "メモ\r\n二行目");
            sleep.SaveChkStatus(sleep.sleep_data[0].file_path, "9");

            var night = Load().sleep_data.Single();
            Assert.Equal("メモ\r\n二行目", night.memo);
            Assert.Equal(9, night.chkStatus);
        }

        [Fact]
        public void RawNamesOfBothModelsConvertToStdNames()
        {
            string name = "";
            // The expected names keep the extension and turn the raw stem into a date-stamped one.
            // The 501 converter writes a lowercase "s" for both "s" and "S", while the 503
            // converter keeps "T".
            Assert.True(Common.Format503StdfileName("T1AC1BE4.nstd", ref name));
            Assert.Equal("T202612052300.nstd", name);
            Assert.True(Common.Format501StdfileName("s1AC1BE4.std", ref name));
            Assert.Equal("s202612052300.std", name);
            Assert.True(Common.Format501StdfileName("S1AC1BE4.nstd", ref name));
            Assert.Equal("s202612052300.nstd", name);
            // A .dat name is accepted by the 503 converter too; only the return value is checked
            // here.
            Assert.True(Common.Format503StdfileName("T1AC1BE4.dat", ref name));
        }

        // The analysed recording is moved to the card's analyzed folder; when that folder can't be
        // made (キャンセル on the program's retry message), the recording stays where it was.
        [Fact]
        public void FailedMoveToAnalyzedFolderKeepsTheRecording()
        {
            var card = Ui.TempDir();
            var sd = new UserConfig(true);
            sd.ReadCID(card + "\\" + ConfigControl.PATH_INFO, Guid.NewGuid().ToString("N"));
            var dat = Path.Combine(card, "T1AC1BE4.dat");
            File.WriteAllText(dat, "0");
            // The program's backslash path is turned into forward slashes so GetDirectoryName can
            // split it on systems where '\' is no separator. The analyzed folder is a sibling of
            // the user's sleep folder.
            var analyzed = Path.GetDirectoryName(sd.GetSleepFilePath(0).Replace('\\', '/')) + "/analyzed";
            Directory.CreateDirectory(Path.GetDirectoryName(analyzed));
            File.WriteAllText(analyzed, "");   // a file where the folder should be
            // The timer ticks on the UI thread inside the retry message box's modal loop, clicking
            // every button labelled "Cancel" so the move gives up instead of blocking the test.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
                    f.Controls.OfType<System.Windows.Forms.Button>().Where(b => b.Text == "Cancel").ToList().ForEach(b => b.PerformClick());
            };
            t.Start();
            // The move reports failure, and the next assertion checks that the recording was not
            // deleted or moved.
            Assert.False(sd.MoveAnalyzedDatFile(0, dat));
            t.Dispose();
            Assert.True(File.Exists(dat));
            Directory.Delete(card, true);
        }

        [Fact]
        public void Des_RoundTrip()
        {
            // Encrypt must change the text and Decrypt must invert it, including for an empty
            // password.
            Assert.NotEqual("pw1", Des.Encrypt("pw1"));
            Assert.Equal("pw1", Des.Decrypt(Des.Encrypt("pw1")));
            Assert.Equal("", Des.Decrypt(Des.Encrypt("")));
        }

        [Fact]
        public void CfgWrittenIsReadBackWithPasswordEncrypted()
        {
            // Four flags are set; SdCardFourUsers and SdRawDataDelete keep their defaults.
            var cfg = new UserConfig(false) { AutoAnalysis = true, SdResultDataStore = true, WriteAlertEnable = true, AlertEnable = true };
            cfg.data[0] = new UserData { name = "taro", pass = "pw1", sex = "man", birth = new DateTime(1980, 1, 2) };
            var path = Path.Combine(Ui.TempDir(), ConfigControl.CONFIG_FILENAME);
            Assert.True(new ConfigFile().WriteCfgFile(path, cfg));
            // The password is stored encrypted, so its plain text must not appear in the file.
            Assert.DoesNotContain("pw1", File.ReadAllText(path));

            var back = new UserConfig(false);
            Assert.True(new ConfigFile().ReadCfgFile(path, ref back));
            var u = back.data[0];
            Assert.Equal(new object[] { "taro", "pw1", "man", new DateTime(1980, 1, 2) }, new object[] { u.name, u.pass, u.sex, u.birth });
            // The two untouched flags read back false and the three checked set flags read back
            // true; WriteAlertEnable is not checked.
            Assert.Equal(new[] { false, true, false, true, true }, new[] { back.SdCardFourUsers, back.AutoAnalysis, back.SdRawDataDelete, back.SdResultDataStore, back.AlertEnable });
        }
    }
}
