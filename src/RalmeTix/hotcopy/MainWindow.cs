/*
 * Drives the main window of a folder-to-folder copy tool. The user picks a source folder, a
 * destination folder and filter conditions, and the refresh button passes them to GetFiles.
 * GetFiles fills the checked list view and returns the source file table. Copy and move then act
 * only on the checked rows, using the two addresses captured at the last refresh. Loading the form
 * restores the controls and the OptionValue settings from the application settings, and closing
 * writes them back through WriteConfig. The _gNoProcess flag and the selection count and size
 * fields keep the status bar in step with the check boxes, and a refresh must come before any copy
 * or move.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Configuration;

namespace RalmeTix.hotcopy
{
    /// <summary>
    /// MainWindow の概要の説明です。
    /// </summary>
    public class MainWindow : System.Windows.Forms.Form
    {
        #region 列番号
        /// <summary>
        /// リスト列番号：名前
        /// </summary>
        public const int LIST_COL_FILENAME = 0;
        /// <summary>
        /// リスト列番号：サイズ
        /// </summary>
        public const int LIST_COL_SIZE = 1;
        /// <summary>
        /// リスト列番号：種類
        /// </summary>
        public const int LIST_COL_KIND = 2;
        /// <summary>
        /// リスト列番号：更新日時
        /// </summary>
        public const int LIST_COL_UPDATE_DATE = 3;
        /// <summary>
        /// リスト列番号：属性
        /// </summary>
        public const int LIST_COL_ATTRIBUTE = 4;
        /// <summary>
        /// リスト列番号：バージョン
        /// </summary>
        public const int LIST_COL_VERSION = 5;
        #endregion

        #region サイズ
        /// <summary>
        /// フォーム幅変数
        /// </summary>
        private const int SIZE_WIDTH = 896;
        /// <summary>
        /// フォーム高さ変数
        /// </summary>
        private const int SIZE_HEIGHT = 528;
        /// <summary>
        /// 列サイズ定数：１
        /// </summary>
        private const int LIST_COL_WIDTH_1 = 150;
        /// <summary>
        /// 列サイズ定数：２
        /// </summary>
        private const int LIST_COL_WIDTH_2 = 80;
        /// <summary>
        /// 列サイズ定数：３
        /// </summary>
        private const int LIST_COL_WIDTH_3 = 80;
        /// <summary>
        /// 列サイズ定数：４
        /// </summary>
        private const int LIST_COL_WIDTH_4 = 120;
        /// <summary>
        /// 列サイズ定数：５
        /// </summary>
        private const int LIST_COL_WIDTH_5 = 45;
        /// <summary>
        /// 列サイズ定数：６
        /// </summary>
        private const int LIST_COL_WIDTH_6 = 100;
        #endregion

        #region ステータスバー文字列
        /// <summary>
        /// ステータスバー文字列：全体ファイル数、全体サイズ
        /// </summary>
        private const string STS_TOTAL_TEXT = "{0} 個のファイル [ {1} {2} ]";
        /// <summary>
        /// ステータスバー文字列：選択ファイル数、選択サイズ
        /// </summary>
        private const string STS_SELECT_TEXT = "{0} 個のファイルを選択 [ {1} {2} ]";
        #endregion

        // コピー元コンボボックス
        private System.Windows.Forms.ComboBox cboFromAddress;
        // コピー元ラベル
        private System.Windows.Forms.Label lblFrom;
        // コピー元参照ボタン
        private System.Windows.Forms.Button cmdFromShowDir;
        // コピー先参照ボタン
        private System.Windows.Forms.Button cmdToShowDir;
        // コピー先ラベル
        private System.Windows.Forms.Label lblTo;
        // コピー先コンボボックス
        private System.Windows.Forms.ComboBox cboToAddress;
        // コピー開始ボタン
        private System.Windows.Forms.Button cmdCopy;
        // 移動開始ボタン
        private System.Windows.Forms.Button cmdMove;
        // キャンセルボタン
        private System.Windows.Forms.Button cmdCancel;
        // 最新の状態に更新ボタン
        private System.Windows.Forms.Button cmdRefresh;
        // リストビュー
        private System.Windows.Forms.ListView lsvCopyFromFiles;
        // リストビュー１列目
        private System.Windows.Forms.ColumnHeader colName;
        // リストビュー２列目
        private System.Windows.Forms.ColumnHeader colSize;
        // リストビュー３列目
        private System.Windows.Forms.ColumnHeader colKind;
        // リストビュー４列目
        private System.Windows.Forms.ColumnHeader colUpdateDate;
        // リストビュー５列目
        private System.Windows.Forms.ColumnHeader colAttribute;
        // リストビュー６列目
        private System.Windows.Forms.ColumnHeader colVersion;
        // メッセージステータスバーパネル
        private System.Windows.Forms.StatusBarPanel stpMessage;
        // コピー対象グループボックス
        private System.Windows.Forms.GroupBox groupBox1;
        // 条件を反映して更新チェックボックス
        private System.Windows.Forms.CheckBox chkCopyConditionReflection;
        // 検索条件グループボックス
        private System.Windows.Forms.GroupBox groupBox2;
        // 検索条件１がオンチェックボックス
        private System.Windows.Forms.CheckBox chkNameSelectOn;
        // 検索条件１文字列ボックス
        private System.Windows.Forms.TextBox txtNameSelect;
        // コピー先アドレス参照ダイアログ
        private System.Windows.Forms.FolderBrowserDialog fbdCopyAddress;
        // コピー先に存在しないファイルオンチェックボックス
        private System.Windows.Forms.CheckBox chkCopyToNoExistOn;
        // 合計ステータスバーパネル
        private System.Windows.Forms.StatusBarPanel stpTotal;
        // 選択ステータスバーパネル
        private System.Windows.Forms.StatusBarPanel stpSelect;
        // 検索条件２がオンチェックボックス
        private System.Windows.Forms.CheckBox chkNameNoSelectOn;
        // 検索条件２文字列ボックス
        private System.Windows.Forms.TextBox txtNameNoSelect;
        // リスト右クリックメニュー
        private System.Windows.Forms.ContextMenu ctmListMenu;
        // すべて選択メニュー
        private System.Windows.Forms.MenuItem itmSelectAll;
        // すべて選択解除メニュー
        private System.Windows.Forms.MenuItem itmUnselectAll;
        // メニュー表示右クリックメニュー
        private System.Windows.Forms.ContextMenu ctmSetting;
        // メニュー表示ステータスバーパネル
        private System.Windows.Forms.StatusBarPanel stpMenu;
        // ステータスバー
        private System.Windows.Forms.StatusBar stbInfo;
        // 設定メニューアイテム
        private System.Windows.Forms.MenuItem itmSetting;
        // 区切りメニューアイテム
        private System.Windows.Forms.MenuItem menuItem2;
        // バージョンメニューアイテム
        private System.Windows.Forms.MenuItem itmShowVersion;
        // コピー先に存在するファイルオンチェックボックス
        private System.Windows.Forms.CheckBox chkCopyToExistOn;
        // バージョン差異種類コンボボックス
        private System.Windows.Forms.ComboBox cboVersionDiffKind;
        // 更新日時差異種類コンボボックス
        private System.Windows.Forms.ComboBox cboUpdateDateDiffKind;
        // サイズ差異種類コンボボックス
        private System.Windows.Forms.ComboBox cboSizeDiffKind;
        // バージョン差異オンチェックボックス
        private System.Windows.Forms.CheckBox chkVersionDiffOn;
        // 更新日時差異オンチェックボックス
        private System.Windows.Forms.CheckBox chkUpdateDateDiffOn;
        // サイズ差異オンチェックボックス
        private System.Windows.Forms.CheckBox chkSizeDiffOn;
        // コピー先に存在するファイルグループパネル
        private System.Windows.Forms.Panel pnlCopyToExistGroup;

        /// <summary>
        /// フォームの横サイズを保持する変数
        /// </summary>
        private int _mFormSizeWidth = 0;
        /// <summary>
        /// フォームの縦サイズを保持する変数
        /// </summary>
        private int _mFormSizeHeight = 0;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// グローバルなコピー元アドレスを保持する変数
        /// </summary>
        private string _mCopyFromAddress = "";
        /// <summary>
        /// グローバルなコピー先アドレスを保持する変数
        /// </summary>
        private string _mCopyToAddress = "";
        /// <summary>
        /// グローバルな停止フラグを保持する変数
        /// </summary>
        public bool _gNoProcess = false;
        /// <summary>
        /// グローバルな選択サイズを保持する変数
        /// </summary>
        private double _mSelectSize = 0;
        /// <summary>
        /// グローバルな選択ファイル数を保持する変数
        /// </summary>
        private int _mSelectCount = 0;
        /// <summary>
        /// グローバルなコピー元リファレンスを保持する変数
        /// </summary>
        private System.Data.DataTable _mCopyFromList = new System.Data.DataTable();
        /// <summary>
        /// グローバルなコピー先リファレンスを保持する変数
        /// </summary>
        private System.Data.DataTable _mCopyToList = new System.Data.DataTable();
        /// <summary>
        /// サイズ計算オブジェクトを保持する変数
        /// </summary>
        private SizeCalc _mSizeCalc = new SizeCalc();

        /// <summary>
        /// MainWindow クラスのコンストラクタ
        /// </summary>
        public MainWindow()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer; the base form's disposal always runs afterwards.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
            this.cboFromAddress = new System.Windows.Forms.ComboBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.cmdFromShowDir = new System.Windows.Forms.Button();
            this.cmdToShowDir = new System.Windows.Forms.Button();
            this.lblTo = new System.Windows.Forms.Label();
            this.cboToAddress = new System.Windows.Forms.ComboBox();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdMove = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRefresh = new System.Windows.Forms.Button();
            this.stbInfo = new System.Windows.Forms.StatusBar();
            this.stpMenu = new System.Windows.Forms.StatusBarPanel();
            this.stpTotal = new System.Windows.Forms.StatusBarPanel();
            this.stpSelect = new System.Windows.Forms.StatusBarPanel();
            this.stpMessage = new System.Windows.Forms.StatusBarPanel();
            this.ctmSetting = new System.Windows.Forms.ContextMenu();
            this.itmSetting = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.itmShowVersion = new System.Windows.Forms.MenuItem();
            this.lsvCopyFromFiles = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colKind = new System.Windows.Forms.ColumnHeader();
            this.colUpdateDate = new System.Windows.Forms.ColumnHeader();
            this.colAttribute = new System.Windows.Forms.ColumnHeader();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.ctmListMenu = new System.Windows.Forms.ContextMenu();
            this.itmSelectAll = new System.Windows.Forms.MenuItem();
            this.itmUnselectAll = new System.Windows.Forms.MenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlCopyToExistGroup = new System.Windows.Forms.Panel();
            this.cboVersionDiffKind = new System.Windows.Forms.ComboBox();
            this.cboUpdateDateDiffKind = new System.Windows.Forms.ComboBox();
            this.cboSizeDiffKind = new System.Windows.Forms.ComboBox();
            this.chkVersionDiffOn = new System.Windows.Forms.CheckBox();
            this.chkUpdateDateDiffOn = new System.Windows.Forms.CheckBox();
            this.chkSizeDiffOn = new System.Windows.Forms.CheckBox();
            this.chkCopyToExistOn = new System.Windows.Forms.CheckBox();
            this.chkCopyToNoExistOn = new System.Windows.Forms.CheckBox();
            this.chkCopyConditionReflection = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkNameNoSelectOn = new System.Windows.Forms.CheckBox();
            this.txtNameNoSelect = new System.Windows.Forms.TextBox();
            this.chkNameSelectOn = new System.Windows.Forms.CheckBox();
            this.txtNameSelect = new System.Windows.Forms.TextBox();
            this.fbdCopyAddress = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.stpMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpMessage)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.pnlCopyToExistGroup.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboFromAddress
            // 
            this.cboFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboFromAddress.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.cboFromAddress.ForeColor = System.Drawing.Color.Black;
            this.cboFromAddress.Location = new System.Drawing.Point(68, 4);
            this.cboFromAddress.Name = "cboFromAddress";
            this.cboFromAddress.Size = new System.Drawing.Size(276, 20);
            this.cboFromAddress.TabIndex = 1;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFrom.ForeColor = System.Drawing.Color.White;
            this.lblFrom.Location = new System.Drawing.Point(4, 8);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(61, 15);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "コピー元(&F):";
            // 
            // cmdFromShowDir
            // 
            this.cmdFromShowDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFromShowDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdFromShowDir.Location = new System.Drawing.Point(348, 4);
            this.cmdFromShowDir.Name = "cmdFromShowDir";
            this.cmdFromShowDir.Size = new System.Drawing.Size(20, 20);
            this.cmdFromShowDir.TabIndex = 2;
            this.cmdFromShowDir.Text = "...";
            this.cmdFromShowDir.Click += new System.EventHandler(this.cmdFromShowDir_Click);
            // 
            // cmdToShowDir
            // 
            this.cmdToShowDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdToShowDir.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdToShowDir.Location = new System.Drawing.Point(348, 28);
            this.cmdToShowDir.Name = "cmdToShowDir";
            this.cmdToShowDir.Size = new System.Drawing.Size(20, 20);
            this.cmdToShowDir.TabIndex = 5;
            this.cmdToShowDir.Text = "...";
            this.cmdToShowDir.Click += new System.EventHandler(this.cmdToShowDir_Click);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTo.ForeColor = System.Drawing.Color.White;
            this.lblTo.Location = new System.Drawing.Point(4, 32);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(62, 15);
            this.lblTo.TabIndex = 3;
            this.lblTo.Text = "コピー先(&T):";
            // 
            // cboToAddress
            // 
            this.cboToAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.cboToAddress.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.cboToAddress.ForeColor = System.Drawing.Color.Black;
            this.cboToAddress.Location = new System.Drawing.Point(68, 28);
            this.cboToAddress.Name = "cboToAddress";
            this.cboToAddress.Size = new System.Drawing.Size(276, 20);
            this.cboToAddress.TabIndex = 4;
            // 
            // cmdCopy
            // 
            this.cmdCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCopy.Location = new System.Drawing.Point(284, 396);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(72, 28);
            this.cmdCopy.TabIndex = 12;
            this.cmdCopy.Text = "コピー(&C)";
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // cmdMove
            // 
            this.cmdMove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdMove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdMove.Location = new System.Drawing.Point(364, 396);
            this.cmdMove.Name = "cmdMove";
            this.cmdMove.Size = new System.Drawing.Size(72, 28);
            this.cmdMove.TabIndex = 13;
            this.cmdMove.Text = "移動(&M)";
            this.cmdMove.Click += new System.EventHandler(this.cmdMove_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdCancel.Location = new System.Drawing.Point(472, 396);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(84, 28);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "キャンセル(&X)";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRefresh.Location = new System.Drawing.Point(384, 8);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(172, 28);
            this.cmdRefresh.TabIndex = 7;
            this.cmdRefresh.Text = "最新の状態に更新(&R)";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // stbInfo
            // 
            this.stbInfo.Location = new System.Drawing.Point(0, 439);
            this.stbInfo.Name = "stbInfo";
            this.stbInfo.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                       this.stpMenu,
                                                                                       this.stpTotal,
                                                                                       this.stpSelect,
                                                                                       this.stpMessage});
            this.stbInfo.ShowPanels = true;
            this.stbInfo.Size = new System.Drawing.Size(564, 22);
            this.stbInfo.TabIndex = 15;
            this.stbInfo.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.stbInfo_PanelClick);
            // 
            // stpMenu
            // 
            this.stpMenu.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.stpMenu.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.stpMenu.Icon = ((System.Drawing.Icon)(resources.GetObject("stpMenu.Icon")));
            this.stpMenu.Width = 22;
            // 
            // stpTotal
            // 
            this.stpTotal.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.stpTotal.Text = "n 個のファイル [ nn KB ]";
            this.stpTotal.Width = 133;
            // 
            // stpSelect
            // 
            this.stpSelect.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.stpSelect.Text = "n 個のファイルを選択 [ 計 nn KB ]";
            this.stpSelect.Width = 183;
            // 
            // stpMessage
            // 
            this.stpMessage.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.stpMessage.Width = 210;
            // 
            // ctmSetting
            // 
            this.ctmSetting.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.itmSetting,
                                                                                       this.menuItem2,
                                                                                       this.itmShowVersion});
            // 
            // itmSetting
            // 
            this.itmSetting.Index = 0;
            this.itmSetting.Text = "設定(&S)";
            this.itmSetting.Click += new System.EventHandler(this.itmSetting_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "-";
            // 
            // itmShowVersion
            // 
            this.itmShowVersion.Index = 2;
            this.itmShowVersion.Text = "バージョン(&V)";
            this.itmShowVersion.Click += new System.EventHandler(this.itmShowVersion_Click);
            // 
            // lsvCopyFromFiles
            // 
            this.lsvCopyFromFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lsvCopyFromFiles.AutoArrange = false;
            this.lsvCopyFromFiles.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.lsvCopyFromFiles.CheckBoxes = true;
            this.lsvCopyFromFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                               this.colName,
                                                                                               this.colSize,
                                                                                               this.colKind,
                                                                                               this.colUpdateDate,
                                                                                               this.colAttribute,
                                                                                               this.colVersion});
            this.lsvCopyFromFiles.ContextMenu = this.ctmListMenu;
            this.lsvCopyFromFiles.ForeColor = System.Drawing.Color.Black;
            this.lsvCopyFromFiles.FullRowSelect = true;
            this.lsvCopyFromFiles.Location = new System.Drawing.Point(0, 52);
            this.lsvCopyFromFiles.MultiSelect = false;
            this.lsvCopyFromFiles.Name = "lsvCopyFromFiles";
            this.lsvCopyFromFiles.Size = new System.Drawing.Size(272, 382);
            this.lsvCopyFromFiles.TabIndex = 9;
            this.lsvCopyFromFiles.View = System.Windows.Forms.View.Details;
            this.lsvCopyFromFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvCopyFromFiles_ColumnClick);
            this.lsvCopyFromFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lsvCopyFromFiles_ItemCheck);
            // 
            // colName
            // 
            this.colName.Text = "名前";
            this.colName.Width = 150;
            // 
            // colSize
            // 
            this.colSize.Text = "サイズ";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 80;
            // 
            // colKind
            // 
            this.colKind.Text = "種類";
            this.colKind.Width = 80;
            // 
            // colUpdateDate
            // 
            this.colUpdateDate.Text = "更新日時";
            this.colUpdateDate.Width = 120;
            // 
            // colAttribute
            // 
            this.colAttribute.Text = "属性";
            this.colAttribute.Width = 45;
            // 
            // colVersion
            // 
            this.colVersion.Text = "バージョン";
            this.colVersion.Width = 100;
            // 
            // ctmListMenu
            // 
            this.ctmListMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                        this.itmSelectAll,
                                                                                        this.itmUnselectAll});
            this.ctmListMenu.Popup += new System.EventHandler(this.ctmListMenu_Popup);
            // 
            // itmSelectAll
            // 
            this.itmSelectAll.Index = 0;
            this.itmSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.itmSelectAll.ShowShortcut = false;
            this.itmSelectAll.Text = "すべて選択(&A)";
            this.itmSelectAll.Click += new System.EventHandler(this.itmSelectAll_Click);
            // 
            // itmUnselectAll
            // 
            this.itmUnselectAll.Index = 1;
            this.itmUnselectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftA;
            this.itmUnselectAll.ShowShortcut = false;
            this.itmUnselectAll.Text = "すべて選択解除(&U)";
            this.itmUnselectAll.Click += new System.EventHandler(this.itmUnselectAll_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.pnlCopyToExistGroup);
            this.groupBox1.Controls.Add(this.chkCopyToExistOn);
            this.groupBox1.Controls.Add(this.chkCopyToNoExistOn);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(280, 180);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 204);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "コピー対象";
            // 
            // pnlCopyToExistGroup
            // 
            this.pnlCopyToExistGroup.Controls.Add(this.cboVersionDiffKind);
            this.pnlCopyToExistGroup.Controls.Add(this.cboUpdateDateDiffKind);
            this.pnlCopyToExistGroup.Controls.Add(this.cboSizeDiffKind);
            this.pnlCopyToExistGroup.Controls.Add(this.chkVersionDiffOn);
            this.pnlCopyToExistGroup.Controls.Add(this.chkUpdateDateDiffOn);
            this.pnlCopyToExistGroup.Controls.Add(this.chkSizeDiffOn);
            this.pnlCopyToExistGroup.Location = new System.Drawing.Point(4, 68);
            this.pnlCopyToExistGroup.Name = "pnlCopyToExistGroup";
            this.pnlCopyToExistGroup.Size = new System.Drawing.Size(272, 132);
            this.pnlCopyToExistGroup.TabIndex = 2;
            // 
            // cboVersionDiffKind
            // 
            this.cboVersionDiffKind.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.cboVersionDiffKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVersionDiffKind.Enabled = false;
            this.cboVersionDiffKind.ForeColor = System.Drawing.Color.Black;
            this.cboVersionDiffKind.Location = new System.Drawing.Point(36, 108);
            this.cboVersionDiffKind.Name = "cboVersionDiffKind";
            this.cboVersionDiffKind.Size = new System.Drawing.Size(224, 20);
            this.cboVersionDiffKind.TabIndex = 5;
            // 
            // cboUpdateDateDiffKind
            // 
            this.cboUpdateDateDiffKind.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.cboUpdateDateDiffKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpdateDateDiffKind.Enabled = false;
            this.cboUpdateDateDiffKind.ForeColor = System.Drawing.Color.Black;
            this.cboUpdateDateDiffKind.Location = new System.Drawing.Point(36, 64);
            this.cboUpdateDateDiffKind.Name = "cboUpdateDateDiffKind";
            this.cboUpdateDateDiffKind.Size = new System.Drawing.Size(224, 20);
            this.cboUpdateDateDiffKind.TabIndex = 3;
            // 
            // cboSizeDiffKind
            // 
            this.cboSizeDiffKind.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.cboSizeDiffKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSizeDiffKind.Enabled = false;
            this.cboSizeDiffKind.ForeColor = System.Drawing.Color.Black;
            this.cboSizeDiffKind.Location = new System.Drawing.Point(36, 20);
            this.cboSizeDiffKind.Name = "cboSizeDiffKind";
            this.cboSizeDiffKind.Size = new System.Drawing.Size(224, 20);
            this.cboSizeDiffKind.TabIndex = 1;
            // 
            // chkVersionDiffOn
            // 
            this.chkVersionDiffOn.Checked = true;
            this.chkVersionDiffOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVersionDiffOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVersionDiffOn.ForeColor = System.Drawing.Color.White;
            this.chkVersionDiffOn.Location = new System.Drawing.Point(8, 88);
            this.chkVersionDiffOn.Name = "chkVersionDiffOn";
            this.chkVersionDiffOn.Size = new System.Drawing.Size(252, 20);
            this.chkVersionDiffOn.TabIndex = 4;
            this.chkVersionDiffOn.Text = "バージョンが異なるファイル(&V)";
            this.chkVersionDiffOn.CheckedChanged += new System.EventHandler(this.chkVersionDiffOn_CheckedChanged);
            // 
            // chkUpdateDateDiffOn
            // 
            this.chkUpdateDateDiffOn.Checked = true;
            this.chkUpdateDateDiffOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdateDateDiffOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUpdateDateDiffOn.ForeColor = System.Drawing.Color.White;
            this.chkUpdateDateDiffOn.Location = new System.Drawing.Point(8, 44);
            this.chkUpdateDateDiffOn.Name = "chkUpdateDateDiffOn";
            this.chkUpdateDateDiffOn.Size = new System.Drawing.Size(252, 20);
            this.chkUpdateDateDiffOn.TabIndex = 2;
            this.chkUpdateDateDiffOn.Text = "更新日時が異なるファイル(&D)";
            this.chkUpdateDateDiffOn.CheckedChanged += new System.EventHandler(this.chkUpdateDateDiffOn_CheckedChanged);
            // 
            // chkSizeDiffOn
            // 
            this.chkSizeDiffOn.Checked = true;
            this.chkSizeDiffOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSizeDiffOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSizeDiffOn.ForeColor = System.Drawing.Color.White;
            this.chkSizeDiffOn.Location = new System.Drawing.Point(8, 0);
            this.chkSizeDiffOn.Name = "chkSizeDiffOn";
            this.chkSizeDiffOn.Size = new System.Drawing.Size(252, 20);
            this.chkSizeDiffOn.TabIndex = 0;
            this.chkSizeDiffOn.Text = "サイズが異なるファイル(&Z)";
            this.chkSizeDiffOn.CheckedChanged += new System.EventHandler(this.chkSizeDiffOn_CheckedChanged);
            // 
            // chkCopyToExistOn
            // 
            this.chkCopyToExistOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCopyToExistOn.ForeColor = System.Drawing.Color.White;
            this.chkCopyToExistOn.Location = new System.Drawing.Point(12, 44);
            this.chkCopyToExistOn.Name = "chkCopyToExistOn";
            this.chkCopyToExistOn.Size = new System.Drawing.Size(252, 20);
            this.chkCopyToExistOn.TabIndex = 1;
            this.chkCopyToExistOn.Text = "コピー先に存在するファイル(&I)";
            this.chkCopyToExistOn.CheckedChanged += new System.EventHandler(this.chkCopyToExistOn_CheckedChanged);
            // 
            // chkCopyToNoExistOn
            // 
            this.chkCopyToNoExistOn.Checked = true;
            this.chkCopyToNoExistOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyToNoExistOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCopyToNoExistOn.ForeColor = System.Drawing.Color.White;
            this.chkCopyToNoExistOn.Location = new System.Drawing.Point(12, 20);
            this.chkCopyToNoExistOn.Name = "chkCopyToNoExistOn";
            this.chkCopyToNoExistOn.Size = new System.Drawing.Size(252, 20);
            this.chkCopyToNoExistOn.TabIndex = 0;
            this.chkCopyToNoExistOn.Text = "コピー先に存在しないファイル(&E)";
            // 
            // chkCopyConditionReflection
            // 
            this.chkCopyConditionReflection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCopyConditionReflection.Checked = true;
            this.chkCopyConditionReflection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCopyConditionReflection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCopyConditionReflection.ForeColor = System.Drawing.Color.White;
            this.chkCopyConditionReflection.Location = new System.Drawing.Point(404, 36);
            this.chkCopyConditionReflection.Name = "chkCopyConditionReflection";
            this.chkCopyConditionReflection.Size = new System.Drawing.Size(148, 20);
            this.chkCopyConditionReflection.TabIndex = 8;
            this.chkCopyConditionReflection.Text = "条件を反映して更新(&U)";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.chkNameNoSelectOn);
            this.groupBox2.Controls.Add(this.txtNameNoSelect);
            this.groupBox2.Controls.Add(this.chkNameSelectOn);
            this.groupBox2.Controls.Add(this.txtNameSelect);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Location = new System.Drawing.Point(280, 60);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(280, 112);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "検索条件";
            // 
            // chkNameNoSelectOn
            // 
            this.chkNameNoSelectOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNameNoSelectOn.ForeColor = System.Drawing.Color.White;
            this.chkNameNoSelectOn.Location = new System.Drawing.Point(12, 64);
            this.chkNameNoSelectOn.Name = "chkNameNoSelectOn";
            this.chkNameNoSelectOn.Size = new System.Drawing.Size(252, 20);
            this.chkNameNoSelectOn.TabIndex = 2;
            this.chkNameNoSelectOn.Text = "名前が以下以外のファイル(&N)";
            this.chkNameNoSelectOn.CheckedChanged += new System.EventHandler(this.chkNameNoSelectOn_CheckedChanged);
            // 
            // txtNameNoSelect
            // 
            this.txtNameNoSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.txtNameNoSelect.Enabled = false;
            this.txtNameNoSelect.ForeColor = System.Drawing.Color.Black;
            this.txtNameNoSelect.Location = new System.Drawing.Point(40, 84);
            this.txtNameNoSelect.Name = "txtNameNoSelect";
            this.txtNameNoSelect.Size = new System.Drawing.Size(224, 19);
            this.txtNameNoSelect.TabIndex = 3;
            this.txtNameNoSelect.Text = "*.xml;*.pdb";
            // 
            // chkNameSelectOn
            // 
            this.chkNameSelectOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNameSelectOn.ForeColor = System.Drawing.Color.White;
            this.chkNameSelectOn.Location = new System.Drawing.Point(12, 20);
            this.chkNameSelectOn.Name = "chkNameSelectOn";
            this.chkNameSelectOn.Size = new System.Drawing.Size(252, 20);
            this.chkNameSelectOn.TabIndex = 0;
            this.chkNameSelectOn.Text = "名前が以下のファイル(&S)";
            this.chkNameSelectOn.CheckedChanged += new System.EventHandler(this.chkNameSelectOn_CheckedChanged);
            // 
            // txtNameSelect
            // 
            this.txtNameSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.txtNameSelect.Enabled = false;
            this.txtNameSelect.ForeColor = System.Drawing.Color.Black;
            this.txtNameSelect.Location = new System.Drawing.Point(40, 40);
            this.txtNameSelect.Name = "txtNameSelect";
            this.txtNameSelect.Size = new System.Drawing.Size(224, 19);
            this.txtNameSelect.TabIndex = 1;
            this.txtNameSelect.Text = "*.exe;*.config;*.dll";
            // 
            // MainWindow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(564, 461);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.stbInfo);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.chkCopyConditionReflection);
            this.Controls.Add(this.lsvCopyFromFiles);
            this.Controls.Add(this.cmdRefresh);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdMove);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.cmdToShowDir);
            this.Controls.Add(this.cboToAddress);
            this.Controls.Add(this.cmdFromShowDir);
            this.Controls.Add(this.cboFromAddress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(572, 495);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "hotcopy";
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Closed += new System.EventHandler(this.MainWindow_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.stpMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpMessage)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.pnlCopyToExistGroup.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// コンボボックス、ラジオボタンを初期化します
        /// </summary>
        private void initDataSet()
        {
			// These are the setting keys for the option values. saveDataSet writes the same key
			// strings literally, so a key renamed here must also be renamed there, or the saved
			// option will no longer be found on the next start.
			const string OPTION_EXEC_NO_SELECT_ON = "optionExecNoSelectOn.Checked";
			const string OPTION_UNSHOW_QUESTION_MESSAGE_ON = "optionUnshowQuestionMessageOn.Checked";
			const string OPTION_NO_SAVE_SEARCH_CONDITION_ON = "optionNoSaveSearchConditionOn.Checked";
			const string OPTION_NO_SAVE_COPY_OBJECT_ON = "optionNoSaveCopyObjectOn.Checked";
			const string OPTION_TOP_MOST_ON = "optionTopMostOn.Checked";
			const string OPTION_COPY_TO_DELETE_FILE_ON = "optionCopyToDeleteFileOn.Checked";
			const string OPTION_UNSHOW_END_MESSAGE_ON = "optionUnshowEndMessageOn.Checked";
			const string OPTION_WINDOW_MINIMIZED_ON = "optionWindowMinimizedOn.Checked";
			const string OPTION_COPY_LIST_HISTORY = "optionCopyListHistory.Value";
			// Windowタイトル
            this.Text = StartUp._gAppTitle;

            // Each value below is read separately from this reader. A key that is missing or
            // cannot be converted throws, and the catch beside it supplies the default instead.
            AppSettingsReader objAppSR = new AppSettingsReader();

            // Items are added in a fixed order because the index, not the text, is what gets
            // saved, restored and passed to GetFiles. In all three combos, index 2 is the "any
            // difference" entry.
            cboSizeDiffKind.Items.Add("コピー元のサイズが大きいファイル");
            cboSizeDiffKind.Items.Add("コピー元のサイズが小さいファイル");
            cboSizeDiffKind.Items.Add("とにかく異なるファイル");

            cboUpdateDateDiffKind.Items.Add("コピー元の更新日時が新しいファイル");
            cboUpdateDateDiffKind.Items.Add("コピー元の更新日時が古いファイル");
            cboUpdateDateDiffKind.Items.Add("とにかく異なるファイル");

            cboVersionDiffKind.Items.Add("コピー元のバージョンが新しいファイル");
            cboVersionDiffKind.Items.Add("コピー元のバージョンが古いファイル");
            cboVersionDiffKind.Items.Add("とにかく異なるファイル");

            //オプション情報データ読み込み
            try{
                // Every setting gets its own try/catch so that one missing or malformed entry does
                // not stop the remaining values from loading. The shown fallback is the value used
                // on a first run.
                OptionValue._gCopyBeforeFileSelectionKeepOn = (Boolean)objAppSR.GetValue(OPTION_EXEC_NO_SELECT_ON, typeof(System.Boolean));
            }catch{
				OptionValue._gCopyBeforeFileSelectionKeepOn = false;
			}

            try{
				OptionValue._gCopyClickQuestionMessageUnshowOn = (Boolean)objAppSR.GetValue(OPTION_UNSHOW_QUESTION_MESSAGE_ON, typeof(System.Boolean));
			}catch{
				OptionValue._gCopyClickQuestionMessageUnshowOn = false;
			}

            try{
				OptionValue._gApplicationEndSearchConditionUnsaveOn = (Boolean)objAppSR.GetValue(OPTION_NO_SAVE_SEARCH_CONDITION_ON, typeof(System.Boolean));
			}catch{
				OptionValue._gApplicationEndSearchConditionUnsaveOn = false;
			}

            try{
				OptionValue._gApplicationEndCopyObjectUnsaveOn = (Boolean)objAppSR.GetValue(OPTION_NO_SAVE_COPY_OBJECT_ON, typeof(System.Boolean));
			}catch{
				OptionValue._gApplicationEndCopyObjectUnsaveOn = false;
			}

            try{
				OptionValue._gTopMostOn = (Boolean)objAppSR.GetValue(OPTION_TOP_MOST_ON, typeof(System.Boolean));
			}catch{
				OptionValue._gTopMostOn = false;
			}

            try{
				OptionValue._gCopyBeforeCopyToFolderFileDeleteOn = (Boolean)objAppSR.GetValue(OPTION_COPY_TO_DELETE_FILE_ON, typeof(System.Boolean));
			}catch{ 
				OptionValue._gCopyBeforeCopyToFolderFileDeleteOn = false;
			}

            try{
				OptionValue._gCopyAfterEndMessageUnshowOn = (Boolean)objAppSR.GetValue(OPTION_UNSHOW_END_MESSAGE_ON, typeof(System.Boolean));
			}catch{
				OptionValue._gCopyAfterEndMessageUnshowOn = false;
			}

            try{
				OptionValue._gCopyClickWindowMinimizedOn = (Boolean)objAppSR.GetValue(OPTION_WINDOW_MINIMIZED_ON, typeof(System.Boolean));
			}catch{
				OptionValue._gCopyClickWindowMinimizedOn = false;
			}

			try{
				// The history count has to be known before the history loops further down, since
				// it bounds how many COPYFROMLIST and COPYTOLIST keys are read. Without a stored
				// value it is 10.
				OptionValue._gHistoryCount = (Int32)objAppSR.GetValue(OPTION_COPY_LIST_HISTORY, typeof(System.Int32));
			}catch{
				OptionValue._gHistoryCount = 10;
			}


			// HotCopy入力情報データ読込処理
            try{
                // The last typed source and destination paths are restored as plain text. They are
                // not checked against the disk until the refresh button is pressed.
                this.cboFromAddress.Text = (string)objAppSR.GetValue("cboFromAddress.Text", typeof(System.String));
            }catch{
                this.cboFromAddress.Text = "";
            }

            try{
                this.cboToAddress.Text = (string)objAppSR.GetValue("cboToAddress.Text", typeof(System.String));
            }catch{
                this.cboToAddress.Text = "";
            }

            try{
                // Setting Checked from code raises the CheckedChanged handlers wired in
                // InitializeComponent, but only when the value actually changes from its designer
                // default.
                this.chkCopyConditionReflection.Checked = (Boolean)objAppSR.GetValue("chkCopyConditionReflection.Checked", typeof(System.Boolean));
            }catch{
                this.chkCopyConditionReflection.Checked = true;
            }

            try{
                this.chkNameSelectOn.Checked = (Boolean)objAppSR.GetValue("chkNameSelectOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkNameSelectOn.Checked = false;
            }

            try{
                this.txtNameSelect.Text = (string)objAppSR.GetValue("txtNameSelect.Text", typeof(System.String));
            }catch{
                this.txtNameSelect.Text = "";
            }

            try{
                this.chkNameNoSelectOn.Checked = (Boolean)objAppSR.GetValue("chkNameNoSelectOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkNameNoSelectOn.Checked = false;
            }

            try{
                this.txtNameNoSelect.Text = (string)objAppSR.GetValue("txtNameNoSelect.Text", typeof(System.String));
            }catch{
                this.txtNameNoSelect.Text = "";
            }

            try{
                this.chkCopyToNoExistOn.Checked = (Boolean)objAppSR.GetValue("chkCopyToNoExistOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkCopyToNoExistOn.Checked = true;
            }

            try{
                // The fallback here is checked, although the designer leaves this box unchecked. A
                // stored false therefore raises no change event, and initFormEvents must still run
                // to set the panel's enabled state.
                this.chkCopyToExistOn.Checked = (Boolean)objAppSR.GetValue("chkCopyToExistOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkCopyToExistOn.Checked = true;
            }

            try{
                this.chkSizeDiffOn.Checked = (Boolean)objAppSR.GetValue("chkSizeDiffOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkSizeDiffOn.Checked = true;
            }

            try{
                // This relies on the combo items added above. A stored index outside 0 to 2
                // throws, and the catch falls back to the default. Without the items, the fallback
                // assignment itself would also throw, outside any handler.
                this.cboSizeDiffKind.SelectedIndex = (Int32)objAppSR.GetValue("cboSizeDiffKind.SelectedIndex", typeof(System.Int32));
            }catch{
                this.cboSizeDiffKind.SelectedIndex = 2;
            }

            try{
                this.chkUpdateDateDiffOn.Checked = (Boolean)objAppSR.GetValue("chkUpdateDateDiffOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkUpdateDateDiffOn.Checked = true;
            }

            try{
                this.cboUpdateDateDiffKind.SelectedIndex = (Int32)objAppSR.GetValue("cboUpdateDateDiffKind.SelectedIndex", typeof(System.Int32));
            }catch{
                this.cboUpdateDateDiffKind.SelectedIndex = 0;
            }

            try{
                this.chkVersionDiffOn.Checked = (Boolean)objAppSR.GetValue("chkVersionDiffOn.Checked", typeof(System.Boolean));
            }catch{
                this.chkVersionDiffOn.Checked = true;
            }

            try{
                this.cboVersionDiffKind.SelectedIndex = (Int32)objAppSR.GetValue("cboVersionDiffKind.SelectedIndex", typeof(System.Int32));
            }catch{
                this.cboVersionDiffKind.SelectedIndex = 0;
            }

            try{
                // The restored size is applied before CenterToScreen so that centering uses the
                // restored width and height.
                this.Width = (Int32)objAppSR.GetValue("MainWindow.Width", typeof(System.Int32));
            }catch{
                this.Width = SIZE_WIDTH;
            }

            try{
                this.Height = (Int32)objAppSR.GetValue("MainWindow.Height", typeof(System.Int32));
            }catch{
                this.Height = SIZE_HEIGHT;
            }

            // The maximized flag is only held here. It is applied after centering, so the normal
            // bounds are positioned first and maximizing happens afterwards.
            bool blnOuterMaximized;
            try{
                blnOuterMaximized = (Boolean)objAppSR.GetValue("MainWindow.Maximized", typeof(System.Boolean));
            }catch{
                blnOuterMaximized = false;
            }

            try{
                // The column constants index the list view columns in the order the designer added
                // them. The fallback widths match the designer widths.
                this.lsvCopyFromFiles.Columns[LIST_COL_FILENAME].Width = (Int32)objAppSR.GetValue("LISTCOLUMNWIDTH1", typeof(System.Int32));
            }catch{
                this.lsvCopyFromFiles.Columns[LIST_COL_FILENAME].Width = LIST_COL_WIDTH_1;
            }

            try{
                this.lsvCopyFromFiles.Columns[LIST_COL_SIZE].Width = (Int32)objAppSR.GetValue("LISTCOLUMNWIDTH2", typeof(System.Int32));
            }catch{
                this.lsvCopyFromFiles.Columns[LIST_COL_SIZE].Width = LIST_COL_WIDTH_2;
            }

            try{
                this.lsvCopyFromFiles.Columns[LIST_COL_KIND].Width = (Int32)objAppSR.GetValue("LISTCOLUMNWIDTH3", typeof(System.Int32));
            }catch{
                this.lsvCopyFromFiles.Columns[LIST_COL_KIND].Width = LIST_COL_WIDTH_3;
            }

            try{
                this.lsvCopyFromFiles.Columns[LIST_COL_UPDATE_DATE].Width = (Int32)objAppSR.GetValue("LISTCOLUMNWIDTH4", typeof(System.Int32));
            }catch{
                this.lsvCopyFromFiles.Columns[LIST_COL_UPDATE_DATE].Width = LIST_COL_WIDTH_4; 
            }

            try{
                this.lsvCopyFromFiles.Columns[LIST_COL_ATTRIBUTE].Width = (Int32)objAppSR.GetValue("LISTCOLUMNWIDTH5", typeof(System.Int32));
            }catch{
                this.lsvCopyFromFiles.Columns[LIST_COL_ATTRIBUTE].Width = LIST_COL_WIDTH_5;
            }

            try{
                this.lsvCopyFromFiles.Columns[LIST_COL_VERSION].Width = (Int32)objAppSR.GetValue("LISTCOLUMNWIDTH6", typeof(System.Int32));
            }catch{
                this.lsvCopyFromFiles.Columns[LIST_COL_VERSION].Width = LIST_COL_WIDTH_6;
            }

            try{
                // History keys are 1-based, as COPYFROMLIST1 up to the history count. The first
                // key that is missing throws, ends the loop and keeps the entries already added.
                // For example, with a count of 10 and only three saved keys, three items load.
                for(int i=1; i<=OptionValue._gHistoryCount; i++){
                    string wkCopyFrom = (string)objAppSR.GetValue("COPYFROMLIST" + i, typeof(System.String));
                    this.cboFromAddress.Items.Add(wkCopyFrom);
                }
            }catch{
                ;
            }

            try{
                for(int j=1; j<=OptionValue._gHistoryCount; j++){
                    string wkCopyTo = (string)objAppSR.GetValue("COPYTOLIST" + j, typeof(System.String));
                    this.cboToAddress.Items.Add(wkCopyTo);
                }
            }catch{
                ;
            }

            // CenterToScreen runs after the size has been restored and before the window state is
            // set, so the window is centered at its normal size.
            this.CenterToScreen();

            // 最大化状態をコントロールに反映
            if(blnOuterMaximized){
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }else{
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            // The always-on-top option is applied here at startup. itmSetting_Click applies it
            // again whenever the options dialog closes.
            this.TopMost = OptionValue._gTopMostOn;

            objAppSR = null;
        }

        /// <summary>
        /// コンボボックス、ラジオボタンを書き込みます
        /// </summary>
        private void saveDataSet()
        {
            // Writes the current window, list and option state under the same keys that
            // initDataSet reads. It is called from MainWindow_Closed.
            WriteConfig objInnerWC = new WriteConfig();

            // The size is stored only in the normal state, so closing while maximized or minimized
            // keeps the last normal size from an earlier save instead of the enlarged or
            // zero-sized bounds.
            if(this.WindowState == System.Windows.Forms.FormWindowState.Normal){
                objInnerWC.Write("MainWindow.Width", this.Size.Width.ToString());
                objInnerWC.Write("MainWindow.Height", this.Size.Height.ToString());
            }

            if(this.WindowState == System.Windows.Forms.FormWindowState.Maximized){
                objInnerWC.Write("MainWindow.Maximized", "True");
            }else{
                objInnerWC.Write("MainWindow.Maximized", "False");
            }

            // Column widths are skipped while minimized. Widths read in that state would be stored
            // in place of the ones the user arranged.
            if(this.WindowState != System.Windows.Forms.FormWindowState.Minimized){
                objInnerWC.Write("LISTCOLUMNWIDTH1", this.lsvCopyFromFiles.Columns[LIST_COL_FILENAME].Width.ToString());
                objInnerWC.Write("LISTCOLUMNWIDTH2", this.lsvCopyFromFiles.Columns[LIST_COL_SIZE].Width.ToString());
                objInnerWC.Write("LISTCOLUMNWIDTH3", this.lsvCopyFromFiles.Columns[LIST_COL_KIND].Width.ToString());
                objInnerWC.Write("LISTCOLUMNWIDTH4", this.lsvCopyFromFiles.Columns[LIST_COL_UPDATE_DATE].Width.ToString());
                objInnerWC.Write("LISTCOLUMNWIDTH5", this.lsvCopyFromFiles.Columns[LIST_COL_ATTRIBUTE].Width.ToString());
                objInnerWC.Write("LISTCOLUMNWIDTH6", this.lsvCopyFromFiles.Columns[LIST_COL_VERSION].Width.ToString());
            }

            // Position i is written under key i + 1 to match the 1-based keys that initDataSet
            // reads. For example, a combo with 4 items and a count of 10 writes keys 1 to 4, and
            // keys 5 to 10 are not written by this loop.
            for(int i=0; i<OptionValue._gHistoryCount; i++){
                if(this.cboFromAddress.Items.Count > i){
                    objInnerWC.Write("COPYFROMLIST" + Convert.ToString(i + 1), this.cboFromAddress.Items[i].ToString());
                }
                if(this.cboToAddress.Items.Count > i){
                    objInnerWC.Write("COPYTOLIST" + Convert.ToString(i + 1), this.cboToAddress.Items[i].ToString());
                }
            }

            // The typed paths and the reflection check box are saved on every close, whatever the
            // options say.
            objInnerWC.Write("cboFromAddress.Text", this.cboFromAddress.Text);
            objInnerWC.Write("cboToAddress.Text", this.cboToAddress.Text);
            objInnerWC.Write("chkCopyConditionReflection.Checked", this.chkCopyConditionReflection.Checked.ToString());

            // The name filter state is saved only when the "don't save search conditions" option
            // is off. Otherwise the stored values from an earlier save are left as they were.
            if(!OptionValue._gApplicationEndSearchConditionUnsaveOn){
                objInnerWC.Write("chkNameSelectOn.Checked", this.chkNameSelectOn.Checked.ToString());
                objInnerWC.Write("chkNameNoSelectOn.Checked", this.chkNameNoSelectOn.Checked.ToString());
                objInnerWC.Write("txtNameSelect.Text", this.txtNameSelect.Text);
                objInnerWC.Write("txtNameNoSelect.Text", this.txtNameNoSelect.Text);
            }

            // The copy-target conditions, meaning the existence check boxes, the difference check
            // boxes and their kind indexes, follow the same rule under their own option.
            if(!OptionValue._gApplicationEndCopyObjectUnsaveOn){
                objInnerWC.Write("chkCopyToNoExistOn.Checked", this.chkCopyToNoExistOn.Checked.ToString());
                objInnerWC.Write("chkCopyToExistOn.Checked", this.chkCopyToExistOn.Checked.ToString());
                objInnerWC.Write("chkSizeDiffOn.Checked", this.chkSizeDiffOn.Checked.ToString());
                objInnerWC.Write("chkUpdateDateDiffOn.Checked", this.chkUpdateDateDiffOn.Checked.ToString());
                objInnerWC.Write("chkVersionDiffOn.Checked", this.chkVersionDiffOn.Checked.ToString());
                objInnerWC.Write("cboSizeDiffKind.SelectedIndex", this.cboSizeDiffKind.SelectedIndex.ToString());
                objInnerWC.Write("cboUpdateDateDiffKind.SelectedIndex",this.cboUpdateDateDiffKind.SelectedIndex.ToString());
                objInnerWC.Write("cboVersionDiffKind.SelectedIndex", this.cboVersionDiffKind.SelectedIndex.ToString());
            }
			
			// オプション情報の保存
			objInnerWC.Write("optionExecNoSelectOn.Checked", OptionValue._gCopyBeforeFileSelectionKeepOn.ToString());
			// Options are written on every close, because OptionWindow changes only the in-memory
			// OptionValue fields and this is where they are persisted.
			objInnerWC.Write("optionUnshowQuestionMessageOn.Checked", OptionValue._gCopyClickQuestionMessageUnshowOn.ToString());
			objInnerWC.Write("optionNoSaveSearchConditionOn.Checked", OptionValue._gApplicationEndSearchConditionUnsaveOn.ToString());
			objInnerWC.Write("optionNoSaveCopyObjectOn.Checked", OptionValue._gApplicationEndCopyObjectUnsaveOn.ToString());
			objInnerWC.Write("optionTopMostOn.Checked", OptionValue._gTopMostOn.ToString());
			objInnerWC.Write("optionCopyToDeleteFileOn.Checked", OptionValue._gCopyBeforeCopyToFolderFileDeleteOn.ToString());
			objInnerWC.Write("optionUnshowEndMessageOn.Checked", OptionValue._gCopyAfterEndMessageUnshowOn.ToString());
			objInnerWC.Write("optionWindowMinimizedOn.Checked", OptionValue._gCopyClickWindowMinimizedOn.ToString());
			objInnerWC.Write("optionCopyListHistory.Value", Convert.ToString(OptionValue._gHistoryCount));

			objInnerWC = null;
        }

        /// <summary>
        /// forms 系のイベントをインスタンス化します
        /// </summary>
        private void initFormEvents()
        {
            // イベント駆動
            chkNameSelectOn_CheckedChanged(null, null);
            // The handlers are called directly with null arguments because they use only their own
            // controls. This sets each dependent control's Enabled state even when loading the
            // settings raised no change event.
            chkNameNoSelectOn_CheckedChanged(null, null);
            chkCopyToExistOn_CheckedChanged(null, null);
            chkSizeDiffOn_CheckedChanged(null, null);
            chkUpdateDateDiffOn_CheckedChanged(null, null);
            chkVersionDiffOn_CheckedChanged(null, null);
        }

        /// <summary>
        /// ステータスバーの情報を初期化します
        /// </summary>
        public void initStatusBar()
        {
            // The status bar is reset to zero counts and a byte unit before any search.
            // cmdRefresh_Click then replaces the text with real totals.
            this.stpMessage.Text = "";
            this.stpTotal.Text = string.Format(STS_TOTAL_TEXT, "0", "0", "バイト");
            this.stpSelect.Text = string.Format(STS_SELECT_TEXT, "0", "0", "バイト");
            this.stbInfo.Refresh();
        }

		/// <summary>
		/// Keeps a combo's item list as a most-recent-first history capped at
		/// OptionValue._gHistoryCount. The lookup ignores case.
		/// </summary>
		private void ComboFindStringExactAndAddItem(System.Windows.Forms.ComboBox comboObj , string searchingText)
		{

			int index = -1;
			for (int i=0 ; i < comboObj.Items.Count ; i++)
			{
				// Comparison uses upper-cased text, so "C:\Data" and "c:\data" count as the same
				// entry.
				if(comboObj.Items[i].ToString().ToUpper() == searchingText.ToUpper())
				{
					index=i;
					break;
				}
			}

			// For a new entry, it is inserted at the top, and when that pushes the count above the
			// limit the item at the limit index is dropped. For example, with a limit of 10 and 10
			// items, the insert makes 11 and removing index 10 drops the oldest.
			if(index==-1){
				comboObj.Items.Insert(0, searchingText);
				if(comboObj.Items.Count > OptionValue._gHistoryCount){
					comboObj.Items.RemoveAt(OptionValue._gHistoryCount);
				}
			}else{
				// For an existing entry, the old item is removed and the typed string is
				// reinserted at the top, so the stored casing becomes the typed one. Text is then
				// set again so the edit box still shows the path after the list changes.
				comboObj.Items.RemoveAt(index);
				comboObj.Items.Insert(0, searchingText);
				comboObj.Text = searchingText;
			}
		}

        /// <summary>
        /// Iconのセットをしますの概要です
        /// </summary>
        private void outerFiling()
        {
            //Iconファイル使用
            if(File.Exists(System.Windows.Forms.Application.ProductName + ".ico") == true) {
                // The icon file name is relative, so it is looked up in the current working
                // directory. When found, it replaces both the form icon and the status bar menu
                // panel icon.
                this.Icon = new Icon(System.Windows.Forms.Application.ProductName + ".ico");
                this.stpMenu.Icon = this.Icon;
            }
        }

        /// <summary>
        /// MainWindow_Loadの概要です
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        private void MainWindow_Load(object sender, System.EventArgs e)
        {
            //アウターファイリング
            outerFiling();

            // コンボボックス、オプション項目の初期化
            initDataSet();

            //イベントインスタンス化
            this.initFormEvents();

            //ステータスバー初期化
            this.initStatusBar();
        }

        /// <summary>
        /// closedイベント
        /// </summary>
        private void MainWindow_Closed(object sender, System.EventArgs e)
        {
            //カーソルを砂時計
            this.Cursor = Cursors.WaitCursor;

            try {
                // Settings are saved while the form's controls still hold their values. Any
                // failure is shown in a message box rather than thrown out of the close event.
                saveDataSet();
                _mSizeCalc = null;

            }catch(Exception ex){
                MessageBox.Show(ex.Message, ex.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }finally{
                //カーソルを元に戻す
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ResizeイベントのOverride
        /// </summary>
        private void MainWindow_Resize(object sender, System.EventArgs e)
        {
            // ノーマル状態時にフォームサイズを保持しておく

            if(this.WindowState==System.Windows.Forms.FormWindowState.Normal){
                // The size is recorded only in the normal state, so maximizing or minimizing
                // leaves the last normal size in these fields.
                _mFormSizeWidth=this.Size.Width;
                _mFormSizeHeight=this.Size.Height;
            }
        }


        /// <summary>
        /// コピー元参照ボタンのクリック時イベント
        /// </summary>
        private void cmdFromShowDir_Click(object sender, System.EventArgs e)
        {
            //フォルダ選択ダイアログ
            //フォルダ選択ダイアログをリセット
            this.fbdCopyAddress.Reset();
            //Descriptionプロパティを設定
            this.fbdCopyAddress.Description = "コピー元のフォルダを選択してください。";
            //新しいフォルダボタンを表示しない
            this.fbdCopyAddress.ShowNewFolderButton = false;
            // フォルダを設定
            this.fbdCopyAddress.SelectedPath = this.cboFromAddress.Text;

            //ダイアログを表示する
            System.Windows.Forms.DialogResult objInnerDialogAnswer = this.fbdCopyAddress.ShowDialog();
			
            // The path is taken only when the dialog returns OK. Cancelling leaves the typed
            // source text unchanged.
            if(objInnerDialogAnswer == DialogResult.OK){
                this.cboFromAddress.Text = this.fbdCopyAddress.SelectedPath.ToString();
            }
        }

        /// <summary>
        /// コピー先参照ボタンのクリック時イベント
        /// </summary>
        private void cmdToShowDir_Click(object sender, System.EventArgs e)
        {
            //フォルダ選択ダイアログ
            //フォルダ選択ダイアログをリセット
            this.fbdCopyAddress.Reset();
            //Descriptionプロパティを設定
            this.fbdCopyAddress.Description = "コピー先のフォルダを選択してください。";
            //新しいフォルダボタンを表示する
            this.fbdCopyAddress.ShowNewFolderButton = true;
            // フォルダを設定
            this.fbdCopyAddress.SelectedPath = this.cboToAddress.Text;
            
            //ダイアログを表示する
            System.Windows.Forms.DialogResult objInnerDialogAnswer = this.fbdCopyAddress.ShowDialog();
			
            // Same as the source dialog, except that the new-folder button is shown so a
            // destination can be created from here.
            if(objInnerDialogAnswer == DialogResult.OK){
                this.cboToAddress.Text = this.fbdCopyAddress.SelectedPath.ToString();
            }
        }

        /// <summary>
        /// 最新の状態に更新ボタンのクリック時イベント
        /// </summary>
        private void cmdRefresh_Click(object sender, System.EventArgs e)
        {

            // アドレスが存在するかしらべ
            if(Directory.Exists(this.cboFromAddress.Text) == false) {
                // Both folders must already exist. Each failure shows a warning, moves focus to
                // the offending combo and stops before any list is built.
                MessageBox.Show("コピー元アドレスが正しくありません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.cboFromAddress.Focus();
                return;
            }
            if(Directory.Exists(this.cboToAddress.Text) == false) {
                MessageBox.Show("コピー先アドレスが正しくありません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.cboToAddress.Focus();
                return;
            }

            // アドレス同じかしらべ（末尾の区切り文字や書き方の違いは除いて比べる）
            if(Path.GetFullPath(this.cboFromAddress.Text.Trim()).TrimEnd('\\', '/').ToUpper() == Path.GetFullPath(this.cboToAddress.Text.Trim()).TrimEnd('\\', '/').ToUpper()) {
                // Both paths are made absolute, stripped of trailing separators and upper-cased
                // before comparing. For example, "C:\Data\" and "c:\data" both become "C:\DATA"
                // and are rejected as the same folder.
                MessageBox.Show("コピー元とコピー先アドレスは同じにできません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.cboFromAddress.Focus();
                return;
            }

            //カーソルを砂時計
 			this.Cursor = Cursors.WaitCursor;

            // コンボボックス、ラジオボタンのセット
            this.ComboFindStringExactAndAddItem(this.cboFromAddress, this.cboFromAddress.Text);
            // Both address combos move or add the current text to the top of their history before
            // the search runs. A failed validation above therefore adds nothing to the history.
            this.ComboFindStringExactAndAddItem(this.cboToAddress, this.cboToAddress.Text);

			// 選択ファイル情報ワーク初期化
			this._mSelectCount = 0;
			// The selection totals are cleared here because lsvCopyFromFiles_ItemCheck ignores
			// check changes while the search runs. The values from GetFiles replace them
			// afterwards.
			this._mSelectSize = 0;

            // Refresh is called explicitly because the search below runs on the UI thread, and the
            // message would not otherwise be painted before the work starts.
            this.stpMessage.Text = "ファイルを検索しています...";
            this.stbInfo.Refresh();

            //「停止」フラグをセットします
            this._gNoProcess = true;

            //検索プロセスインスタンス化
			GetFiles objInnerGetFiles = new GetFiles();

            // 検索オプションのプロパティをセットします
			objInnerGetFiles.CopyFromAddress = this.cboFromAddress.Text.Trim();
			// Addresses and name patterns are passed trimmed. The difference kinds are passed as
			// the combo indexes, in the item order fixed in initDataSet.
			objInnerGetFiles.CopyToAddress = this.cboToAddress.Text.Trim();
			objInnerGetFiles.CopyConditionReflectionOn = this.chkCopyConditionReflection.Checked;
			objInnerGetFiles.NameSelectOn = this.chkNameSelectOn.Checked;
			objInnerGetFiles.NameSelectText = this.txtNameSelect.Text.Trim();
			objInnerGetFiles.NameNoSelectOn = this.chkNameNoSelectOn.Checked;
			objInnerGetFiles.NameNoSelectText = this.txtNameNoSelect.Text.Trim();
			objInnerGetFiles.CopyToNoExistOn = this.chkCopyToNoExistOn.Checked;
			objInnerGetFiles.CopyToExistOn = this.chkCopyToExistOn.Checked;
			objInnerGetFiles.SizeDiffOn = this.chkSizeDiffOn.Checked;
			objInnerGetFiles.SizeDiffKind = this.cboSizeDiffKind.SelectedIndex;
			objInnerGetFiles.UpdateDateDiffOn = this.chkUpdateDateDiffOn.Checked;
			objInnerGetFiles.UpdateDateDiffKind = this.cboUpdateDateDiffKind.SelectedIndex;
			objInnerGetFiles.VersionDiffOn = this.chkVersionDiffOn.Checked;
			objInnerGetFiles.VersionDiffKind = this.cboVersionDiffKind.SelectedIndex;

            // 検索プロセス実行
			_mCopyFromList = objInnerGetFiles.Execute(this.lsvCopyFromFiles);
			// Execute fills the list view while _gNoProcess is true, so its check changes do not
			// touch the counters. The selection count and size are taken from GetFiles instead.
			this._mSelectCount = objInnerGetFiles.SelectCount; 
			this._mSelectSize = objInnerGetFiles.SelectSize; 

            //「停止」フラグを解除します
            this._gNoProcess = false;

            //ステータスバー表示
			this.stpTotal.Text = string.Format(STS_TOTAL_TEXT, objInnerGetFiles.TotalCount.ToString("#,##0"), this._mSizeCalc.SizeOptimization(objInnerGetFiles.TotalSize).ToString("#,##0.##"), this._mSizeCalc.SizeUnit.ToString());
			// SizeOptimization is called before SizeUnit is read in the same argument list,
			// because C# evaluates arguments left to right. The total line above follows the same
			// pattern.
			this.stpSelect.Text = string.Format(STS_SELECT_TEXT, this._mSelectCount.ToString("#,##0"),  this._mSizeCalc.SizeOptimization(this._mSelectSize).ToString("#,##0.##"), this._mSizeCalc.SizeUnit.ToString());

			// リファレンスをワークにコピー	
            this._mCopyFromAddress = this.cboFromAddress.Text;
            // The addresses are captured at refresh time. Copy and move use these values, not
            // whatever is typed into the combos later.
            this._mCopyToAddress = this.cboToAddress.Text;

            this.stpMessage.Text = "";
            this.stbInfo.Refresh();

			//カーソルを元に戻す
			this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// コピーボタンのクリック時イベント
        /// </summary>
        private void cmdCopy_Click(object sender, System.EventArgs e)
        {
            //検索されていないとき
            if(_mCopyFromList == null){
                // This path is taken only if Execute returned null. The field starts as an empty
                // table, not null.
                MessageBox.Show("コピーするファイルがありません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            //検索はされたものの、1件も見つからないとき
            if(this._mCopyFromList.Rows.Count == 0 | this.lsvCopyFromFiles.CheckedIndices.Count == 0) {
                // This also stops the copy when the search found rows but none is checked, so no
                // file operation runs with an empty selection.
                MessageBox.Show("コピーするファイルがありません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            //コピーしてよいかどうかの確認
            if(!OptionValue._gCopyClickQuestionMessageUnshowOn){
                // The confirmation is skipped when the option to hide it is set. Any answer other
                // than OK ends the click without changes.
                System.Windows.Forms.DialogResult objDialogResult = MessageBox.Show("コピーを開始します。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);

                if(objDialogResult != System.Windows.Forms.DialogResult.OK){
                    return;
                }
            }

            // ウィンドウを最小化します
            if (OptionValue._gCopyClickWindowMinimizedOn) {
                // Minimizing happens before the work starts. Because saveDataSet does not store
                // the size in the minimized state, this does not alter the saved window size.
                this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }

            //カーソルを砂時計
            this.Cursor = Cursors.WaitCursor;
 
            try{
                // With this option on, every file directly inside the destination folder is
                // deleted before copying, not only files that are about to be replaced. Subfolders
                // are not listed by GetFiles.
                if(OptionValue._gCopyBeforeCopyToFolderFileDeleteOn) {
                    // ファイル削除
                    foreach (string s in Directory.GetFiles(this._mCopyToAddress)) {
                        // A delete failure throws into the catch below, so no copying happens
                        // after a failed delete.
                        File.Delete(s);
                    }
                }

                // ファイルコピー
                foreach(int idx in this.lsvCopyFromFiles.CheckedIndices){
					
					// コピー
					string strOriginalFile = System.IO.Path.Combine(this._mCopyFromAddress, this.lsvCopyFromFiles.Items[idx].SubItems[LIST_COL_FILENAME].Text);
					// Source and destination paths are built from the name column of the checked
					// row and the two addresses captured at the last refresh.
					string strCopyFile = System.IO.Path.Combine(this._mCopyToAddress, this.lsvCopyFromFiles.Items[idx].SubItems[LIST_COL_FILENAME].Text);
					// The overwrite argument is true, so an existing destination file with the
					// same name is replaced.
					File.Copy(strOriginalFile, strCopyFile, true);

					// ファイルコピー完了ごとにチェックを外します
                    if(!OptionValue._gCopyBeforeFileSelectionKeepOn){
						// Unchecking raises lsvCopyFromFiles_ItemCheck with _gNoProcess false,
						// which subtracts the file from the selection totals shown in the status
						// bar. Refresh repaints the list after each file.
						this.lsvCopyFromFiles.Items[idx].Checked = false;
						this.lsvCopyFromFiles.Refresh();
                    }
                }

                // The completion message appears only after every checked file has been handled.
                // An exception skips it and shows the error instead.
                if(!OptionValue._gCopyAfterEndMessageUnshowOn){
                    MessageBox.Show("コピーが完了しました。" , "hotcopy", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }catch(Exception ex){
                // A failure stops the loop. Files already copied stay copied and, unless the
                // keep-selection option is on, stay unchecked, while the rest remain checked for a
                // retry.
                MessageBox.Show(ex.Message, ex.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }finally{
                //カーソルを元に戻す
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 移動ボタンのクリック時イベント
        /// </summary>
        private void cmdMove_Click(object sender, System.EventArgs e)
        {
            //検索されていないとき
            if(_mCopyFromList == null){
                // The checks, confirmation, minimizing and optional clearing of the destination
                // below work the same way as in cmdCopy_Click, with move wording.
                MessageBox.Show("移動するファイルがありません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            //検索はされたものの、1件も見つからないとき
            if(this._mCopyFromList.Rows.Count == 0 | this.lsvCopyFromFiles.CheckedIndices.Count == 0) {
                MessageBox.Show("移動するファイルがありません。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            //移動してよいかどうかの確認
            if(!OptionValue._gCopyClickQuestionMessageUnshowOn){
                System.Windows.Forms.DialogResult objDialogResult = MessageBox.Show("移動を開始します。", StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);

                if(objDialogResult != System.Windows.Forms.DialogResult.OK){
                    return;
                }
            }

            // ウィンドウを最小化します
            if (OptionValue._gCopyClickWindowMinimizedOn) {
                this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            }

            //カーソルを砂時計
            this.Cursor = Cursors.WaitCursor;
 
            try{
                // The same all-files delete as in the copy path runs here when the option is on.
                if(OptionValue._gCopyBeforeCopyToFolderFileDeleteOn) {
                    // ファイル削除
                    foreach (string s in Directory.GetFiles(this._mCopyToAddress)) {
                        File.Delete(s);
                    }
                }

                // ファイル移動
                foreach(int idx in this.lsvCopyFromFiles.CheckedIndices){
					
					// 移動
					string strOriginalFile = System.IO.Path.Combine(this._mCopyFromAddress, this.lsvCopyFromFiles.Items[idx].SubItems[LIST_COL_FILENAME].Text);
					string strCopyFile = System.IO.Path.Combine(this._mCopyToAddress, this.lsvCopyFromFiles.Items[idx].SubItems[LIST_COL_FILENAME].Text);
					// File.Move does not replace an existing target, so any same-named destination
					// file is deleted first to give move the same overwrite behaviour as copy.
					if(File.Exists(strCopyFile)){File.Delete(strCopyFile);}	// 移動先に同じファイルがあったら上書き
					// After a successful move the source file is gone, but the list row stays. A
					// later move of the same row fails until the list is refreshed.
					File.Move(strOriginalFile, strCopyFile);

					// ファイル移動完了ごとにチェックを外します
                    if(!OptionValue._gCopyBeforeFileSelectionKeepOn){
	                    // As in copy, each moved file is unchecked and the status bar totals are
	                    // reduced through the ItemCheck handler.
	                    this.lsvCopyFromFiles.Items[idx].Checked = false;
	                    this.lsvCopyFromFiles.Refresh();
                    }
                }

                if(!OptionValue._gCopyAfterEndMessageUnshowOn){
                    MessageBox.Show("移動が完了しました。" , "hotcopy", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }catch(Exception ex){
                MessageBox.Show(ex.Message, ex.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }finally{
                //カーソルを元に戻す
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// キャンセルボタンのクリック時イベント
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Close raises the Closed event, so leaving through this button still saves the
            // settings in MainWindow_Closed.
            this.Close();
        }

        /// <summary>
        /// サイズが異なるファイルオンチェックボックスのチェック状態変更イベント
        /// </summary>
        private void chkSizeDiffOn_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each difference kind combo can be used only while its check box is on.
            // initFormEvents calls these handlers once at load to set the starting state.
            this.cboSizeDiffKind.Enabled = this.chkSizeDiffOn.Checked;
        }

        /// <summary>
        /// 更新日時が異なるファイルオンチェックボックスのチェック状態変更イベント
        /// </summary>
        private void chkUpdateDateDiffOn_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cboUpdateDateDiffKind.Enabled = this.chkUpdateDateDiffOn.Checked;
        }

        /// <summary>
        /// バージョンが異なるファイルオンチェックボックスのチェック状態変更イベント
        /// </summary>
        private void chkVersionDiffOn_CheckedChanged(object sender, System.EventArgs e)
        {
            this.cboVersionDiffKind.Enabled = this.chkVersionDiffOn.Checked;
        }
        
        /// <summary>
        /// 検索条件１がオンチェックボックスのチェック状態変更イベント
        /// </summary>
        private void chkNameSelectOn_CheckedChanged(object sender, System.EventArgs e)
        {
            this.txtNameSelect.Enabled = this.chkNameSelectOn.Checked;
        }

        /// <summary>
        /// 検索条件２がオンチェックボックスのチェック状態変更イベント
        /// </summary>
        private void chkNameNoSelectOn_CheckedChanged(object sender, System.EventArgs e)
        {
            this.txtNameNoSelect.Enabled = this.chkNameNoSelectOn.Checked;
        }

        /// <summary>
        /// コピー先に存在するファイルオンチェックボックスのチェック状態変更イベント
        /// </summary>
        private void chkCopyToExistOn_CheckedChanged(object sender, System.EventArgs e)
        {
            // The whole group of difference conditions is enabled only when files that already
            // exist at the destination are included.
            this.pnlCopyToExistGroup.Enabled = this.chkCopyToExistOn.Checked;
        }
		
        /// <summary>
        /// リストビュー列ヘッダクリック時イベント
        /// </summary>
        private void lsvCopyFromFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            //列クリック時ソート
            this.lsvCopyFromFiles.ListViewItemSorter = new ListViewItemComparer(e.Column);
            // A new comparer is created for the clicked column on each header click, and Sort
            // reorders the items with it.
            this.lsvCopyFromFiles.Sort();
        }

        /// <summary>
        /// リストビューチェック時イベント
        /// </summary>
        private void lsvCopyFromFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // 検索中チェック外し動作チェック変化時は実行しない
            if(this._gNoProcess == true){return;}

            // チェックされたファイル情報を取得
            string strFileName = this.lsvCopyFromFiles.Items[e.Index].Text;		// リストビューのファイル名
            // ItemCheck is raised before the check state changes, so e.NewValue gives the state
            // being applied. A file with no matching row adds or subtracts a size of 0 but still
            // changes the count by one.
            long lngFileSize = 0;
            System.Data.DataRow[] objCopyFromRows;
            // Single quotes are doubled for the DataTable filter syntax. For example, a name
            // "a'b.txt" becomes the filter 名前 = 'a''b.txt'. The name comes from the item's first
            // column.
            objCopyFromRows = this._mCopyFromList.Select("名前 = '" + strFileName.Replace("'", "''") + "'");	// コピー元全リストファイルの検索
            if(objCopyFromRows.Length > 0){
				// Only the first matching row is used. Its size column is converted to a long
				// before being added to the running total.
				lngFileSize = Convert.ToInt64(objCopyFromRows[0]["サイズ"]);				// コピー元全リストファイルのサイズ
            }

            // 選択・選択解除によりカウント、サイズの加算・減算をします
            if (e.NewValue.Equals(System.Windows.Forms.CheckState.Checked)){
                //選択したとき
                this._mSelectCount += 1;
                // Checking adds one file and its bytes. For example, checking a 2,048-byte file
                // when the totals are 3 and 1,000 gives 4 and 3,048.
                this._mSelectSize += lngFileSize;
            }else{
                //選択解除したとき
                this._mSelectCount -= 1;
                this._mSelectSize -= lngFileSize;
            }

            //ステータスバー表示
			this.stpSelect.Text = string.Format(STS_SELECT_TEXT, this._mSelectCount.ToString("#,##0"),  this._mSizeCalc.SizeOptimization(this._mSelectSize).ToString("#,##0.##"), this._mSizeCalc.SizeUnit.ToString());
        }

        /// <summary>
        /// メッセージステータスバークリック時イベント
        /// </summary>
        private void stbInfo_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
        {
            // 右クリック
            if(e.Button == System.Windows.Forms.MouseButtons.Right){
                // メニュー表示ステータスバークリックはメニュー表示
                if(e.StatusBarPanel == this.stpMenu){
                    // A right click on the menu panel attaches the settings menu to the status
                    // bar. A right click on any other panel removes it, so the menu belongs to
                    // that panel only.
                    this.stbInfo.ContextMenu = this.ctmSetting;
                }else{
                    this.stbInfo.ContextMenu = null;
                }
            }
        }

        /// <summary>
        /// リストメニュー表示時イベント
        /// </summary>
        private void ctmListMenu_Popup(object sender, System.EventArgs e)
        {
            // リストに１件もないときは、すべてのメニュー項目を不活性にする
            if(this.lsvCopyFromFiles.Items.Count == 0){
                // Both items are disabled when the list is empty, which happens before the first
                // refresh or after a search that found nothing.
                itmSelectAll.Enabled = false;
                itmUnselectAll.Enabled = false;
            }else{
                itmSelectAll.Enabled = true;
                itmUnselectAll.Enabled = true;
            }
        }

        /// <summary>
        /// すべて選択クリック時イベント
        /// </summary>
        private void itmSelectAll_Click(object sender, System.EventArgs e)
        {
			int intCount = this.lsvCopyFromFiles.Items.Count;
			for(int i=0; i < intCount; i++){
				// Each item is checked one at a time, so changes go through
				// lsvCopyFromFiles_ItemCheck and the selection totals in the status bar follow.
				this.lsvCopyFromFiles.Items[i].Checked = true;
			}
        }

        /// <summary>
        /// すべて選択解除クリック時イベント
        /// </summary>
        private void itmUnselectAll_Click(object sender, System.EventArgs e)
        {
			int intCount = this.lsvCopyFromFiles.Items.Count;
			for(int i=0; i < intCount; i++){
				// The mirror of select all. Unchecking goes through the same handler, which
				// reduces the count and size.
				this.lsvCopyFromFiles.Items[i].Checked = false;
			}
        }

        /// <summary>
        /// バージョンクリック時イベント
        /// </summary>
        private void itmShowVersion_Click(object sender, System.EventArgs e)
        {
            // The version shown is the assembly's product version, with the application title from
            // StartUp as the caption.
            MessageBox.Show("Version " + System.Windows.Forms.Application.ProductVersion, StartUp._gAppTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// 設定クリック時イベント
        /// </summary>
        private void itmSetting_Click(object sender, System.EventArgs e)
        {
            OptionWindow objOptionWindow = new OptionWindow();
            // The options dialog is modal and owned by this form, so the next line runs only after
            // it closes.
            objOptionWindow.ShowDialog(this);
			
            // The always-on-top option is applied again here so that a value changed in the
            // options dialog takes effect without a restart.
            this.TopMost = OptionValue._gTopMostOn;
		}
	}
}
