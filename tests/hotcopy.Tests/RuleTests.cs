// The rules that the jobs rest on: copy conditions, name patterns, the copy and save options,
// WriteConfig, Refresh's warnings and the licence check in limited mode.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalmeTix;
using RalmeTix.hotcopy;
using Xunit;
using MainWindow = RalmeTix.hotcopy.MainWindow;

namespace hotcopy.Tests
{
    /// <summary>
    /// These tests share the "started" fixture and collection with JobTests, so none of them runs
    /// at the same time as a test in JobTests.
    /// </summary>
    [Collection("started")]
    public class RuleTests
    {
        /// <summary>
        /// Scan runs one GetFiles scan into a checkbox ListView with condition reflection on, after
        /// set has adjusted the switches, and returns the sorted names joined by commas. Passing
        /// checkedOnly as false returns every listed row, so name filters can be tested apart from
        /// pre-checking.
        /// </summary>
        static string Scan(string from, string to, Action<GetFiles> set, bool checkedOnly = true)
        {
            var g = new GetFiles { CopyFromAddress = from, CopyToAddress = to, CopyConditionReflectionOn = true };
            set(g);
            var list = new ListView { CheckBoxes = true };
            g.Execute(list);
            return string.Join(",", Ui.Names(list, checkedOnly).OrderBy(n => n));
        }

        [Fact]
        public void CopyConditionsCheckAbsentFilesAndThoseOfAnotherSizeOrDate()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "new.txt", 10);
            Ui.Put(from, "big.txt", 20); Ui.Put(to, "big.txt", 10);
            Ui.Put(from, "small.txt", 5); Ui.Put(to, "small.txt", 10);
            Ui.Put(from, "same.txt", 10); Ui.Put(to, "same.txt", 10);
            Ui.Put(from, "newer.txt", 10, Ui.Day.AddHours(1)); Ui.Put(to, "newer.txt", 10);
            Ui.Put(from, "older.txt", 10, Ui.Day.AddHours(-1)); Ui.Put(to, "older.txt", 10);
            Action<GetFiles> both = g => { g.CopyToNoExistOn = true; g.CopyToExistOn = true; };

            // Kind 0 checks files that are larger at the source (big.txt, 20 > 10). new.txt is
            // checked because it is absent from the destination.
            Assert.Equal("big.txt,new.txt", Scan(from, to, g => { both(g); g.SizeDiffOn = true; g.SizeDiffKind = 0; }));
            // Kind 1 checks the smaller source file, and kind 2 checks either size difference.
            Assert.Equal("new.txt,small.txt", Scan(from, to, g => { both(g); g.SizeDiffOn = true; g.SizeDiffKind = 1; }));
            Assert.Equal("big.txt,new.txt,small.txt", Scan(from, to, g => { both(g); g.SizeDiffOn = true; g.SizeDiffKind = 2; }));
            // The date kinds work the same way: kind 0 picks the source file an hour newer, and
            // kind 1 the one an hour older.
            Assert.Equal("new.txt,newer.txt", Scan(from, to, g => { both(g); g.UpdateDateDiffOn = true; g.UpdateDateDiffKind = 0; }));
            Assert.Equal("new.txt,older.txt", Scan(from, to, g => { both(g); g.UpdateDateDiffOn = true; g.UpdateDateDiffKind = 1; }));
            // Without a condition every existing file counts; without their switches none does.
            Assert.Equal("big.txt,new.txt,newer.txt,older.txt,same.txt,small.txt", Scan(from, to, both));
            // With only CopyToExistOn set, the absent new.txt is not checked.
            Assert.Equal("big.txt,small.txt", Scan(from, to, g => { g.CopyToExistOn = true; g.SizeDiffOn = true; g.SizeDiffKind = 2; }));
            Assert.Equal("new.txt", Scan(from, to, g => { g.CopyToNoExistOn = true; g.SizeDiffOn = true; g.SizeDiffKind = 2; }));
            // With condition reflection off, every row stays unchecked whatever the switches say.
            Assert.Equal("", Scan(from, to, g => { both(g); g.CopyConditionReflectionOn = false; }));
        }

        [Fact]
        public void NamePatternsTakeWildcardListsToIncludeAndExclude()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            foreach (string name in new[] { "a.txt", "b.xml", "big.dat", "c.pdb", "notes.txt.bak", "xbig.dat" })
                Ui.Put(from, name, 1);

            // The pattern becomes ".*\.txt$|^b.g\..*": the "$" keeps notes.txt.bak out and the "^"
            // keeps xbig.dat out.
            Assert.Equal("a.txt,big.dat", Scan(from, to, g => { g.NameSelectOn = true; g.NameSelectText = "*.txt;b?g.*"; }, false));
            // The trailing ";" yields ".*\.xml$|^.*\.pdb$|^$". Its last alternative matches only
            // an empty name, so only b.xml and c.pdb are excluded.
            Assert.Equal("a.txt,big.dat,notes.txt.bak,xbig.dat", Scan(from, to, g => { g.NameNoSelectOn = true; g.NameNoSelectText = "*.xml;*.pdb;"; }, false));
            Assert.Equal("a.txt", Scan(from, to, g => {
                g.NameSelectOn = true; g.NameSelectText = "*.txt;*.xml";
                // Exclusion applies after inclusion: *.txt;*.xml admits a.txt and b.xml, then
                // ?.xml drops b.xml.
                g.NameNoSelectOn = true; g.NameNoSelectText = "?.xml";
            }, false));
            // A list given whole: each pattern is anchored at both ends, and "$" and "^" are plain characters.
            var regex = new System.Text.RegularExpressions.Regex(new StringForRegexEasy().ChangeFileString("a.txt;b$^.*;c.xml"));
            // The list becomes "^a\.txt$|^b\$\^\..*$|^c\.xml$", so a.txt.bak fails at "$" and
            // xc.xml fails at "^".
            Assert.Equal(new[] { "a.txt", "b$^.dat", "c.xml" }, new[] { "a.txt", "a.txt.bak", "b$^.dat", "c.xml", "xc.xml" }.Where(n => regex.IsMatch(n)));
        }

        [Fact]
        public void RefreshWarnsAndScansNothingWithoutTwoDistinctFolders()
        {
            // missing is a path under from that is never created.
            string from = Ui.NewDir(), to = Ui.NewDir(), missing = Path.Combine(from, "missing");
            Ui.Put(from, "a.txt", 1);
            MainWindow w = Ui.Open();
            ListView list = Ui.Get<ListView>(w, "lsvCopyFromFiles");
            Assert.Equal(new[] { "コピー元アドレスが正しくありません。" }, Ui.Refresh(w, missing, to, Ui.Ok));
            Assert.Equal(new[] { "コピー先アドレスが正しくありません。" }, Ui.Refresh(w, from, missing, Ui.Ok));
            Assert.Equal(new[] { "コピー元とコピー先アドレスは同じにできません。" }, Ui.Refresh(w, from, from, Ui.Ok));
            // A trailing separator still counts as the same folder.
            Assert.Equal(new[] { "コピー元とコピー先アドレスは同じにできません。" }, Ui.Refresh(w, from, from + Path.DirectorySeparatorChar, Ui.Ok));
            Assert.Empty(list.Items);
            // A rejected Refresh adds nothing to the source-address history.
            Assert.Empty(Ui.Get<ComboBox>(w, "cboFromAddress").Items);
            w.Close();
        }

        [Fact]
        public void CopyOptionsDeleteFirstKeepTheSelectionAndAskNothing()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "a.txt", 10);
            Ui.Put(to, "stray.txt", 10);
            MainWindow w = Ui.Open();
            Ui.Refresh(w, from, to);
            // These options are static and shared, so the finally block below sets them back to
            // false whatever the outcome.
            OptionValue._gCopyBeforeCopyToFolderFileDeleteOn = OptionValue._gCopyBeforeFileSelectionKeepOn = true;
            OptionValue._gCopyClickQuestionMessageUnshowOn = OptionValue._gCopyAfterEndMessageUnshowOn = true;
            try {
                // With both message options on, the copy shows no message box at all.
                Assert.Empty(Ui.Run(Ui.Get<Button>(w, "cmdCopy").PerformClick));
            } finally {
                OptionValue._gCopyBeforeCopyToFolderFileDeleteOn = OptionValue._gCopyBeforeFileSelectionKeepOn = false;
                OptionValue._gCopyClickQuestionMessageUnshowOn = OptionValue._gCopyAfterEndMessageUnshowOn = false;
            }
            // stray.txt was deleted before the copy, leaving only the copied file.
            Assert.Equal(new[] { "a.txt" }, Directory.GetFiles(to).Select(Path.GetFileName));
            // The selection-keep option leaves a.txt checked after the copy.
            Assert.Equal(new[] { "a.txt" }, Ui.Names(Ui.Get<ListView>(w, "lsvCopyFromFiles"), true));
            w.Close();
        }

        [Fact]
        public void SaveOptionsLeaveOutSearchConditionsAndCopyTargets()
        {
            // The saved values are read before the test so they can be compared after closing.
            string search = Ui.Setting("txtNameSelect.Text"), target = Ui.Setting("chkCopyToExistOn.Checked");
            string from = Ui.NewDir();
            MainWindow w = Ui.Open();
            OptionValue._gApplicationEndSearchConditionUnsaveOn = OptionValue._gApplicationEndCopyObjectUnsaveOn = true;
            Ui.Get<ComboBox>(w, "cboFromAddress").Text = from;
            Ui.Get<TextBox>(w, "txtNameSelect").Text = "*." + Guid.NewGuid().ToString("N");
            // The checkbox is flipped away from its saved value, so an unwanted save would show up
            // as a change.
            Ui.Get<CheckBox>(w, "chkCopyToExistOn").Checked = target != "True";
            w.Close();
            // The address is still saved; only search conditions and copy targets are left out.
            Assert.Equal(from, Ui.Setting("cboFromAddress.Text"));
            Assert.Equal(search, Ui.Setting("txtNameSelect.Text"));
            Assert.Equal(target, Ui.Setting("chkCopyToExistOn.Checked"));
            // The unsave option itself is saved as "True".
            Assert.Equal("True", Ui.Setting("optionNoSaveSearchConditionOn.Checked"));
        }

        [Fact]
        public void WriteConfigOverwritesAnExistingKeyAndAppendsANewOne()
        {
            // The key is new, so the first Write must append it.
            string key = "test." + Guid.NewGuid().ToString("N");
            var config = new WriteConfig();
            config.Write(key, "1");
            Assert.Equal("1", Ui.Setting(key));
            config.Write(key, "2");
            Assert.Equal("2", Ui.Setting(key));
            // Splitting on the key gives one more piece than there are occurrences, so 2 pieces
            // mean the second Write overwrote the entry instead of appending another.
            Assert.Equal(1, File.ReadAllText(Ui.ConfigFile).Split(new[] { key }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void LicenceCheckInLimitedModeCancelsCountsEmptyIdsAndRefusesAtTheLimit()
        {
            // An ID that no one types: the dialog gets Cancel, an empty ID or a wrong one.
            var check = new idchk { ApplicationID = Guid.NewGuid().ToString(), ProductName = "hotcopy", Limiter = true };
            int result = 0, count = Ui.StartCount();
            // Cancel shows only the licence dialog and leaves the start count unchanged.
            Assert.Equal(new[] { "ライセンス認証" }, Ui.Run(() => result = check.Execute(), Ui.Click("cmdCancel")));
            Assert.Equal(idchk.RET_CANCEL, result);
            Assert.Equal(count, Ui.StartCount());

            // Setting the limit to one above the current count makes this the last allowed start,
            // so the notice says 0 remaining.
            check.LimitCount = count + 1;
            Assert.Equal("IDが入力されていません。起動回数が制限されます。あと 0 回",
                Ui.Run(() => result = check.Execute(), Ui.Click("cmdOK"), Ui.Ok)[1]);
            Assert.Equal(idchk.RET_LIMITED, result);
            // An empty ID in limited mode still counts the start.
            Assert.Equal(count + 1, Ui.StartCount());

            // A wrong ID at the limit is refused, and the count stays at count + 1.
            Assert.StartsWith("IDが一致しませんでした。起動回数が " + (count + 1) + " 回に達したためご利用できません。",
                Ui.Run(() => result = check.Execute(), f => { Ui.Get<TextBox>(f, "txtID").Text = "wrong"; Ui.Click("cmdOK")(f); }, Ui.Ok)[1]);
            Assert.Equal(idchk.RET_REGIST_NG, result);
            Assert.Equal(count + 1, Ui.StartCount());
        }
    }
}
