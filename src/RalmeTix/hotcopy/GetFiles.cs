/*
 * Lists the files directly inside a source folder into both a ListView and a DataTable, after
 * filtering them by include and exclude name patterns. For each listed file it can also decide
 * whether the item starts checked, by comparing the file with the same-named file in a destination
 * folder. Callers set the write-only option properties first, then call Execute, then read the
 * count and size getters. Execute builds the table through initColumns, formats attributes through
 * AttrString and, when copy-condition reflection is on, asks checkCopyTo about each listed file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace RalmeTix.hotcopy
{
	public class GetFiles
	{
		// サイズ計算用
		SizeCalc _SizeCalc = new SizeCalc();
		// プロパティ サイズ計算用
		private int _mTotalCount = 0;
		/// <summary>
		/// TotalCount and TotalSize are written only once, after Execute's loop finishes, so they
		/// keep their previous values if Execute throws partway through.
		/// </summary>
		public int TotalCount { get { return this._mTotalCount; } }
		private double _mTotalSize = 0;
		public double TotalSize { get { return this._mTotalSize; } }
		private int _mSelectCount = 0;
		/// <summary>
		/// SelectCount and SelectSize are reset at the start of each Execute and grow only for
		/// items that checkCopyTo checks; SelectSize is in bytes.
		/// </summary>
		public int SelectCount { get { return this._mSelectCount; } }
		private long _mSelectSize = 0;
		public long SelectSize { get { return this._mSelectSize; } }
		// プロパティ 選択
		private bool _mNameSelectOn = false;
		public bool NameSelectOn { set { this._mNameSelectOn = value; } }
		private bool _mNameNoSelectOn = false;
		public bool NameNoSelectOn { set { this._mNameNoSelectOn = value; } }
		private string _mNameSelectText = "";
		public string NameSelectText { set { this._mNameSelectText = value; } }
		private string _mNameNoSelectText = "";
		public string NameNoSelectText { set { this._mNameNoSelectText = value; } }
		// プロパティ サイズ
		private bool _mSizeDiffOn =false;
		public bool SizeDiffOn { set { this._mSizeDiffOn = value; } }
		/// <summary>
		/// The kind is read only when SizeDiffOn is true; otherwise Execute passes -1, which
		/// checkCopyTo treats as no filter. The comparison is always source against destination, so
		/// 0 means the source is larger.
		/// </summary>
		private int _mSizeDiffKind = -1; // 0=大きい　1=小さい　2=異なる -1=意味無し
		public int SizeDiffKind { set { this._mSizeDiffKind = value; } }
		// プロパティ　更新日時
		private bool _mUpdateDateDiffOn = false;
		public bool UpdateDateDiffOn { set { this._mUpdateDateDiffOn = value; } }
		private int _mUpdateDateDiffKind = -1; // 0=大きい　1=小さい　2=異なる -1=意味無し
		public int UpdateDateDiffKind { set { this._mUpdateDateDiffKind = value; } }
		// プロパティ　バージョン
		private bool _mVersionDiffOn = false;
		public bool VersionDiffOn { set { this._mVersionDiffOn = value; } }
		private int _mVersionDiffKind = -1; // 0=大きい　1=小さい　2=異なる -1=意味無し
		public int VersionDiffKind { set { this._mVersionDiffKind = value; } }
		// プロパティ フォルダ
		private string _mCopyFromAddress = "";
		/// <summary>
		/// Must be set before Execute, because it is passed straight to Directory.GetFiles, which
		/// rejects an empty path.
		/// </summary>
		public string CopyFromAddress { set { this._mCopyFromAddress = value; } }
		private string _mCopyToAddress = "";
		public string CopyToAddress { set { this._mCopyToAddress = value; } }
		// プロパティ その他
		private bool _mCopyConditionReflectionOn = false;
		/// <summary>
		/// When false, every item is left unchecked and the selection totals stay at zero.
		/// </summary>
		public bool CopyConditionReflectionOn { set { this._mCopyConditionReflectionOn = value; } }
		private bool _mCopyToNoExistOn = false;
		/// <summary>
		/// Decides checkCopyTo's result when the destination file is missing, or when it exists but
		/// no size, date or version filter is set.
		/// </summary>
		public bool CopyToNoExistOn { set { this._mCopyToNoExistOn = value; } }
		private bool _mCopyToExistOn = false;
		public bool CopyToExistOn { set { this._mCopyToExistOn = value; } }
		
		public GetFiles()
		{
		}
		/// <summary>
		/// ファイルの属性（Volume 属性は無視します）
		/// </summary>
		/// <param name="fAttr"></param>
		/// <returns></returns>
		private string AttrString(FileAttributes fAttr)
		{
			string strAttr = "";
			// Letters are appended in the fixed order R, H, S, A, so a read-only archived file
			// gives "RA". Other flags are ignored, and a file with none of these gives an empty
			// string.
			if ((fAttr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				strAttr += "R";
			}
			if ((fAttr & FileAttributes.Hidden) == FileAttributes.Hidden)
			{
				strAttr += "H";
			}
			if ((fAttr & FileAttributes.System) == FileAttributes.System)
			{
				strAttr += "S";
			}
			if ((fAttr & FileAttributes.Archive) == FileAttributes.Archive)
			{
				strAttr += "A";
			}
			return strAttr;
		}
		/// <summary>
		/// データテーブルのカラムを初期化する
		/// </summary>
		private DataTable initColumns()
		{
			DataTable dTable = new DataTable("Table");
			
			dTable.Columns.Add("名前",System.Type.GetType("System.String"));
			dTable.Columns.Add("サイズ",System.Type.GetType("System.Decimal"));
			dTable.Columns.Add("種類",System.Type.GetType("System.String"));
			dTable.Columns.Add("更新日時",System.Type.GetType("System.DateTime"));
			dTable.Columns.Add("属性",System.Type.GetType("System.String"));
			dTable.Columns.Add("バージョン",System.Type.GetType("System.String"));
			dTable.Columns.Add("フォルダ名",System.Type.GetType("System.String"));
			// The key is the pair of name and extension, so adding a second row with the same pair
			// raises a ConstraintException.
			dTable.PrimaryKey = new DataColumn[] { dTable.Columns["名前"],dTable.Columns["種類"] };

			return dTable;
		}
		/// <summary>
		/// 指定したフォルダのファイルを取得して、リストビューに格納する
		/// </summary>
		public DataTable Execute(ListView list)
		{
			// 名前での選択
			string[] nameSelectStr = null;
			if (this._mNameSelectOn)
			{
				string strName = this._mNameSelectText;

				// The trailing ";" guarantees that the last element after Split is empty, and the
				// loops below stop at Length - 1 to skip it. For example, "*.txt;*.log" becomes
				// ["*.txt", "*.log", ""], and two patterns are tested.
				if (!strName.EndsWith(";"))
				{
					strName += ";";
				}
				nameSelectStr = strName.Split(new char[] { ';' });
			}
			// 名前での未選択
			string[] nameNoSelectStr = null;
			if (this._mNameNoSelectOn)
			{
				string strName = this._mNameNoSelectText;

				if (!strName.EndsWith(";"))
				{
					strName += ";";
				}
				nameNoSelectStr = strName.Split(new char[] { ';' });
			}
			// リストビューを初期化する
			list.Items.Clear();
			// Removing the sorter keeps items in insertion order, which the intCount indexing
			// below relies on.
			list.ListViewItemSorter = null;
			//リストビューの各列のヘッダを作成する--------
			DataTable dt = initColumns();
			// スキャンのためのパラメータ
			int sizeDiffKind = -1;
			if (this._mSizeDiffOn)
			{
				sizeDiffKind = this._mSizeDiffKind;
			}
			int updateDateDiffKind = -1;
			if (this._mUpdateDateDiffOn)
			{
				updateDateDiffKind = this._mUpdateDateDiffKind;
			}
			int versionDiffKind = -1;
			if (this._mVersionDiffOn)
			{
				versionDiffKind = this._mVersionDiffKind;
			}

			// フォルダを指定して、ファイルを取得する
			string[] fFile = System.IO.Directory.GetFiles(this._mCopyFromAddress);
			// カウント
			int intCount = 0;
			bool nowAnalysis = false;
			// サイズ
			double total = 0;
			// 選択
			this._mSelectSize = 0;
			this._mSelectCount = 0;

			// 正規表現
			StringForRegexEasy StrForReg = new StringForRegexEasy();

			foreach (string ffile in fFile)
			{
				// 解析対象
				nowAnalysis = true;

				// FileInfo を取得する
				FileInfo ffinfo = new FileInfo(ffile);

				// システム属性は解析しない
				if ((ffinfo.Attributes & FileAttributes.System) == FileAttributes.System)
				{
					// System files are never listed, so the "S" letter from AttrString never
					// reaches these rows.
					nowAnalysis = false;
				}

				// 名前未選択がOnならチェックする
				if ((nameNoSelectStr != null) & nowAnalysis == true)
				{
					// Exclusion runs before inclusion, so a file that matches any exclude pattern
					// is dropped even if an include pattern would also match it.
					for (int anLoop = 0; anLoop < nameNoSelectStr.Length - 1; anLoop++)
					{
						System.Text.RegularExpressions.Regex R = new System.Text.RegularExpressions.Regex(StrForReg.ChangeFileString(nameNoSelectStr[anLoop]));
						if (R.IsMatch(ffinfo.Name))
						{
							nowAnalysis = false;
							break;
						}
					}
				}

				// 選択が On なら チェックする
				if ((nameSelectStr != null) & nowAnalysis == true)
				{
					// Inclusion starts from false, so the file is kept only if some pattern
					// matches its name (not its full path).
					nowAnalysis = false;
					for (int anLoop = 0; anLoop < nameSelectStr.Length - 1; anLoop++)
					{
						System.Text.RegularExpressions.Regex R = new System.Text.RegularExpressions.Regex(StrForReg.ChangeFileString(nameSelectStr[anLoop]));
						if (R.IsMatch(ffinfo.Name))
						{
							nowAnalysis = true;
							break;
						}
					}
				}
				//リストビューに表示
				if (nowAnalysis == true)
				{
					// サイズ
					long lngSize = 0;
					// バージョン
					string strVersion = "";
					string strAttr="";

					if (ffinfo.Length > 0)
					{
						// The list shows KB rounded up: 1500 bytes gives 1.46, which becomes 2 KB.
						// A zero-length file stays at 0 KB.
						lngSize = Convert.ToInt64(Math.Ceiling(ffinfo.Length / 1024d));
						if (lngSize == 0)
						{
							lngSize = 1;
						}
					}
					// 属性
					strAttr = this.AttrString(ffinfo.Attributes);
					// バージョン
					strVersion = FileVersionInfo.GetVersionInfo(ffile).FileVersion;
					//----------------------
					// 結果テーブルに設定する
					DataRow drow = dt.NewRow();
					drow["名前"] = ffinfo.Name;
					// The table keeps the exact byte length, so checkCopyTo compares sizes in
					// bytes rather than in rounded KB.
					drow["サイズ"] = ffinfo.Length;
					drow["種類"] = ffinfo.Extension;
					drow["更新日時"] = ffinfo.LastWriteTime;
					drow["属性"] = strAttr;
					drow["バージョン"] = strVersion;
					drow["フォルダ名"] = ffinfo.DirectoryName;
					// 結果テーブルに格納する
					dt.Rows.Add(drow);

					//------------------------
					// リストビューに表示する
					string[] liststr = new string[]
					{
						ffinfo.Name,
						lngSize.ToString("#,##0") + " KB",
						ffinfo.Extension,
						ffinfo.LastWriteTime.ToString(),
						strAttr,
						strVersion
					};

					//リストビューにアイテムを追加
					ListViewItem li = new ListViewItem(liststr);
					list.Items.Add(li);

					// チェックボックスのオン・オフ
					if (this._mCopyConditionReflectionOn)
					{
						// intCount is the index of the item just added, because the list was
						// cleared and intCount is incremented once per added item.
						list.Items[intCount].Checked = this.
							checkCopyTo(drow, Path.Combine(this._mCopyToAddress, ffinfo.Name), sizeDiffKind, updateDateDiffKind, versionDiffKind);
						if (list.Items[intCount].Checked)
						{
							this._mSelectSize += ffinfo.Length;
							this._mSelectCount++;
						}
					}
					else
					{
						list.Items[intCount].Checked = false;
					}

					total += ffinfo.Length;
					intCount += 1;

					// 30 件ごとに描画する
					if (intCount % 30 == 0)
					{
						// Refreshing every 30 items keeps the list visibly updating during long
						// scans.
						list.Refresh();
					}
				}
			}
			// 再描画
			list.Refresh();
			// 情報取得
			this._mTotalCount = intCount;
			this._mTotalSize = total;
			// 返す
			return dt;
		}
		/// <summary>
		/// 条件に一致していたら、treu
		/// </summary>
		private bool checkCopyTo(DataRow fromRow, string toFile, int filterSizeIndex, int filterDateTimeIndex, int filterVersionIndex)
		{
			// Returns NoExistOn when the destination is missing, and false when it exists but
			// ExistOn is off. Otherwise the set filters are OR-ed, and the first one that matches
			// returns true. If filters are set but none matches, the result is false; if no filter
			// is set, the result is true.
			if (File.Exists(toFile))
			{
				// もしコピー先 存在するファイル がオンならば、
				if (this._mCopyToExistOn)
				{
					System.IO.FileInfo ffinfo = new System.IO.FileInfo(toFile);

					// サイズチェック
					if (filterSizeIndex >= 0)
					{
						// For example, with kind 0, a 2048-byte source against a 1024-byte
						// destination gives compare > 0, so the result is true.
						long wkLong = Convert.ToInt64(fromRow["サイズ"]);
						int compare = wkLong.CompareTo(ffinfo.Length);
						bool check = false;

						switch (filterSizeIndex)
						{
							case 0:
								// 大きい
								check = (compare > 0);
								break;
							case 1:
								// 小さい
								check = (compare < 0);
								break;
							case 2:
								// 異なる
								check = (compare != 0);
								break;
						}
						if (check)
						{
							//すでにtrue
							return true;
						}
					}
					// 更新日時チェック
					if (filterDateTimeIndex >= 0)
					{
						DateTime wkDate = Convert.ToDateTime(fromRow["更新日時"]);
						// Both sides are local LastWriteTime values, so kind 0 means the source
						// was written later.
						int compare = DateTime.Compare(wkDate, ffinfo.LastWriteTime);
						bool check = false;

						switch (filterDateTimeIndex)
						{
							case 0:
								// 大きい
								check = (compare > 0);
								break;
							case 1:
								// 小さい
								check = (compare < 0);
								break;
							case 2:
								// 異なる
								check = (compare != 0);
								break;
						}
						if (check)
						{
							//すでにtrue
							return true;
						}
					}

					// バージョンチェック
					if (filterVersionIndex >= 0)
					{
						int compare = 0;
						// If either version string is null or cannot be parsed, compare stays 0,
						// so none of the three kinds can match.
						try
						{
							Version v1 = new Version(Convert.ToString(fromRow["バージョン"]));
							Version v2 = new Version(FileVersionInfo.GetVersionInfo(toFile).FileVersion);

							compare = v1.CompareTo(v2);
						}
						catch (Exception)
						{
							// エラー時は0を設定する
						}

						bool check = false;

						switch (filterVersionIndex)
						{
							case 0:
								// 大きい
								check = (compare > 0);
								break;
							case 1:
								// 小さい
								check = (compare < 0);
								break;
							case 2:
								// 異なる
								check = (compare != 0);
								break;
						}
						if (check)
						{
							//すでにtrue
							return true;
						}
					}
					// フィルタリングが設定されていて、
					// なんのフィルタリングも該当しない
					if (filterSizeIndex >= 0 | filterDateTimeIndex >= 0 | filterVersionIndex >= 0)
					{
						return false;
					}
				}
				// すでに同一ファイルがある場合は、action = ExistOn
				return this._mCopyToExistOn;
			}
			else
			{
				// まだ同一ファイルがない場合は　action = NoExistOn
				return this._mCopyToNoExistOn;
			}
		}
	}
}
