/*
 * Program entry point. It builds the title from the product name and version, then runs the idchk
 * check. MainWindow opens only when the check returns 0 or 2. A result of 1 or -1 ends the
 * program, and any other value also falls through to MainWindow.
 */
using System;
using System.Windows.Forms;

namespace RalmeTix.hotcopy {
	public class StartUp {
		public static string _gAppTitle;
		const string _ID = "50DF5F11-520E-4BBF-A33B-FEC5C0DB7A58";
		[STAThread]
		private static void Main(string[] args) {
			try {
				// AppTitle の生成
				_gAppTitle = Application.ProductName + " " + Application.ProductVersion;

				Application.EnableVisualStyles();

				#region 二重起動チェック
				// The title is passed as ProductName, so it must be built before this check runs.
				idchk chk = new idchk();
				chk.ApplicationID = _ID;
				chk.ProductName = _gAppTitle;
				chk.LimitCount = 50;
				chk.Limiter = true;
				switch(chk.Execute()) {
				case 0: //正常起動
					break;
				case 1: //二重起動エラー
					Application.Exit();
					return;
				case -1:
					Application.Exit();
					return;
				case 2:
					break;
				}
				#endregion

				Application.Run(new MainWindow());
			} catch (Exception e) {
				System.Diagnostics.EventLog.WriteEntry(Application.ProductName, e.Message, System.Diagnostics.EventLogEntryType.Error);
				// In the format string, {0} is a line break, {1} is a three-space indent and {2}
				// is the event source name.
				MessageBox.Show(string.Format("エラーが発生しました。エラーの詳細はイベントログをご確認ください。{0}{0}■イベントログの確認方法 [ Windows 2000 / XP / 2003 の場合 ]{0}{1}1. ［管理ツール］の［イベント ビューア］を開きます。{0}{1}2. ［ツリー］から［アプリケーション ログ］を選択します。{0}{1}3. ソースが {2} で最新の日時の行を右クリックし、［プロパティ］を選択します。{0}{1}4. イベントのプロパティの説明にエラー内容が記述されています。", "\r\n", "   ", Application.ProductName), _gAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
	}
}
