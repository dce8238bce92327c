// One test for each job that a user does, through the program's own windows.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalmeTix.hotcopy;
using Xunit;

namespace hotcopy.Tests
{
    /// <summary>
    /// Tests in the "started" collection share one Started fixture and do not run in parallel with
    /// each other. This matters because they use the same config file and the same static
    /// OptionValue fields.
    /// </summary>
    [Collection("started")]
    public class JobTests
    {
        readonly Started started;
        /// <summary>
        /// xUnit passes in the shared fixture, so every test sees the single program start it
        /// recorded.
        /// </summary>
        public JobTests(Started started) { this.started = started; }

        [Fact]
        public void StartShowsTheLicenceDialogThenCountsTheStartAndOpensTheMainWindow()
        {
            // Seen holds the windows and messages in the order they appeared at start: the licence
            // dialog, the limited-mode notice, then the main window. The notice counts down from
            // 50, so with CountAfter at 3 it ends in "あと 47 回".
            Assert.Equal(new[] { "ライセンス認証", "IDが入力されていません。起動回数が制限されます。あと " + (50 - started.CountAfter) + " 回", StartUp._gAppTitle }, started.Seen);
            Assert.Equal(started.CountBefore + 1, started.CountAfter);
            Assert.Equal("hotcopy 1.0.0", StartUp._gAppTitle);
        }

        [Fact]
        public void ClosingWithCancelSavesTheSettingsAndTheNextStartRestoresThem()
        {
            // The pattern is new on every run, so finding it after the restart shows that it came
            // from this test's save.
            string from = Ui.NewDir(), to = Ui.NewDir(), pattern = "*." + Guid.NewGuid().ToString("N");
            MainWindow w = Ui.Open();
            Ui.Get<CheckBox>(w, "chkNameSelectOn").Checked = true;
            Ui.Get<TextBox>(w, "txtNameSelect").Text = pattern;
            Ui.Get<CheckBox>(w, "chkCopyConditionReflection").Checked = false;
            Ui.Refresh(w, from, to);
            // Cancel closes the main window, and closing writes the current settings, which the
            // next asserts read back.
            Ui.Get<Button>(w, "cmdCancel").PerformClick();
            Assert.True(w.IsDisposed);
            Assert.Equal(from, Ui.Setting("cboFromAddress.Text"));
            Assert.Equal(from, Ui.Setting("COPYFROMLIST1"));
            // The history option was not touched, so its saved value is the one the program held,
            // here 10.
            Assert.Equal("10", Ui.Setting("optionCopyListHistory.Value"));

            // The program reads the file that it wrote; here the test host reads its own.
            string own = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // This overwrites the test host's config with the one the program saved. The finally
            // block deletes it, so later tests do not read these settings.
            File.Copy(Ui.ConfigFile, own, true);
            Ui.ReloadConfig();
            try {
                w = Ui.Open();
                Assert.Equal(from, Ui.Get<ComboBox>(w, "cboFromAddress").Text);
                Assert.Equal(to, Ui.Get<ComboBox>(w, "cboToAddress").Items[0]);
                Assert.Equal(pattern, Ui.Get<TextBox>(w, "txtNameSelect").Text);
                // The name box is enabled because chkNameSelectOn was restored as checked.
                Assert.True(Ui.Get<TextBox>(w, "txtNameSelect").Enabled);
                Assert.False(Ui.Get<CheckBox>(w, "chkCopyConditionReflection").Checked);
                w.Close();
            } finally {
                File.Delete(own);
                Ui.ReloadConfig();
            }
        }

        [Fact]
        public void BrowseButtonsPutTheChosenFolderIntoTheirBox()
        {
            MainWindow w = Ui.Open();
            ComboBox from = Ui.Get<ComboBox>(w, "cboFromAddress"), to = Ui.Get<ComboBox>(w, "cboToAddress");
            from.Text = to.Text = Path.GetTempPath();
            // Ui.Run clicks the button and passes the dialog it opens to the lambda. Here the
            // lambda picks the folder tree's "Personal" node under the root and presses OK.
            Ui.Run(Ui.Get<Button>(w, "cmdFromShowDir").PerformClick, f => {
                TreeView tree = f.Controls.OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Personal");
                f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            // Cancel leaves the destination box at the temp path.
            Ui.Run(Ui.Get<Button>(w, "cmdToShowDir").PerformClick, Ui.Cancel);
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), from.Text);
            Assert.Equal(Path.GetTempPath(), to.Text);
            w.Close();
        }

        [Fact]
        public void RefreshListsFilteredFilesAndPreChecksThoseTheDestinationLacks()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "a.txt", 100);
            Ui.Put(from, "b.xml", 200);
            Ui.Put(from, "c.txt", 300);
            Ui.Put(to, "c.txt", 300);
            MainWindow w = Ui.Open();
            Ui.Get<CheckBox>(w, "chkNameNoSelectOn").Checked = true;
            Ui.Get<TextBox>(w, "txtNameNoSelect").Text = "*.xml";
            // A Refresh with two valid folders shows no message box.
            Assert.Empty(Ui.Refresh(w, from, to));
            ListView list = Ui.Get<ListView>(w, "lsvCopyFromFiles");
            Assert.Equal(new[] { "a.txt", "c.txt" }, Ui.Names(list).OrderBy(n => n));
            // Only a.txt is pre-checked. c.txt already exists in the destination with the same
            // size, and the name filter excluded b.xml.
            Assert.Equal(new[] { "a.txt" }, Ui.Names(list, true));
            ListViewItem a = list.Items.Cast<ListViewItem>().Single(i => i.Text == "a.txt");
            // The list rounds sizes up to whole KB, so 100 bytes shows as "1 KB". The status bar
            // instead shows 100/1024 = 0.098 as 0.1 KB and (100+300)/1024 as 0.39 KB.
            Assert.Equal(new[] { "a.txt", "1 KB", ".txt", Ui.Day.ToString(), "" }, a.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(5).Select(s => s.Text));
            Assert.Equal("2 個のファイル [ 0.39 KB ]", Ui.Get<StatusBarPanel>(w, "stpTotal").Text);
            Assert.Equal("1 個のファイルを選択 [ 0.1 KB ]", Ui.Get<StatusBarPanel>(w, "stpSelect").Text);
            w.Close();
        }

        [Fact]
        public void CopyCopiesTheCheckedFilesAfterConfirmation()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "a.txt", 10);
            Ui.Put(from, "b.txt", 20);
            Ui.Put(to, "b.txt", 5);
            MainWindow w = Ui.Open();
            Button copy = Ui.Get<Button>(w, "cmdCopy");
            // With an empty list, the copy stops at one message and asks nothing.
            Assert.Equal(new[] { "コピーするファイルがありません。" }, Ui.Run(copy.PerformClick, Ui.Ok));
            Ui.Refresh(w, from, to);
            // Cancelling the confirmation copies nothing.
            Assert.Equal(new[] { "コピーを開始します。" }, Ui.Run(copy.PerformClick, Ui.Cancel));
            Assert.False(File.Exists(Path.Combine(to, "a.txt")));
            // The two OKs answer the confirmation and then the completion notice.
            Assert.Equal(new[] { "コピーを開始します。", "コピーが完了しました。" }, Ui.Run(copy.PerformClick, Ui.Ok, Ui.Ok));
            Assert.Equal(10, new FileInfo(Path.Combine(to, "a.txt")).Length);
            // b.txt was 5 bytes in the destination, and the 20-byte source file replaced it.
            Assert.Equal(20, new FileInfo(Path.Combine(to, "b.txt")).Length);
            Assert.True(File.Exists(Path.Combine(from, "a.txt")));
            // The selection-keep option is off, so every check is cleared after the copy.
            Assert.Empty(Ui.Names(Ui.Get<ListView>(w, "lsvCopyFromFiles"), true));
            w.Close();
        }

        [Fact]
        public void MoveMovesTheCheckedFilesOverThoseOfTheSameName()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "a.txt", 10);
            Ui.Put(from, "b.txt", 20);
            Ui.Put(to, "b.txt", 5);
            MainWindow w = Ui.Open();
            Ui.Refresh(w, from, to);
            Assert.Equal(new[] { "移動を開始します。", "移動が完了しました。" }, Ui.Run(Ui.Get<Button>(w, "cmdMove").PerformClick, Ui.Ok, Ui.Ok));
            // Moving leaves the source folder empty, unlike the copy test, where a.txt remains.
            Assert.Empty(Directory.GetFiles(from));
            Assert.Equal(10, new FileInfo(Path.Combine(to, "a.txt")).Length);
            Assert.Equal(20, new FileInfo(Path.Combine(to, "b.txt")).Length);
            w.Close();
        }

        [Fact]
        public void CheckingFilesAndTheListMenuShowTheSelectionInTheStatusBar()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "a.txt", 50);
            Ui.Put(from, "b.bin", 2000000);
            MainWindow w = Ui.Open();
            ContextMenu menu = Ui.Get<ContextMenu>(w, "ctmListMenu");
            MenuItem all = Ui.Get<MenuItem>(w, "itmSelectAll"), none = Ui.Get<MenuItem>(w, "itmUnselectAll");
            Ui.Raise(menu, "OnPopup", EventArgs.Empty);
            // With no rows, neither select-all nor unselect-all is enabled.
            Assert.False(all.Enabled || none.Enabled);
            // Turning off condition reflection leaves every row unchecked after Refresh.
            Ui.Get<CheckBox>(w, "chkCopyConditionReflection").Checked = false;
            Ui.Refresh(w, from, to);
            Ui.Raise(menu, "OnPopup", EventArgs.Empty);
            Assert.True(all.Enabled && none.Enabled);
            ListView list = Ui.Get<ListView>(w, "lsvCopyFromFiles");
            StatusBarPanel select = Ui.Get<StatusBarPanel>(w, "stpSelect");
            // (50 + 2,000,000) bytes / 1,048,576 = 1.907, shown as 1.91 MB, while a small total
            // such as 50 bytes stays in バイト.
            Assert.Equal("2 個のファイル [ 1.91 MB ]", Ui.Get<StatusBarPanel>(w, "stpTotal").Text);
            Assert.Equal("0 個のファイルを選択 [ 0 バイト ]", select.Text);
            list.Items.Cast<ListViewItem>().Single(i => i.Text == "a.txt").Checked = true;
            Assert.Equal("1 個のファイルを選択 [ 50 バイト ]", select.Text);
            all.PerformClick();
            // Select-all checks both rows, so the selection total equals the list total.
            Assert.Equal("2 個のファイルを選択 [ 1.91 MB ]", select.Text);
            none.PerformClick();
            Assert.Equal("0 個のファイルを選択 [ 0 バイト ]", select.Text);
            Assert.Empty(Ui.Names(list, true));
            w.Close();
        }

        [Fact]
        public void ColumnHeaderSortsSizesAsNumbersAndOtherColumnsAsText()
        {
            string from = Ui.NewDir(), to = Ui.NewDir();
            Ui.Put(from, "a.bin", 12000);
            Ui.Put(from, "b.bin", 1200000);
            Ui.Put(from, "c.bin", 2000);
            MainWindow w = Ui.Open();
            Ui.Refresh(w, from, to);
            ListView list = Ui.Get<ListView>(w, "lsvCopyFromFiles");
            // The sizes show as 12000 → "12 KB", 1200000 → "1,172 KB" and 2000 → "2 KB". A numeric
            // sort gives 2, 12, 1172, whereas a text sort would put "1,172 KB" first.
            Ui.Raise(list, "OnColumnClick", new ColumnClickEventArgs(MainWindow.LIST_COL_SIZE));
            Assert.Equal(new[] { "c.bin", "a.bin", "b.bin" }, Ui.Names(list));
            Assert.Equal("1,172 KB", list.Items[2].SubItems[1].Text);
            Ui.Raise(list, "OnColumnClick", new ColumnClickEventArgs(MainWindow.LIST_COL_FILENAME));
            // The file-name column is compared as plain text.
            Assert.Equal(new[] { "a.bin", "b.bin", "c.bin" }, Ui.Names(list));
            w.Close();
        }

        [Fact]
        public void StatusBarMenuOpensSettingsAndShowsTheVersion()
        {
            MainWindow w = Ui.Open();
            StatusBar bar = Ui.Get<StatusBar>(w, "stbInfo");
            // A right click on any panel other than stpMenu sets no context menu.
            Ui.Raise(bar, "OnPanelClick", new StatusBarPanelClickEventArgs(Ui.Get<StatusBarPanel>(w, "stpTotal"), MouseButtons.Right, 1, 0, 0));
            Assert.Null(bar.ContextMenu);
            Ui.Raise(bar, "OnPanelClick", new StatusBarPanelClickEventArgs(Ui.Get<StatusBarPanel>(w, "stpMenu"), MouseButtons.Right, 1, 0, 0));
            Assert.Same(Ui.Get<ContextMenu>(w, "ctmSetting"), bar.ContextMenu);
            MenuItem settings = bar.ContextMenu.MenuItems[0];

            // The checkbox change is dropped on Cancel, so the flag stays false.
            Ui.Run(settings.PerformClick, f => { Ui.Get<CheckBox>(f, "chkCopyBeforeCopyToFolderFileDeleteOn").Checked = true; Ui.Click("cmdCancel")(f); });
            Assert.False(OptionValue._gCopyBeforeCopyToFolderFileDeleteOn);
            Ui.Run(settings.PerformClick, f => { Ui.Get<CheckBox>(f, "chkTopMostOn").Checked = true; Ui.Click("cmdOK")(f); });
            Assert.True(OptionValue._gTopMostOn);
            // OK writes the flag, and the main window applies it as TopMost.
            Assert.True(w.TopMost);

            // The third item of the settings menu shows the version in one message.
            Assert.Equal(new[] { "Version 1.0.0" }, Ui.Run(bar.ContextMenu.MenuItems[2].PerformClick, Ui.Ok));
            w.Close();
        }
    }
}
