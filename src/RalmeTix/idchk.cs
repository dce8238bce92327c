/*
 * Checks whether the current user has registered the expected license ID, asking for it through
 * MainWindow if not. Execute reads the stored ID and failed-attempt count from a per-product
 * registry key under the current user, and returns RET_REGIST_OK at once when the stored ID
 * matches. Otherwise it shows the dialog, and a correct entry is saved so later runs pass without
 * prompting. The setters must be called before Execute, since it reads their fields.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RalmeTix
{
	/// <summary>
	/// idchk の概要の説明です
	/// </summary>
	public class idchk
	{
		public const int RET_REGIST_OK = 0;
		public const int RET_REGIST_NG = 1;
		public const int RET_LIMITED = 2;
		public const int RET_CANCEL = -1;

		public string ApplicationID{ set{ _ApplicationID = value; } }
		public string ProductName{ set{ _ProductName = value; } }
		public bool Limiter{ set{ _Limiter = value; } }
		public int LimitCount{ set{ _LimitCount = value; } }

		private string _ApplicationID = "";
		private string _ProductName = "";
		private bool _Limiter = false;
		private int _LimitCount = 50;

		private const string REG_FULLPATH = @"Software\RalmeTix\";
		private const string EXP_TEXT = "{0} をご使用になるためにはライセンス認証が必要となります。ライセンス認証を行うための ID は作者宛てにメールを送信して取得してください。メールの送信先は Readme の『◆ライセンス認証』をご確認ください。";
		private const string EXP_LIMITED_TEXT = "{0} をご使用になるためにはライセンス認証が必要となります。ライセンス認証を行うための ID は作者宛てにメールを送信して取得してください。メールの送信先は Readme の『◆ライセンス認証』をご確認ください。なお、ライセンス認証を行わない場合は使用回数が制限されます。";
		public idchk()
		{
		}

		public int Execute() {
			int ret = RET_REGIST_NG;


			try {
				string strInternal = REG_FULLPATH + Application.ProductName;
				string strID = "";
				int iCount = 0;

				RegistryKey Reg = Registry.CurrentUser;
				if(Reg.OpenSubKey(strInternal) != null) {
					Reg = Reg.OpenSubKey(strInternal);
					strID = (string)Reg.GetValue("ID");
					// The "0" prefix makes a missing COUNT value convert to 0, while a stored "7"
					// becomes "07", which is 7.
					iCount = System.Convert.ToInt32("0" + (string)Reg.GetValue("COUNT"));
				} else {
					Reg = Reg.CreateSubKey(strInternal);
				}
				Reg.Close();


				//　合っていたらすぐ RET_REGIST_OK を返します
				if(String.Compare(strID, _ApplicationID) == 0) {
					ret = RET_REGIST_OK;
					return ret;
				}


				bool exit_flg = false;
				// Only a mismatch with the limiter off shows the dialog again; every other outcome
				// breaks out of the loop.
				while(!exit_flg) {
					//　ディアログを作成し、プロパティをセット
					MainWindow dlg = new MainWindow();
					dlg.AppTitle = _ProductName;
					if(!_Limiter) {
						dlg.Explanation = EXP_TEXT;
					} else {
						dlg.Explanation = EXP_LIMITED_TEXT;
					}

					// ダイアログを表示
					DialogResult rs = dlg.ShowDialog();

					//　キャンセルだったらループを抜けます
					if(rs == DialogResult.Cancel) {
						ret = RET_CANCEL;
						break;
					}

					//　入力された文字列の値を見て一致するか調べる
					if(String.Compare(dlg.ApplicationID, _ApplicationID) == 0) {
						Reg = Registry.CurrentUser;
						Reg = Reg.CreateSubKey(strInternal);
						Reg.SetValue("ID", _ApplicationID);
						Reg.Close();
						ret = RET_REGIST_OK;
						break;
					} else {
						string strMsg;
						if(dlg.ApplicationID.Trim() == "") {
							strMsg = "IDが入力されていません。";
						} else {
							strMsg = "IDが一致しませんでした。";
						}

						if(!_Limiter) {
							MessageBox.Show(string.Format("{0}", strMsg), _ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						} else {
							iCount = iCount + 1;
							// With LimitCount 50 and a stored count of 49, the count becomes 50,
							// the message shows 0 remaining and RET_LIMITED is returned. On the
							// next failure the count becomes 51, fails this test and RET_REGIST_NG
							// is returned without saving, so the stored 50 blocks every later
							// failed run.
							if(_LimitCount >= iCount) {
								MessageBox.Show(string.Format("{0}起動回数が制限されます。あと {1} 回", strMsg, System.Convert.ToString(_LimitCount - iCount)), _ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								Reg = Registry.CurrentUser;
								Reg = Reg.CreateSubKey(strInternal);
								Reg.SetValue("COUNT", iCount.ToString());
								Reg.Close();
								ret = RET_LIMITED;
								break;
							} else {
								MessageBox.Show(string.Format("{0}起動回数が {1} 回に達したためご利用できません。{2}ご利用になるにはIDを入力してください。IDの取得方法はReadme.txtをご確認ください。", strMsg, _LimitCount.ToString(), "\r\n"), _ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								ret = RET_REGIST_NG;
								break;
							}
						}
					}
				}

			} catch(System.Exception e) {
				throw e;
			}
			return ret;
		}
	}
}
