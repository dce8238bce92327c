/*
 * Shows a fixed-size, centred dialog where the user types a license ID. OK stores the trimmed text
 * for the caller to read through ApplicationID, while Cancel or Esc closes without storing it. Set
 * AppTitle before Explanation, because the explanation is formatted with the title label's current
 * text.
 */
using System;
using System.Windows.Forms;

namespace RalmeTix
{
	/// <summary>
	/// MainWindow の概要の説明です。
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtID;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblAppTitle;
		private System.Windows.Forms.Label lblExplanation;

		private string _ApplicationID;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainWindow() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Stays empty unless OK is clicked, so a cancelled dialog reports an empty ID.
			_ApplicationID = "";
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.lblExplanation = new System.Windows.Forms.Label();
			this.txtID = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lblAppTitle = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblExplanation
			// 
			this.lblExplanation.Location = new System.Drawing.Point(13, 36);
			this.lblExplanation.Name = "lblExplanation";
			this.lblExplanation.Size = new System.Drawing.Size(373, 48);
			this.lblExplanation.TabIndex = 1;
			this.lblExplanation.Text = "hotcopy をご使用になるためにはライセンス認証が必要となります。ライセンス認証を行うための ID は作者宛てにメールを送信して取得してください。";
			// 
			// txtID
			// 
			this.txtID.Location = new System.Drawing.Point(15, 88);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(364, 19);
			this.txtID.TabIndex = 2;
			this.txtID.Text = "";
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(113, 112);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(76, 24);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lblAppTitle
			// 
			this.lblAppTitle.AutoSize = true;
			this.lblAppTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAppTitle.Location = new System.Drawing.Point(12, 8);
			this.lblAppTitle.Name = "lblAppTitle";
			this.lblAppTitle.Size = new System.Drawing.Size(17, 22);
			this.lblAppTitle.TabIndex = 0;
			this.lblAppTitle.Text = "a";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(209, 112);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(76, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "キャンセル";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// MainWindow
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(398, 147);
			this.ControlBox = false;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lblAppTitle);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.lblExplanation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ライセンス認証";
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOK_Click(object sender, System.EventArgs e) {
			_ApplicationID = txtID.Text.Trim();
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}
		public string ApplicationID {
			get{ return _ApplicationID; }
		}
		public string AppTitle {
			set{ lblAppTitle.Text = value; }
		}
		public string Explanation {
			// The value is a format string whose {0} becomes the current title text.
			set{ lblExplanation.Text = String.Format(value, lblAppTitle.Text); }
		}

	}
}
