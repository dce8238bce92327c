/*
 * Dialog that edits the shared values in OptionValue. On load it copies each static field into its
 * checkbox or into the history spin box. OK validates the input, writes every control back to the
 * same fields and closes. Cancel closes without writing, so changes only take effect on OK. Enter
 * and Esc are mapped to OK and Cancel because the form has no control box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalmeTix.hotcopy {
	public class OptionWindow : System.Windows.Forms.Form {
		private System.Windows.Forms.CheckBox chkOption01;
		private System.Windows.Forms.CheckBox chkOption02;
		private System.Windows.Forms.CheckBox chkOption03;
		private System.Windows.Forms.CheckBox chkOption04;
		private System.Windows.Forms.CheckBox chkOption05;
		private System.Windows.Forms.CheckBox chkOption06;
		private System.Windows.Forms.CheckBox chkOption07;
		private System.Windows.Forms.CheckBox chkOption08;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudHistoryCount;

		/// <summary>
		/// Designer container; it stays null unless components are added to it, and Dispose checks
		/// for that.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionWindow() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {

			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.chkOption01 = new System.Windows.Forms.CheckBox();
			this.chkOption02 = new System.Windows.Forms.CheckBox();
			this.chkOption03 = new System.Windows.Forms.CheckBox();
			this.chkOption04 = new System.Windows.Forms.CheckBox();
			this.chkOption05 = new System.Windows.Forms.CheckBox();
			this.chkOption06 = new System.Windows.Forms.CheckBox();
			this.chkOption07 = new System.Windows.Forms.CheckBox();
			this.chkOption08 = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.nudHistoryCount = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nudHistoryCount)).BeginInit();
			this.SuspendLayout();
			// 
			// chkOption01
			// 
			this.chkOption01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption01.ForeColor = System.Drawing.Color.White;
			this.chkOption01.Location = new System.Drawing.Point(16, 12);
			this.chkOption01.Name = "chkOption01";
			this.chkOption01.Size = new System.Drawing.Size(400, 24);
			this.chkOption01.TabIndex = 0;
			this.chkOption01.Text = "コピーまたは移動前にコピー先フォルダのファイルをすべて削除する";
			// 
			// chkOption02
			// 
			this.chkOption02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption02.ForeColor = System.Drawing.Color.White;
			this.chkOption02.Location = new System.Drawing.Point(16, 40);
			this.chkOption02.Name = "chkOption02";
			this.chkOption02.Size = new System.Drawing.Size(400, 24);
			this.chkOption02.TabIndex = 1;
			this.chkOption02.Text = "コピーまたは移動ボタンをクリックしたときに確認メッセージを表示しない";
			// 
			// chkOption03
			// 
			this.chkOption03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption03.ForeColor = System.Drawing.Color.White;
			this.chkOption03.Location = new System.Drawing.Point(16, 68);
			this.chkOption03.Name = "chkOption03";
			this.chkOption03.Size = new System.Drawing.Size(400, 24);
			this.chkOption03.TabIndex = 2;
			this.chkOption03.Text = "コピーまたは移動後に終了メッセージを表示しない";
			// 
			// chkOption04
			// 
			this.chkOption04.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption04.ForeColor = System.Drawing.Color.White;
			this.chkOption04.Location = new System.Drawing.Point(16, 96);
			this.chkOption04.Name = "chkOption04";
			this.chkOption04.Size = new System.Drawing.Size(400, 24);
			this.chkOption04.TabIndex = 3;
			this.chkOption04.Text = "コピーまたは移動時にファイルの選択を解除しない";
			// 
			// chkOption05
			// 
			this.chkOption05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption05.ForeColor = System.Drawing.Color.White;
			this.chkOption05.Location = new System.Drawing.Point(16, 124);
			this.chkOption05.Name = "chkOption05";
			this.chkOption05.Size = new System.Drawing.Size(400, 24);
			this.chkOption05.TabIndex = 4;
			this.chkOption05.Text = "コピーまたは移動時にウィンドウを最小化する";
			// 
			// chkOption06
			// 
			this.chkOption06.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption06.ForeColor = System.Drawing.Color.White;
			this.chkOption06.Location = new System.Drawing.Point(16, 152);
			this.chkOption06.Name = "chkOption06";
			this.chkOption06.Size = new System.Drawing.Size(400, 24);
			this.chkOption06.TabIndex = 5;
			this.chkOption06.Text = "常に手前に表示する";
			// 
			// chkOption07
			// 
			this.chkOption07.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption07.ForeColor = System.Drawing.Color.White;
			this.chkOption07.Location = new System.Drawing.Point(16, 180);
			this.chkOption07.Name = "chkOption07";
			this.chkOption07.Size = new System.Drawing.Size(400, 24);
			this.chkOption07.TabIndex = 6;
			this.chkOption07.Text = "終了時に検索条件を保管しない";
			// 
			// chkOption08
			// 
			this.chkOption08.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkOption08.ForeColor = System.Drawing.Color.White;
			this.chkOption08.Location = new System.Drawing.Point(16, 208);
			this.chkOption08.Name = "chkOption08";
			this.chkOption08.Size = new System.Drawing.Size(400, 24);
			this.chkOption08.TabIndex = 7;
			this.chkOption08.Text = "終了時にコピー対象を保管しない";
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOK.Location = new System.Drawing.Point(134, 288);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 10;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.Location = new System.Drawing.Point(222, 288);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 11;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(16, 236);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(156, 24);
			this.label1.TabIndex = 8;
			this.label1.Text = "コピー元、コピー先の履歴の数:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// nudHistoryCount
			// 
			this.nudHistoryCount.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.nudHistoryCount.ForeColor = System.Drawing.Color.Black;
			this.nudHistoryCount.Location = new System.Drawing.Point(176, 240);
			this.nudHistoryCount.Name = "nudHistoryCount";
			this.nudHistoryCount.Size = new System.Drawing.Size(60, 19);
			this.nudHistoryCount.TabIndex = 9;
			// 
			// OptionWindow
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(436, 344);
			this.ControlBox = false;
			this.Controls.Add(this.nudHistoryCount);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.chkOption08);
			this.Controls.Add(this.chkOption07);
			this.Controls.Add(this.chkOption06);
			this.Controls.Add(this.chkOption05);
			this.Controls.Add(this.chkOption04);
			this.Controls.Add(this.chkOption03);
			this.Controls.Add(this.chkOption02);
			this.Controls.Add(this.chkOption01);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(438, 346);
			this.Name = "OptionWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Option";
			this.Load += new System.EventHandler(this.OptionWindow_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudHistoryCount)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns false only after it shows a message and moves focus back to the spin box.
		/// cmdOK_Click then stops, which leaves the dialog open.
		/// </summary>
		private bool CheckInputData() {
			if (nudHistoryCount.Value < nudHistoryCount.Minimum && nudHistoryCount.Value > nudHistoryCount.Maximum) {
				MessageBox.Show("コピー元、コピー先の履歴の数は、0～100 を入力してください。");
				nudHistoryCount.Focus();			//フォーカスを戻す
				return false;
			}
			return true;
		}

		private void OptionWindow_Load(object sender, System.EventArgs e) {
			// The checkbox numbers follow the on-screen order, not the field order in OptionValue.
			// For example, chkOption02 is the no-confirmation flag and chkOption04 is the
			// keep-selection flag. cmdOK_Click must use the same pairing.
			this.chkOption01.Checked = OptionValue._gCopyBeforeCopyToFolderFileDeleteOn;
			this.chkOption02.Checked = OptionValue._gCopyClickQuestionMessageUnshowOn;
			this.chkOption03.Checked = OptionValue._gCopyAfterEndMessageUnshowOn;
			this.chkOption04.Checked = OptionValue._gCopyBeforeFileSelectionKeepOn;
			this.chkOption05.Checked = OptionValue._gCopyClickWindowMinimizedOn;
			this.chkOption06.Checked = OptionValue._gTopMostOn;
			this.chkOption07.Checked = OptionValue._gApplicationEndSearchConditionUnsaveOn;
			this.chkOption08.Checked = OptionValue._gApplicationEndCopyObjectUnsaveOn;
			this.nudHistoryCount.Value = OptionValue._gHistoryCount;
		}

		private void cmdOK_Click(object sender, System.EventArgs e) {
			if (CheckInputData() != true) {
				return;
			}

			// Every flag is written, including unchanged ones, so the dialog's state replaces the
			// shared values as a whole.
			OptionValue._gCopyBeforeCopyToFolderFileDeleteOn  =this.chkOption01.Checked;
			OptionValue._gCopyClickQuestionMessageUnshowOn    =this.chkOption02.Checked;
			OptionValue._gCopyAfterEndMessageUnshowOn         =this.chkOption03.Checked;
			OptionValue._gCopyBeforeFileSelectionKeepOn       =this.chkOption04.Checked;
			OptionValue._gCopyClickWindowMinimizedOn          =this.chkOption05.Checked;
			OptionValue._gTopMostOn                           =this.chkOption06.Checked;
			OptionValue._gApplicationEndSearchConditionUnsaveOn=this.chkOption07.Checked;
			OptionValue._gApplicationEndCopyObjectUnsaveOn    =this.chkOption08.Checked;
			// NumericUpDown.Value is a decimal, so it is cast to fit the int field.
			OptionValue._gHistoryCount = (int)nudHistoryCount.Value;
			this.Close();	// 閉じる
		}

		/// <summary>
		/// cmdCancel also has DialogResult set to Cancel, so the dialog closes without anything
		/// being written back.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e) {
			this.Close();	// 閉じる
		}

	}
}
