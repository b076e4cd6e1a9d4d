/*
 * Lets the user choose between the normal and the easy main menu, or skips the choice when a mode
 * is passed in. The mode given to the constructor is kept in _menuMode for the form's lifetime. On
 * Load, NormalMenu or EasyMenu switches straight to the matching menu form and hides this one,
 * while FirstTime leaves the choice on screen. Button and picture clicks save the chosen type
 * through the view model before switching forms. Every close request goes through FormClosing,
 * which either switches to the fixed menu or, in FirstTime mode, asks for confirmation, closes the
 * lock file and ends the process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2108;
using NLog;

namespace RensaRix.View.Ver2108
{
    /// <summary>
    /// メニュータイプ選択Form.
    /// </summary>
    /// <remarks>
    /// 就労実績報告作成ツールの、メニュータイプ選択画面です。
    /// </remarks>
    public class MenuTypeSelectForm : View.Ver2207.SizableBaseForm
    {
        #region プライベート定数

        /// <summary>
        /// 動作モード .
        /// </summary>
        public enum MenuMode
        {
            /// <summary>
            /// 初期画面のモード.
            /// </summary>
            FirstTime,

            /// <summary>
            /// 通常メニューを選択.
            /// </summary>
            NormalMenu,

            /// <summary>
            /// 簡易メニューを選択.
            /// </summary>
            EasyMenu    // ■簡易メニュー
        };

        #endregion

        #region プライベートフィールド

        /// <summary>
        /// ロガー.
        /// </summary>
        protected static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ViewModelインスタンス.
        /// </summary>
        private readonly MenuTypeSelectFormViewModel _viewModel;

        /// <summary>
        /// 画面終了許可フラグ.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// メニューモードフラグ.
        /// </summary>
        private MenuMode _menuMode;

        private IContainer components;
        private Button uiButtonNormalMenu;
        private Button uiButtonEasyMenu;
        private Label uiLabelSelect;
        private Label uiLabelMotouke;
        private Label uiLabelVersion;
        private Label uiLabelTitle;
        /// <summary>
        /// The normal-menu picture box is kept as a field, while the easy-menu one exists only as a
        /// local inside InitializeComponent; each is wired to its own Click handler there.
        /// </summary>
        private PictureBox uiPictureBoxNormalMenu;
        private Label uiLabelBeginner;

        #endregion

        #region コンストラクタ

        public MenuTypeSelectForm(MenuMode menuMode)
        {
            CancelFirstFlag();
            InitializeComponent();
            _viewModel = new MenuTypeSelectFormViewModel();
            // _menuMode is set only here, and both LoadForm and CloseForm branch on it. It is
            // first read when Load fires, so assigning it after InitializeComponent is early
            // enough.
            _menuMode = menuMode;
        }

        #endregion

        #region イベントハンドラー

        /// <summary>
        /// MenuTypeSelectFormのForm_Load.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void MenuTypeSelectForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> MenuTypeSelectForm.MenuTypeSelectForm_Load ");

            LoadForm();
        }

        /// <summary>
        /// MenuTypeSelectFormのForm_FormClosing.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">FormClosingEventArgs.</param>
        private void MenuTypeSelectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> MenuTypeSelectForm.MenuTypeSelectForm_FormClosing ");
            // The flag becomes true only in CloseForm, just before the process exits. Any earlier
            // close request, including the window's close button, is therefore cancelled and
            // routed to CloseForm.
            if (_canCloseForm)
            {
                return;
            }

            // 画面終了確認メッセージ
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 通常メニュー画像クリック.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiPictureBoxNormalMenu_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MenuTypeSelectForm.UiPictureBoxNormalMenu_Click ");

            // The picture and button clicks lead to the same method, so the same menu type is
            // saved whichever control was used.
            ShowNormalMenu();
        }

        /// <summary>
        /// 簡易メニュー画像クリック.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiPictureBoxEasyMenu_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MenuTypeSelectForm.UiPictureBoxEasyMenu_Click ");

            ShowEasyMenu();
        }


        /// <summary>
        /// 通常メニューボタンクリック.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonNormalMenu_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MenuTypeSelectForm.UiButtonNormalMenu_Click ");

            ShowNormalMenu();

        }

        /// <summary>
        /// 簡易メニューボタンクリック.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonEasyMenu_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MenuTypeSelectForm.UiButtonEasyMenu_Click ");

            ShowEasyMenu();
        }

        #endregion
        #region プライベートメソッド

        /// <summary>
        /// MenuTypeSelectFormの画面ロード
        /// </summary>
        private void LoadForm()
        {
             Text = ApplicationCommon.GetAssemblyProductName() + " - メニュータイプ選択 ";
            // The literal is cut to its first 10 characters, which keeps the date part and drops
            // the time of day from the label.
            uiLabelVersion.Text = @"Version " + ApplicationCommon.GetProductVersion() + "　使用期限：" +
                                  "2026/12/31 23:59:59".Substring(0, 10);

            switch (_menuMode)
            {
                case MenuMode.FirstTime:
                    // 初期画面が表示される場合は何もしない
                    break;
                case MenuMode.NormalMenu:
                    // 通常メニューを表示する
                   Helper.FormHandling.GetInstance().ShowFormSwitch(this,new MainMenu2108Form(), true);
                   // The form is hidden rather than closed. Closing would raise FormClosing, which
                   // would run CloseForm and switch menus a second time.
                   Visible = false;

                    break;
                case MenuMode.EasyMenu:
                    // 簡易メニューを表示する
                    Helper.FormHandling.GetInstance().ShowFormSwitch(this,new EasyMenu2108Form(), true);
                    Visible = false;
                    break;
                
                default:
                    // Any value outside the three declared modes leaves the form as it is.
                    return;
            }
        }

        /// <summary>
        /// 通常メニュー起動.
        /// </summary>
        private void ShowNormalMenu()
        {
            // 以降のメニュータイプを通常メニューとして保存する
            _viewModel.SaveMenuType(MenuMode.NormalMenu);

            // 通常メニューを起動する
            Helper.FormHandling.GetInstance().ShowFormSwitch(this,new MainMenu2108Form(), true);
        }

        /// <summary>
        /// 簡易メニュー起動
        /// </summary>
        private void ShowEasyMenu()
        {
            // 以降のメニュータイプを簡易メニューとして保存する
            _viewModel.SaveMenuType(MenuMode.EasyMenu);

            // 簡易メニューを起動する
            Helper.FormHandling.GetInstance().ShowFormSwitch(this,new EasyMenu2108Form(), true);
        }

        /// <summary>
        /// 画面を終了する.
        /// </summary>
        private void CloseForm()
        {
            switch (_menuMode)
            {
                // FirstTime falls through to the exit confirmation below. The other two modes
                // return after switching, so closing the form in those modes never ends the
                // application.
                case MenuMode.FirstTime:
                    break;
                case MenuMode.NormalMenu:
                    // 通常メニューを表示する
                    Helper.FormHandling.GetInstance().ShowFormSwitch(this,new MainMenu2108Form(), true);

                    return;
                case MenuMode.EasyMenu:
                    // 簡易メニューを表示する
                    Helper.FormHandling.GetInstance().ShowFormSwitch(this,new EasyMenu2108Form(), true);
                    return;
            }

            // Answering No returns with e.Cancel already set, so the form stays open.
            if (ApplicationCommon.MessageBoxQuestionYesNo(this, "就労実績報告作成ツールを終了します。\n\n"
                                                   + "よろしいですか。") == DialogResult.No)
            {
                return;
            }

            int iRet = 0;
            // 施工体制モードで排他ロックファイルを閉じる
            if (_viewModel.CloseLockFile() != "0000")
            {
                // 施工体制モードで排他ロックファイルを閉じるのに失敗しました。"
                ApplicationCommon.MessageBoxErrorWithMessageId("E0001");
                // A lock-file status other than "0000" shows error E0001 and sets the exit code to
                // 1, but the application still exits.
                iRet = 1;
            }

            // The flag is set before Environment.Exit, so a FormClosing raised during shutdown
            // returns early instead of entering CloseForm again.
            _canCloseForm = true;

            NLogger.Info("Application End.");
            // Ends the whole process rather than just this form, with exit code 0 on success or 1
            // after a lock-file failure.
            System.Environment.Exit(iRet);
        }

        #endregion

        #region デザイナー

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it has been assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面コントロールを初期化する.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MenuTypeSelectForm));
            uiButtonNormalMenu = new Button();
            uiButtonEasyMenu = new Button();
            uiLabelSelect = new Label();
            uiLabelMotouke = new Label();
            uiLabelVersion = new Label();
            uiLabelTitle = new Label();
            uiLabelBeginner = new Label();
            uiPictureBoxNormalMenu = new PictureBox();
            PictureBox uiPictureBoxEasyMenu = new PictureBox();
            ((ISupportInitialize)uiPictureBoxEasyMenu).BeginInit();
            ((ISupportInitialize)uiPictureBoxNormalMenu).BeginInit();
            SuspendLayout();
            // 
            // uiPictureBoxEasyMenu
            // 
            uiPictureBoxEasyMenu.Image = RensaRix.Properties.Resources.MenuTypeEasy;
            uiPictureBoxEasyMenu.Location = new Point(728, 278);
            uiPictureBoxEasyMenu.Name = "uiPictureBoxEasyMenu";
            uiPictureBoxEasyMenu.Size = new Size(381, 212);
            uiPictureBoxEasyMenu.SizeMode = PictureBoxSizeMode.Zoom;
            uiPictureBoxEasyMenu.TabIndex = 274;
            uiPictureBoxEasyMenu.TabStop = false;
            uiPictureBoxEasyMenu.Click += new EventHandler(UiPictureBoxEasyMenu_Click);
            // 
            // uiButtonNormalMenu
            // 
            uiButtonNormalMenu.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiButtonNormalMenu.Location = new Point(190, 517);
            uiButtonNormalMenu.Name = "uiButtonNormalMenu";
            uiButtonNormalMenu.Size = new Size(300, 50);
            uiButtonNormalMenu.TabIndex = 0;
            uiButtonNormalMenu.Text = "通常メニューを利用する";
            uiButtonNormalMenu.UseVisualStyleBackColor = true;
            uiButtonNormalMenu.Click += new EventHandler(UiButtonNormalMenu_Click);
            // 
            // uiButtonEasyMenu
            // 
            uiButtonEasyMenu.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiButtonEasyMenu.Location = new Point(769, 517);
            uiButtonEasyMenu.Name = "uiButtonEasyMenu";
            uiButtonEasyMenu.Size = new Size(300, 50);
            uiButtonEasyMenu.TabIndex = 1;
            uiButtonEasyMenu.Text = "簡易メニューを利用する";
            uiButtonEasyMenu.UseVisualStyleBackColor = true;
            uiButtonEasyMenu.Click += new EventHandler(UiButtonEasyMenu_Click);
            // 
            // uiLabelSelect
            // 
            uiLabelSelect.AutoSize = true;
            uiLabelSelect.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelSelect.Location = new Point(32, 125);
            uiLabelSelect.Name = "uiLabelSelect";
            uiLabelSelect.Size = new Size(511, 21);
            uiLabelSelect.TabIndex = 1;
            uiLabelSelect.Text = "メニュータイプを選択してください。（後からでも変更できます。）";
            // 
            // uiLabelMotouke
            // 
            uiLabelMotouke.AutoSize = true;
            uiLabelMotouke.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelMotouke.Location = new Point(128, 213);
            uiLabelMotouke.Name = "uiLabelMotouke";
            uiLabelMotouke.Size = new Size(427, 21);
            uiLabelMotouke.TabIndex = 2;
            uiLabelMotouke.Text = "元請事業者、または操作に慣れている担当者向け";
            // 
            // uiLabelVersion
            // 
            uiLabelVersion.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelVersion.ForeColor = Color.FromArgb(0, 0, 153);
            uiLabelVersion.Location = new Point(209, 69);
            uiLabelVersion.Name = "uiLabelVersion";
            uiLabelVersion.Size = new Size(374, 18);
            uiLabelVersion.TabIndex = 272;
            uiLabelVersion.Text = "Version 2108.0.300　使用期限 2022/02/28";
            // 
            // uiLabelTitle
            // 
            uiLabelTitle.AutoSize = true;
            uiLabelTitle.BackColor = Color.Transparent;
            uiLabelTitle.Font = new Font("MS UI Gothic", 32.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 153);
            uiLabelTitle.Location = new Point(28, 18);
            uiLabelTitle.Name = "uiLabelTitle";
            uiLabelTitle.Size = new Size(476, 43);
            uiLabelTitle.TabIndex = 271;
            uiLabelTitle.Text = "就労実績報告作成ツール";
            // 
            // uiLabelBeginner
            // 
            uiLabelBeginner.AutoSize = true;
            uiLabelBeginner.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelBeginner.Location = new Point(724, 213);
            uiLabelBeginner.Name = "uiLabelBeginner";
            uiLabelBeginner.Size = new Size(399, 21);
            uiLabelBeginner.TabIndex = 273;
            uiLabelBeginner.Text = "操作に慣れていない下請事業者の担当者向け";
            // 
            // uiPictureBoxNormalMenu
            // 
            uiPictureBoxNormalMenu.Image = RensaRix.Properties.Resources.MenuTypeNormal;
            uiPictureBoxNormalMenu.Location = new Point(147, 278);
            uiPictureBoxNormalMenu.Name = "uiPictureBoxNormalMenu";
            uiPictureBoxNormalMenu.Size = new Size(381, 212);
            uiPictureBoxNormalMenu.SizeMode = PictureBoxSizeMode.Zoom;
            uiPictureBoxNormalMenu.TabIndex = 274;
            uiPictureBoxNormalMenu.TabStop = false;
            uiPictureBoxNormalMenu.Click += new EventHandler(UiPictureBoxNormalMenu_Click);
            // 
            // MenuTypeSelectForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1264, 661);
            Controls.Add(uiPictureBoxEasyMenu);
            Controls.Add(uiPictureBoxNormalMenu);
            Controls.Add(uiLabelBeginner);
            Controls.Add(uiLabelVersion);
            Controls.Add(uiLabelTitle);
            Controls.Add(uiLabelMotouke);
            Controls.Add(uiLabelSelect);
            Controls.Add(uiButtonEasyMenu);
            Controls.Add(uiButtonNormalMenu);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "MenuTypeSelectForm";
            SizeGripStyle = SizeGripStyle.Show;
            StartPosition = FormStartPosition.Manual;
            Text = "就労実績報告作成ツール - メニュータイプ選択";
            FormClosing += new FormClosingEventHandler(MenuTypeSelectForm_FormClosing);
            Load += new EventHandler(MenuTypeSelectForm_Load);
            ((ISupportInitialize)uiPictureBoxEasyMenu).EndInit();
            ((ISupportInitialize)uiPictureBoxNormalMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
