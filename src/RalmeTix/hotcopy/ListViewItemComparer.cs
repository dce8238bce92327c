/*
 * Sorts ListView rows by one column. Column 1 is read as a decimal after " KB" is removed, and
 * every other column is compared as plain text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RalmeTix.hotcopy {
	internal class ListViewItemComparer : IComparer {
		private int col;
		public ListViewItemComparer() {
			col = 0;
		}
		public ListViewItemComparer(int column) {
			col = column;
		}
		public int Compare(object x, object y) {
			// ＫＢ表記列の場合、" KB" を削除して Decimal 型にして比較
			if (col == MainWindow.LIST_COL_SIZE) {
				// Text that is not a number makes Convert.ToDecimal throw, so column 1 must hold
				// numbers; "12.5 KB" compares as 12.5.
				decimal dcm  = Convert.ToDecimal(((ListViewItem)x).SubItems[col].Text.Replace(" KB", ""));
				decimal dcm2 = Convert.ToDecimal(((ListViewItem)y).SubItems[col].Text.Replace(" KB", ""));
				return Decimal.Compare(dcm, dcm2);
			}
			// 一般的な列の場合、文字列比較
			else {
				string itemX;
				string itemY;
				itemX = ((ListViewItem)x).SubItems[col].Text;
				itemY = ((ListViewItem)y).SubItems[col].Text;
				return String.Compare(itemX, itemY);
			}
		}
	}
}
