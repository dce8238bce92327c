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
	/// <summary>
	/// Nothing is written to OptionValue until OK. OptionWindow_Load copies each flag into the
	/// checkbox of the matching name, and cmdOK_Click writes every checkbox back to that same flag.
	/// </summary>
	public class OptionWindow : System.Windows.Forms.Form {
		private System.Windows.Forms.CheckBox chkCopyBeforeCopyToFolderFileDeleteOn;
		private System.Windows.Forms.CheckBox chkCopyClickQuestionMessageUnshowOn;
		private System.Windows.Forms.CheckBox chkCopyAfterEndMessageUnshowOn;
		private System.Windows.Forms.CheckBox chkCopyBeforeFileSelectionKeepOn;
		private System.Windows.Forms.CheckBox chkCopyClickWindowMinimizedOn;
		private System.Windows.Forms.CheckBox chkTopMostOn;
		private System.Windows.Forms.CheckBox chkApplicationEndSearchConditionUnsaveOn;
		private System.Windows.Forms.CheckBox chkApplicationEndCopyObjectUnsaveOn;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// No Minimum or Maximum is set here, so the NumericUpDown defaults of 0 and 100 apply;
		/// these match the range named in the validation message.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudHistoryCount;

		/// <summary>
		/// Designer container; it stays null unless components are added to it, and Dispose checks
		/// for that.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionWindow() {
			// Only the controls are built here. Their values come from OptionValue in
			// OptionWindow_Load, which runs before the form is first shown.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {

			// Components are released only on a call through Dispose, not from the finalizer,
			// while the base call runs in both cases.
			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// AcceptButton and CancelButton near the end tie Enter and Esc to the two buttons.
		/// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the property settings, so the
		/// spin box and the layout are not updated partway through.
		/// </summary>
		private void InitializeComponent() {
			this.chkCopyBeforeCopyToFolderFileDeleteOn = new System.Windows.Forms.CheckBox();
			this.chkCopyClickQuestionMessageUnshowOn = new System.Windows.Forms.CheckBox();
			this.chkCopyAfterEndMessageUnshowOn = new System.Windows.Forms.CheckBox();
			this.chkCopyBeforeFileSelectionKeepOn = new System.Windows.Forms.CheckBox();
			this.chkCopyClickWindowMinimizedOn = new System.Windows.Forms.CheckBox();
			this.chkTopMostOn = new System.Windows.Forms.CheckBox();
			this.chkApplicationEndSearchConditionUnsaveOn = new System.Windows.Forms.CheckBox();
			this.chkApplicationEndCopyObjectUnsaveOn = new System.Windows.Forms.CheckBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.nudHistoryCount = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nudHistoryCount)).BeginInit();
			this.SuspendLayout();
			// 
			// chkCopyBeforeCopyToFolderFileDeleteOn
			// 
			this.chkCopyBeforeCopyToFolderFileDeleteOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCopyBeforeCopyToFolderFileDeleteOn.ForeColor = System.Drawing.Color.White;
			this.chkCopyBeforeCopyToFolderFileDeleteOn.Location = new System.Drawing.Point(16, 12);
			this.chkCopyBeforeCopyToFolderFileDeleteOn.Name = "chkCopyBeforeCopyToFolderFileDeleteOn";
			this.chkCopyBeforeCopyToFolderFileDeleteOn.Size = new System.Drawing.Size(400, 24);
			this.chkCopyBeforeCopyToFolderFileDeleteOn.TabIndex = 0;
			this.chkCopyBeforeCopyToFolderFileDeleteOn.Text = "コピーまたは移動前にコピー先フォルダのファイルをすべて削除する";
			// 
			// chkCopyClickQuestionMessageUnshowOn
			// 
			this.chkCopyClickQuestionMessageUnshowOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCopyClickQuestionMessageUnshowOn.ForeColor = System.Drawing.Color.White;
			this.chkCopyClickQuestionMessageUnshowOn.Location = new System.Drawing.Point(16, 40);
			this.chkCopyClickQuestionMessageUnshowOn.Name = "chkCopyClickQuestionMessageUnshowOn";
			this.chkCopyClickQuestionMessageUnshowOn.Size = new System.Drawing.Size(400, 24);
			this.chkCopyClickQuestionMessageUnshowOn.TabIndex = 1;
			this.chkCopyClickQuestionMessageUnshowOn.Text = "コピーまたは移動ボタンをクリックしたときに確認メッセージを表示しない";
			// 
			// chkCopyAfterEndMessageUnshowOn
			// 
			this.chkCopyAfterEndMessageUnshowOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCopyAfterEndMessageUnshowOn.ForeColor = System.Drawing.Color.White;
			this.chkCopyAfterEndMessageUnshowOn.Location = new System.Drawing.Point(16, 68);
			this.chkCopyAfterEndMessageUnshowOn.Name = "chkCopyAfterEndMessageUnshowOn";
			this.chkCopyAfterEndMessageUnshowOn.Size = new System.Drawing.Size(400, 24);
			this.chkCopyAfterEndMessageUnshowOn.TabIndex = 2;
			this.chkCopyAfterEndMessageUnshowOn.Text = "コピーまたは移動後に終了メッセージを表示しない";
			// 
			// chkCopyBeforeFileSelectionKeepOn
			// 
			this.chkCopyBeforeFileSelectionKeepOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCopyBeforeFileSelectionKeepOn.ForeColor = System.Drawing.Color.White;
			this.chkCopyBeforeFileSelectionKeepOn.Location = new System.Drawing.Point(16, 96);
			this.chkCopyBeforeFileSelectionKeepOn.Name = "chkCopyBeforeFileSelectionKeepOn";
			this.chkCopyBeforeFileSelectionKeepOn.Size = new System.Drawing.Size(400, 24);
			this.chkCopyBeforeFileSelectionKeepOn.TabIndex = 3;
			this.chkCopyBeforeFileSelectionKeepOn.Text = "コピーまたは移動時にファイルの選択を解除しない";
			// 
			// chkCopyClickWindowMinimizedOn
			// 
			this.chkCopyClickWindowMinimizedOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkCopyClickWindowMinimizedOn.ForeColor = System.Drawing.Color.White;
			this.chkCopyClickWindowMinimizedOn.Location = new System.Drawing.Point(16, 124);
			this.chkCopyClickWindowMinimizedOn.Name = "chkCopyClickWindowMinimizedOn";
			this.chkCopyClickWindowMinimizedOn.Size = new System.Drawing.Size(400, 24);
			this.chkCopyClickWindowMinimizedOn.TabIndex = 4;
			this.chkCopyClickWindowMinimizedOn.Text = "コピーまたは移動時にウィンドウを最小化する";
			// 
			// chkTopMostOn
			// 
			this.chkTopMostOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkTopMostOn.ForeColor = System.Drawing.Color.White;
			this.chkTopMostOn.Location = new System.Drawing.Point(16, 152);
			this.chkTopMostOn.Name = "chkTopMostOn";
			this.chkTopMostOn.Size = new System.Drawing.Size(400, 24);
			this.chkTopMostOn.TabIndex = 5;
			this.chkTopMostOn.Text = "常に手前に表示する";
			// 
			// chkApplicationEndSearchConditionUnsaveOn
			// 
			this.chkApplicationEndSearchConditionUnsaveOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkApplicationEndSearchConditionUnsaveOn.ForeColor = System.Drawing.Color.White;
			this.chkApplicationEndSearchConditionUnsaveOn.Location = new System.Drawing.Point(16, 180);
			this.chkApplicationEndSearchConditionUnsaveOn.Name = "chkApplicationEndSearchConditionUnsaveOn";
			this.chkApplicationEndSearchConditionUnsaveOn.Size = new System.Drawing.Size(400, 24);
			this.chkApplicationEndSearchConditionUnsaveOn.TabIndex = 6;
			this.chkApplicationEndSearchConditionUnsaveOn.Text = "終了時に検索条件を保管しない";
			// 
			// chkApplicationEndCopyObjectUnsaveOn
			// 
			this.chkApplicationEndCopyObjectUnsaveOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkApplicationEndCopyObjectUnsaveOn.ForeColor = System.Drawing.Color.White;
			this.chkApplicationEndCopyObjectUnsaveOn.Location = new System.Drawing.Point(16, 208);
			this.chkApplicationEndCopyObjectUnsaveOn.Name = "chkApplicationEndCopyObjectUnsaveOn";
			this.chkApplicationEndCopyObjectUnsaveOn.Size = new System.Drawing.Size(400, 24);
			this.chkApplicationEndCopyObjectUnsaveOn.TabIndex = 7;
			this.chkApplicationEndCopyObjectUnsaveOn.Text = "終了時にコピー対象を保管しない";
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
			this.Controls.Add(this.chkApplicationEndCopyObjectUnsaveOn);
			this.Controls.Add(this.chkApplicationEndSearchConditionUnsaveOn);
			this.Controls.Add(this.chkTopMostOn);
			this.Controls.Add(this.chkCopyClickWindowMinimizedOn);
			this.Controls.Add(this.chkCopyBeforeFileSelectionKeepOn);
			this.Controls.Add(this.chkCopyAfterEndMessageUnshowOn);
			this.Controls.Add(this.chkCopyClickQuestionMessageUnshowOn);
			this.Controls.Add(this.chkCopyBeforeCopyToFolderFileDeleteOn);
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
			// Each checkbox shows the flag as it is held now, so reopening the dialog after Cancel
			// shows the values from before the edit.
			this.chkCopyBeforeCopyToFolderFileDeleteOn.Checked = OptionValue._gCopyBeforeCopyToFolderFileDeleteOn;
			this.chkCopyClickQuestionMessageUnshowOn.Checked = OptionValue._gCopyClickQuestionMessageUnshowOn;
			this.chkCopyAfterEndMessageUnshowOn.Checked = OptionValue._gCopyAfterEndMessageUnshowOn;
			this.chkCopyBeforeFileSelectionKeepOn.Checked = OptionValue._gCopyBeforeFileSelectionKeepOn;
			this.chkCopyClickWindowMinimizedOn.Checked = OptionValue._gCopyClickWindowMinimizedOn;
			this.chkTopMostOn.Checked = OptionValue._gTopMostOn;
			this.chkApplicationEndSearchConditionUnsaveOn.Checked = OptionValue._gApplicationEndSearchConditionUnsaveOn;
			this.chkApplicationEndCopyObjectUnsaveOn.Checked = OptionValue._gApplicationEndCopyObjectUnsaveOn;
			// A stored count outside 0 to 100 makes this assignment throw
			// ArgumentOutOfRangeException, because NumericUpDown rejects values beyond its range.
			this.nudHistoryCount.Value = OptionValue._gHistoryCount;
		}

		private void cmdOK_Click(object sender, System.EventArgs e) {
			if (CheckInputData() != true) {
				// Returning here leaves the dialog open and OptionValue untouched.
				return;
			}

			// Every flag is written, including unchanged ones, so the dialog's state replaces the
			// shared values as a whole.
			OptionValue._gCopyBeforeCopyToFolderFileDeleteOn  =this.chkCopyBeforeCopyToFolderFileDeleteOn.Checked;
			OptionValue._gCopyClickQuestionMessageUnshowOn    =this.chkCopyClickQuestionMessageUnshowOn.Checked;
			OptionValue._gCopyAfterEndMessageUnshowOn         =this.chkCopyAfterEndMessageUnshowOn.Checked;
			OptionValue._gCopyBeforeFileSelectionKeepOn       =this.chkCopyBeforeFileSelectionKeepOn.Checked;
			OptionValue._gCopyClickWindowMinimizedOn          =this.chkCopyClickWindowMinimizedOn.Checked;
			OptionValue._gTopMostOn                           =this.chkTopMostOn.Checked;
			OptionValue._gApplicationEndSearchConditionUnsaveOn=this.chkApplicationEndSearchConditionUnsaveOn.Checked;
			OptionValue._gApplicationEndCopyObjectUnsaveOn    =this.chkApplicationEndCopyObjectUnsaveOn.Checked;
			// NumericUpDown.Value is a decimal, so it is cast to fit the int field.
			OptionValue._gHistoryCount = (int)nudHistoryCount.Value;
			// The write-back happens before Close, so the caller sees the new values as soon as
			// the dialog returns.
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
