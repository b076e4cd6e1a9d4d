/*
 * Drives a picture-based simple menu: a poster image with hot regions for each contractor tier,
 * six button panels that move into view, a six-line explanation box, and header fields for the
 * reporting company and the selected construction. Hovering a region's base picture box raises an
 * overlay picture box and fills the explanation labels through ShowExplain. Clicking the overlay
 * calls ShowSubMenu, which records the region in _nowSelectedArea, swaps the overlay to its
 * selected image and leaves at most one panel visible. Panel buttons route to shared Show* methods
 * that check the view model's current condition before opening another form through FormHandling.
 * Company and construction selection run modal dialogs whose results come back through a HashMap,
 * update the view model and redraw the header. Closing is intercepted once in FormClosing, which
 * either returns to the form stack or releases the lock file and ends the process.
 */
using System;
using System.Data;
using System.Drawing;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2010;
using RensaRix.View.Ver2201;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2108;
using NLog;
using Properties = RensaRix.Properties;

namespace RensaRix.View.Ver2108 {
    /// <summary>
    /// 簡易メニュー画面のクラス
    /// </summary>
    public partial class EasyMenu2108Form : Ver2207.SizableBaseForm {
        // logger
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 簡易メニュー画面のビューモデル
        /// </summary>
        private readonly EasyMenuFormViewModel _viewModel;

        /// <summary>
        /// フォームを閉じて良いかどうかのフラグ
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// メニュータイプ選択画面を表示するかどうかのフラグ
        /// </summary>
        private bool _showMenuTypeSelect;

        /// <summary>
        /// Immutable rectangle given by two corner points, (X1, Y1) as the top-left and (X2, Y2) as
        /// the bottom-right. IsInRange counts both corners as inside, so a range from 344 to 435
        /// covers 92 pixel columns, not 91.
        /// </summary>
        private class RectangleRange {
            public RectangleRange(int x1, int y1, int x2, int y2) {
                X1 = x1;
                Y1 = y1;
                X2 = x2;
                Y2 = y2;
            }

            /// <summary>
            /// Getter-only properties are assigned once in the constructor, so the region table
            /// cannot be altered after the form is built.
            /// </summary>
            public int X1 { get; }
            public int Y1 { get; }
            public int X2 { get; }
            public int Y2 { get; }
        }

        /// <summary>
        /// Hit regions on the poster, in pixels, tested by IsInRange in declaration order.
        /// IsInRange also takes this rectangle's X1 and Y1 as the left and top limits of its quick
        /// rejection test, so moving it changes which points reach the per-region checks at all.
        /// </summary>
        private readonly RectangleRange _areaConstructionPrime = new RectangleRange(162, 155, 243, 234); // 元請
        /// <summary>
        /// First1 and First2 share the x range 344 to 435 and split at the row boundary 200/201, so
        /// a point with y = 200 falls in First1 and y = 201 in First2, with no gap and no overlap
        /// between them.
        /// </summary>
        private readonly RectangleRange _areaConstructionFirst1 = new RectangleRange(344, 156, 435, 200); // 一次下請１
        private readonly RectangleRange _areaConstructionFirst2 = new RectangleRange(344, 201, 435, 234); // 一次下請２
        private readonly RectangleRange _areaConstructionSecond = new RectangleRange(531, 156, 625, 236); // 二次下請以降
        /// <summary>
        /// Lower row of regions. The middle column is split at 400/401 and the right column at
        /// 395/396, which gives two separately clickable halves in each, in the same way as the
        /// upper middle column.
        /// </summary>
        private readonly RectangleRange _areaWorkingHistoryPrime = new RectangleRange(155, 352, 246, 432); // 元請
        private readonly RectangleRange _areaWorkingHistoryFirst1 = new RectangleRange(345, 345, 442, 400); // 一次下請１
        private readonly RectangleRange _areaWorkingHistoryFirst2 = new RectangleRange(345, 401, 442, 432); // 一次下請２
        private readonly RectangleRange _areaWorkingHistorySecond1 = new RectangleRange(532, 354, 626, 395); // 二次下請以降
        /// <summary>
        /// IsInRange takes its right and bottom limits (626, 433) from this rectangle, so no region
        /// it returns can extend past these values even if its own corners do.
        /// </summary>
        private readonly RectangleRange _areaWorkingHistorySecond2 = new RectangleRange(532, 396, 626, 433); // 二次下請以降

        /// <summary>
        /// Background for the institution label when the electronic status is "Y". The RGB values
        /// are the same as the title and version text color set in the designer.
        /// </summary>
        private readonly Color _blue = Color.FromArgb(0, 0, 153);
        /// <summary>
        /// Background for the same label when the status is "N". It matches the designer's default
        /// background for that label.
        /// </summary>
        private readonly Color _pink = Color.HotPink;

        /// <summary>
        /// Names what the pointer or a click refers to. Members 1 to 9 are poster regions. Members
        /// 10 to 29 are sub-menu buttons, and their two digits match the uiButtonNN control they
        /// describe. None (0) clears the explanation. ShowExplain has a case for every member
        /// except ConstructionPrime, which falls to its default and hides the text. ShowSubMenu
        /// acts only on region members.
        /// </summary>
        private enum AreaName {
            None = 0,
            ConstructionPrime = 1,
            ConstructionFirst1 = 2,
            ConstructionFirst2 = 3,
            ConstructionSecond = 4,
            WorkingHistoryPrime = 5,
            WorkingHistoryFirst1 = 6,
            WorkingHistoryFirst2 = 7,
            WorkingHistorySecond1 = 8,
            WorkingHistorySecond2 = 9,
            Button11 = 10,
            Button12 = 11,
            Button13 = 12,
            Button21 = 13,
            Button22 = 14,
            Button23 = 15,
            Button31 = 16,
            Button32 = 17,
            Button33 = 18,
            Button34 = 19,
            Button41 = 20,
            Button42 = 21,
            Button43 = 22,
            Button51 = 23,
            Button52 = 24,
            Button53 = 25,
            Button54 = 26,
            Button61 = 27,
            Button62 = 28,
            Button63 = 29,
        }

        /// <summary>
        /// Region whose sub-menu is open. It starts as None, the enum default. ShowSubMenu and the
        /// Poster03b click set it. The hover handlers read it so that the selected region's overlay
        /// keeps its selected image while the pointer moves over and off it.
        /// </summary>
        private AreaName _nowSelectedArea;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EasyMenu2108Form() {
            // CancelFirstFlag is a base-form call made before the controls exist. The view model
            // is created after InitializeComponent, which is still early enough: the Load handler
            // is the first code path that reads it, and it runs only later, when the form is
            // displayed.
            CancelFirstFlag();
            InitializeComponent();
            _viewModel = new EasyMenuFormViewModel();
        }

        /// <summary>
        /// フォームロード時の処理
        /// </summary>
        private void EasyMenu2108Form_Load(object sender, EventArgs e) {
            // GetCurrentMethod is evaluated twice to build "-> Type.Method". The null-conditional
            // operators turn a missing method or declaring type into an empty piece of text
            // instead of throwing. The same line opens every Click and lifecycle handler here,
            // while the hover handlers do not log.
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // Sizing, title, version text and header all come from LoadForm. Running it in Load
            // puts these values in place before the form first paints.
            LoadForm();
        }

        /// <summary>
        /// フォーム表示完了時の処理
        /// </summary>
        private void EasyMenu2108Form_Shown(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // The backup question is raised from Shown rather than Load, so the message box
            // appears after the menu is on screen and can use it as owner.
            SuggestBackUp();
        }

        /// <summary>
        /// フォームを閉じる時の処理
        /// </summary>
        private void EasyMenu2108Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // On the first close attempt _canCloseForm is false, so the close is cancelled and
            // CloseForm decides between returning to the form stack and ending the process.
            // CloseForm sets the flag before it closes anything further, so a later FormClosing
            // for this form returns here at once and is allowed through.
            if (_canCloseForm) {
                return;
            }

            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 会社選択ボタンクリック時の処理
        /// </summary>
        private void UiButtonSelectCompany_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // The company dialog is modal. The header is redrawn inside CallCompanySelectView only
            // when the dialog hands back a company.
            CallCompanySelectView();
        }

        /// <summary>
        /// 工事選択ボタンクリック時の処理
        /// </summary>
        private void UiButtonSelectConstruction_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            CallConstructionSelectView();
        }

        /// <summary>
        /// 施工体制確認ボタンクリック時の処理
        /// </summary>
        private void UiButtonConstructionTree_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // 工事未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0030");
                return;
            }

            // 選択されている工事 = 自社が元請 は処理を阻害する
            if (_viewModel.IsOwnConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0325");
                return;
            }

            // 複数工事 = 代表は処理を阻害する
            if (_viewModel.GetMultipleConstructionAggregationStatus() == BaseViewModel.MultipleConstructionAggregationStatus.Representative) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0448");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }
            FormHandling.GetInstance().ShowFormSwitch(this, new ConstructionTreeForm());
        }


        private void UiButtonBackup_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // Backup opens with no check on the current company or construction, unlike most
            // actions on this menu.
            FormHandling.GetInstance().ShowFormSwitch(this, new BackUpForm());
        }

        private void UiButtonShowMenuTypeSelect_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // The flag must be set before Close. Close raises FormClosing, which cancels and calls
            // CloseForm, and CloseForm reads this flag to take the form-stack path instead of
            // ending the application.
            _showMenuTypeSelect = true;
            Close();
        }

        private void UiPictureBoxPoster01_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // This picture box has no hover overlay. A click only shows warning W0311, through the
            // overload that takes no owner form.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0311");
        }

        private void UiPictureBoxPoster02a_MouseEnter(object sender, EventArgs e) {
            // Hover on the base picture box of region ConstructionFirst1. If that region is
            // already selected, its overlay is showing the selected image and must keep it, so
            // nothing changes.
            if (AreaName.ConstructionFirst1 == _nowSelectedArea) {
                return;
            }

            // The hover image is set again on every entry because ShowSubMenu swaps the overlay to
            // its selected variant. Without this, a region that was selected earlier would hover
            // with the wrong image. The overlay has the same location and size as the base box and
            // sits above it in the form's control order, so showing it covers the base image.
            uiPictureBoxPoster02b.Image = Properties.Resources.poster02b;
            uiPictureBoxPoster02b.Visible = true;
            ShowExplain(AreaName.ConstructionFirst1);
        }

        /// <summary>
        /// Once the overlay is visible it covers the base box, so later entries arrive here.
        /// Refreshing the explanation restores it after a panel button's MouseLeave has cleared it.
        /// </summary>
        private void UiPictureBoxPoster02b_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.ConstructionFirst1);
        }

        private void UiPictureBoxPoster02b_MouseLeave(object sender, EventArgs e) {
            // Leaving the overlay hides it and the explanation, except when its region is
            // selected. In that case the selected image, the open panel and the current text all
            // stay.
            if (AreaName.ConstructionFirst1 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster02b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster02b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // Selection is delegated to ShowSubMenu, which ignores a second click on the region
            // already open.
            ShowSubMenu(AreaName.ConstructionFirst1);
        }

        /// <summary>
        /// Region ConstructionFirst2 follows the same hover pattern, but its overlay has no
        /// MouseEnter handler, so the explanation is set only when the pointer enters the base box.
        /// </summary>
        private void UiPictureBoxPoster03a_MouseEnter(object sender, EventArgs e) {
            if (AreaName.ConstructionFirst2 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster03b.Image = Properties.Resources.poster03b;
            uiPictureBoxPoster03b.Visible = true;
            ShowExplain(AreaName.ConstructionFirst2);
        }

        private void UiPictureBoxPoster03b_MouseLeave(object sender, EventArgs e) {
            if (AreaName.ConstructionFirst2 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster03b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster03b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // This region is selected here rather than through ShowSubMenu, whose
            // ConstructionFirst2 case shows no panel. The steps mirror ShowSubMenu: record the
            // selection, switch the overlay to its selected image, hide the other overlays, and
            // leave only uiPanel03 visible.
            if (AreaName.ConstructionFirst2 == _nowSelectedArea) {
                return;
            }

            _nowSelectedArea = AreaName.ConstructionFirst2;
            uiPictureBoxPoster03b.Image = Properties.Resources.poster03c;
            uiPictureBoxPoster02b.Visible = false;
            uiPictureBoxPoster04b.Visible = false;
            uiPictureBoxPoster06b.Visible = false;
            uiPictureBoxPoster07b.Visible = false;
            uiPictureBoxPoster08b.Visible = false;
            uiPictureBoxPoster09b.Visible = false;
            // uiPanel03 is placed at (685, 105), five pixels left of the (690, 105) point that
            // ShowSubMenu uses. The same panel also serves WorkingHistorySecond1 there. This
            // overlay is not hidden, so the selected image stays up.
            uiPanel03.Location = new Point(685, 105);
            uiPanel03.Visible = true;
            uiPanel01.Visible = false;
            uiPanel02.Visible = false;
            uiPanel04.Visible = false;
            uiPanel05.Visible = false;
            uiPanel06.Visible = false;
        }

        /// <summary>
        /// Same pattern for region ConstructionSecond. The reset image matters once a click has
        /// switched this overlay to poster04c.
        /// </summary>
        private void UiPictureBoxPoster04a_MouseEnter(object sender, EventArgs e) {
            if (AreaName.ConstructionSecond == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster04b.Image = Properties.Resources.poster04b;
            uiPictureBoxPoster04b.Visible = true;
            ShowExplain(AreaName.ConstructionSecond);
        }

        private void UiPictureBoxPoster04b_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.ConstructionSecond);
        }

        /// <summary>
        /// When ConstructionSecond is open, the pointer leaving the overlay must not remove its
        /// selected image or the explanation, so the handler stops here.
        /// </summary>
        private void UiPictureBoxPoster04b_MouseLeave(object sender, EventArgs e) {
            if (AreaName.ConstructionSecond == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster04b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster04b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // Opens uiPanel02 through ShowSubMenu and switches this overlay to its selected image.
            ShowSubMenu(AreaName.ConstructionSecond);
        }

        private void UiPictureBoxPoster05_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // Like poster 01, this region only shows W0311 and never opens a panel.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0311");
        }

        /// <summary>
        /// Hover for region WorkingHistoryFirst1, whose panel is uiPanel05. The base box and the
        /// overlay share location (356, 442).
        /// </summary>
        private void UiPictureBoxPoster06a_MouseEnter(object sender, EventArgs e) {
            if (AreaName.WorkingHistoryFirst1 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster06b.Image = Properties.Resources.poster06b;
            uiPictureBoxPoster06b.Visible = true;
            ShowExplain(AreaName.WorkingHistoryFirst1);
        }

        private void UiPictureBoxPoster06b_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.WorkingHistoryFirst1);
        }

        /// <summary>
        /// Hiding the overlay uncovers the base box again. The explanation is cleared only when
        /// this region is not the open one.
        /// </summary>
        private void UiPictureBoxPoster06b_MouseLeave(object sender, EventArgs e) {
            if (AreaName.WorkingHistoryFirst1 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster06b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster06b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            // ShowSubMenu moves uiPanel05 into view and gives it focus.
            ShowSubMenu(AreaName.WorkingHistoryFirst1);
        }

        /// <summary>
        /// Hover for region WorkingHistoryFirst2, whose panel is uiPanel06.
        /// </summary>
        private void UiPictureBoxPoster07a_MouseEnter(object sender, EventArgs e) {
            if (AreaName.WorkingHistoryFirst2 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster07b.Image = Properties.Resources.poster07b;
            uiPictureBoxPoster07b.Visible = true;
            ShowExplain(AreaName.WorkingHistoryFirst2);
        }

        private void UiPictureBoxPoster07b_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.WorkingHistoryFirst2);
        }

        /// <summary>
        /// The selected region keeps its overlay here, so the pointer can move between the overlay
        /// and the panel without losing the selection marker.
        /// </summary>
        private void UiPictureBoxPoster07b_MouseLeave(object sender, EventArgs e) {
            if (AreaName.WorkingHistoryFirst2 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster07b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster07b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowSubMenu(AreaName.WorkingHistoryFirst2);
        }

        /// <summary>
        /// Hover for region WorkingHistorySecond1. Its panel is uiPanel03, the panel the Poster03b
        /// click also uses.
        /// </summary>
        private void UiPictureBoxPoster08a_MouseEnter(object sender, EventArgs e) {
            if (AreaName.WorkingHistorySecond1 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster08b.Image = Properties.Resources.poster08b;
            uiPictureBoxPoster08b.Visible = true;
            ShowExplain(AreaName.WorkingHistorySecond1);
        }

        private void UiPictureBoxPoster08b_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.WorkingHistorySecond1);
        }

        /// <summary>
        /// Same guard as the other overlays: a selected region ignores the pointer leaving it.
        /// </summary>
        private void UiPictureBoxPoster08b_MouseLeave(object sender, EventArgs e) {
            if (AreaName.WorkingHistorySecond1 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster08b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster08b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowSubMenu(AreaName.WorkingHistorySecond1);
        }

        /// <summary>
        /// Hover for region WorkingHistorySecond2, whose panel is uiPanel04.
        /// </summary>
        private void UiPictureBoxPoster09a_MouseEnter(object sender, EventArgs e) {
            if (AreaName.WorkingHistorySecond2 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster09b.Image = Properties.Resources.poster09b;
            uiPictureBoxPoster09b.Visible = true;
            ShowExplain(AreaName.WorkingHistorySecond2);
        }

        private void UiPictureBoxPoster09b_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.WorkingHistorySecond2);
        }

        /// <summary>
        /// Leaving hides this overlay and the text unless WorkingHistorySecond2 is the open region.
        /// </summary>
        private void UiPictureBoxPoster09b_MouseLeave(object sender, EventArgs e) {
            if (AreaName.WorkingHistorySecond2 == _nowSelectedArea) {
                return;
            }

            uiPictureBoxPoster09b.Visible = false;
            ShowExplain(AreaName.None);
        }

        private void UiPictureBoxPoster09b_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowSubMenu(AreaName.WorkingHistorySecond2);
        }

        /// <summary>
        /// Each sub-menu button shows its own text when the pointer enters and clears the box when
        /// it leaves. Leaving clears it even while a region is selected, until the pointer enters
        /// an overlay or another button again.
        /// </summary>
        private void UiButton11_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button11);
        }

        private void UiButton11_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton12_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button12);
        }

        private void UiButton12_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton13_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button13);
        }

        private void UiButton13_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        /// <summary>
        /// The second-panel buttons reuse the first panel's captions, but their enum values select
        /// green headings and, for Button23, wording that names the lower subcontractor instead.
        /// </summary>
        private void UiButton21_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button21);
        }

        private void UiButton21_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton22_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button22);
        }

        private void UiButton22_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton23_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button23);
        }

        private void UiButton23_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        /// <summary>
        /// The third and fifth panels repeat the same four actions. Button31 to Button34 get green
        /// headings and Button51 to Button54 red ones.
        /// </summary>
        private void UiButton31_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button31);
        }

        private void UiButton31_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton32_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button32);
        }

        private void UiButton32_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton33_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button33);
        }

        private void UiButton33_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton34_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button34);
        }

        private void UiButton34_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        /// <summary>
        /// The fourth and sixth panels repeat the confirm, export and deploy actions. Only the
        /// heading color and the deployment target wording differ between Button4x and Button6x.
        /// </summary>
        private void UiButton41_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button41);
        }

        private void UiButton41_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton42_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button42);
        }

        private void UiButton42_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton43_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button43);
        }

        private void UiButton43_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton51_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button51);
        }

        private void UiButton51_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton52_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button52);
        }

        private void UiButton52_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton53_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button53);
        }

        private void UiButton53_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton54_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button54);
        }

        private void UiButton54_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton61_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button61);
        }

        private void UiButton61_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton62_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button62);
        }

        private void UiButton62_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        private void UiButton63_MouseEnter(object sender, EventArgs e) {
            ShowExplain(AreaName.Button63);
        }

        private void UiButton63_MouseLeave(object sender, EventArgs e) {
            ShowExplain(AreaName.None);
        }

        /// <summary>
        /// Buttons with the same caption in different panels share one Show* method, so uiButton11
        /// and uiButton21 both open the construction import. All checks live in the shared method,
        /// so changing a rule there affects both panels.
        /// </summary>
        private void UiButton11_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowImportConstruction();
        }

        /// <summary>
        /// Construction export for subcontractors is shared with uiButton22.
        /// </summary>
        private void UiButton12_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowExportConstruction();
        }

        /// <summary>
        /// Deployment through proxy input is shared with uiButton23.
        /// </summary>
        private void UiButton13_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowConstructionDeployment();
        }

        private void UiButton21_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowImportConstruction();
        }

        private void UiButton22_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowExportConstruction();
        }

        private void UiButton23_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowConstructionDeployment();
        }

        /// <summary>
        /// uiButton31 and uiButton51 both open the worker list through the same corporate-number
        /// guard.
        /// </summary>
        private void UiButton31_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowWorkerList();
        }

        /// <summary>
        /// uiButton32 and uiButton52 share ShowConstructionAndWorker and therefore its three
        /// guards.
        /// </summary>
        private void UiButton32_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowConstructionAndWorker();
        }

        /// <summary>
        /// uiButton33 and uiButton53 share the working-history editor and its
        /// representative-aggregation refusal.
        /// </summary>
        private void UiButton33_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowEditWorkingHistory();
        }

        /// <summary>
        /// uiButton34 and uiButton54 share the working-history import with processing type 3.
        /// </summary>
        private void UiButton34_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowImportWorkingHistory();
        }

        /// <summary>
        /// uiButton41 and uiButton61 open the report confirmation, which checks only that a
        /// construction is selected.
        /// </summary>
        private void UiButton41_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowConfirmReport();
        }

        /// <summary>
        /// uiButton42 and uiButton62 share ShowExportWorkingHistory, including its prime-contractor
        /// refusal.
        /// </summary>
        private void UiButton42_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowExportWorkingHistory();
        }

        /// <summary>
        /// uiButton43 and uiButton63 share the working-history deployment guards.
        /// </summary>
        private void UiButton43_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowWorkingHistoryDeployment();
        }

        private void UiButton51_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowWorkerList();
        }

        private void UiButton52_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowConstructionAndWorker();
        }

        private void UiButton53_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowEditWorkingHistory();
        }

        private void UiButton54_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowImportWorkingHistory();
        }

        private void UiButton61_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowConfirmReport();
        }

        private void UiButton62_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowExportWorkingHistory();
        }

        private void UiButton63_Click(object sender, EventArgs e) {
            NLogger.Info("-> " + System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()?.Name + " ");
            ShowWorkingHistoryDeployment();
        }

        /// <summary>
        /// フォームのロード
        /// </summary>
        private void LoadForm() {
            // サイズ
            Width = 1280;
            // The outer window size is fixed at 1280 by 700 on each load, replacing the designer's
            // client size of 1264 by 661.
            Height = 700;
           
            // The title is rebuilt from the assembly product name, replacing the designer text.
            Text = ApplicationCommon.GetAssemblyProductName() + " - 簡易メニュー ";
            // The version label replaces its designer placeholder with the product version and a
            // fixed expiry string. Substring(0, 10) keeps only the first ten characters, the date
            // part, and drops the time.
            uiLabelVersion.Text = "Version " + ApplicationCommon.GetProductVersion() + "　使用期限：" + "2026/12/31 23:59:59".Substring(0, 10);
            ShowReportingCompanyAndSelectedConstruction();
        }

        /// <summary>
        /// 「報告会社」と「選択されている工事」を表示
        /// </summary>
        private void ShowReportingCompanyAndSelectedConstruction() {
            // 報告会社情報
            uiTextReporter.Text = _viewModel.GetReportingCompanyInformation(true);
            // The construction text is composed by a shared helper from code, name, alias and
            // application construction code, so the menu and other screens render the selection
            // the same way.
            uiTextConstruction.Text = ApplicationCommon.GetConstructionCodeAndName(
                _viewModel.CurrentCondition.SelectedConstructionCode,
                _viewModel.CurrentCondition.SelectedConstructionName,
                _viewModel.CurrentCondition.SelectedConstructionNameAlias,
                true,
                _viewModel.CurrentCondition.SelectedApplicationConstructionCode
            );
            // 選択されている工事の種類表示
            switch (_viewModel.CurrentCondition.SelectedConstructionIcon) {
                // Maps the icon key stored in the current condition to a resource image. Any other
                // value, including an empty one, clears the picture so a previous construction's
                // mark does not remain.
                case "self":
                    uiPicturePosition.Image = Properties.Resources.self;
                    break;
                case "prime":
                    uiPicturePosition.Image = Properties.Resources.prime;
                    break;
                case "first":
                    uiPicturePosition.Image = Properties.Resources.first;
                    break;
                case "second":
                    uiPicturePosition.Image = Properties.Resources.second;
                    break;
                default:
                    uiPicturePosition.Image = null;
                    break;
            }

            // 選択されている工事の申請種類表示（電子・書面）
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus) {
                // "Y" shows 電 on blue and "N" shows 証 on pink. Any other value blanks the text and
                // makes the label transparent, so the designer's default 証 never survives a
                // refresh.
                case "Y":
                    uiLabelInstitution.Text = "電";
                    uiLabelInstitution.BackColor = _blue;
                    break;
                case "N":
                    uiLabelInstitution.Text = "証";
                    uiLabelInstitution.BackColor = _pink;
                    break;
                default:
                    uiLabelInstitution.Text = "";
                    uiLabelInstitution.BackColor = Color.Transparent;
                    break;
            }
            // CCUS 現場ID の表示
            uiPictureCcus.Image = null;
            // The image was cleared just above, so switching to a company or construction without
            // a site ID removes the old icon. It is set again only when GetCcusGenbaId returns a
            // non-empty value.
            if (!string.IsNullOrEmpty(_viewModel.GetCcusGenbaId())) {
                uiPictureCcus.Image = Properties.Resources.ccus;
            }
        }

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        private void CloseForm() {
            // Menu-type path: mark the form closable, then let FormHandling close the top of its
            // form stack. The lock file is not touched on this path.
            if (_showMenuTypeSelect) {
                _canCloseForm = true;
                FormHandling.GetInstance().CloseStackedTopForm();
                return;
            }

            // Otherwise the lock file is released, and the status it returns decides the process
            // exit code. "0000" gives 0. Anything else shows error E0001 and gives 1.
            var lastExitCode = _viewModel.CloseLockFile();
            int exitCode;
            
            if (lastExitCode == "0000") {
                exitCode = 0;
            }
            else {
                ApplicationCommon.MessageBoxErrorWithMessageId("E0001");
                exitCode = 1;
            }

            _canCloseForm = true;

            NLogger.Info("EasyMenu Application End.");

            // Environment.Exit ends the whole process with that code. _canCloseForm was set first,
            // so a FormClosing that reaches this form afterwards is not cancelled again.
            Environment.Exit(exitCode);
        }

        /// <summary>
        /// Fills the six explanation labels for an area and shows them together, or hides all six
        /// for None, WorkingHistoryPrime and the default case. Label 01 holds a bold 16-point
        /// heading: red for the ConstructionFirst, WorkingHistoryFirst and Button1x, 5x and 6x
        /// entries, and green for the rest. Labels 02 to 06 hold the body, and every visible case
        /// writes all five, so a shorter text never leaves lines from the previous area behind.
        /// </summary>
        private void ShowExplain(AreaName area) {
            bool explain = true;
            // Example: entering uiButton42 passes Button42. The heading is green, labels 02 to 05
            // receive text, label 06 becomes empty, and then all six are made visible. A new Font
            // object is created for label 01 on each such call.
            switch (area) {
                case AreaName.None:
                    explain = false;
                    break;
                case AreaName.ConstructionFirst1: // 一次下請１
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "一次下請は、元請から受取った";
                    uiLabelExplain03.Text = "工事情報ファイルを取込み、登録。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.ConstructionFirst2: // 一次下請２
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "二次下請がいる場合、";
                    uiLabelExplain03.Text = "一次下請が二次下請用に";
                    uiLabelExplain04.Text = "工事情報ファイルを作成、";
                    uiLabelExplain05.Text = "配布";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.ConstructionSecond: // 二次下請以降
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "二次下請以降は、工事情報ファイルを";
                    uiLabelExplain03.Text = "取込み、確認。";
                    uiLabelExplain04.Text = "下位下請がある場合、工事情報ファイルを";
                    uiLabelExplain05.Text = "作成、配布。";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.WorkingHistoryPrime:
                    explain = false;
                    break;
                case AreaName.WorkingHistoryFirst1: // 一次下請１
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.WorkingHistoryFirst2: // 一次下請２
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "一次下請は、二次下請から受け取った";
                    uiLabelExplain03.Text = "就労実績ファイルを確認後、";
                    uiLabelExplain04.Text = "自社の就労実績を作成して";
                    uiLabelExplain05.Text = "元請に提出。";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.WorkingHistorySecond1: // 二次下請
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "二次下請は、就労実績を入力し、";
                    uiLabelExplain03.Text = "就労実績ファイルを作成。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.WorkingHistorySecond2: // 二次下請以降
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "二次下請は、作成した就労実績ファイルを";
                    uiLabelExplain03.Text = "一次下請に提出。";
                    uiLabelExplain04.Text = "二次下請以降の場合、作成した就労実績を";
                    uiLabelExplain05.Text = "上位下請に提出。";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button11: // 配布された工事情報を取り込む
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "直上の契約者から渡された";
                    uiLabelExplain03.Text = "工事情報ファイルを取り込みます。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button12: // 工事情報を下請用に作成する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "直接契約している下請会社がある場合、";
                    uiLabelExplain03.Text = "工事情報ファイルを作成します。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button13: // 代理入力機能を使って展開する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "代理入力機能を使用して二次会社へ";
                    uiLabelExplain03.Text = "工事情報を展開することで、";
                    uiLabelExplain04.Text = "ファイルの受け渡しを行うことができます。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button21: // 配布された工事情報を取り込む
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "直上の契約者から渡された";
                    uiLabelExplain03.Text = "工事情報ファイルを取り込みます。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button22: // 工事情報を下請用に作成する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "直接契約している下請会社がある場合、";
                    uiLabelExplain03.Text = "工事情報ファイルを作成します。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button23: // 代理入力機能を使って展開する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "工事ごとに１回";
                    uiLabelExplain02.Text = "代理入力機能を使用して下位下請へ";
                    uiLabelExplain03.Text = "工事情報を展開することで、";
                    uiLabelExplain04.Text = "ファイルの受け渡しを行うことができます。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button31: // 労働者（被共済者）を新規登録する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "随時";
                    uiLabelExplain02.Text = "被共済者情報を一覧で表示します。";
                    uiLabelExplain03.Text = "雇用している被共済者の新規作成、";
                    uiLabelExplain04.Text = "編集、削除をすることができます。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button32: // 労働者を工事に紐付ける
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "随時";
                    uiLabelExplain02.Text = "被共済者を選択して";
                    uiLabelExplain03.Text = "選択されている工事に";
                    uiLabelExplain04.Text = "従事する労働者を登録します。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button33: // 自社分の労働者の実績を入力する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "就労実績を年月別に入力します。";
                    uiLabelExplain03.Text = "";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button34: // 下請の就労実績を取り込む
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "下請会社が作成した就労実績ファイルを";
                    uiLabelExplain03.Text = "取り込むことができます。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button41: // 様式で確認する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "報告日や整理番号を登録して、";
                    uiLabelExplain03.Text = "様式をPDFで確認できます。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button42: // 提出用ファイルを作成する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "年月を選択して、提出用のファイルを";
                    uiLabelExplain03.Text = "作成します。";
                    uiLabelExplain04.Text = "作成したファイルは、直上の契約先に";
                    uiLabelExplain05.Text = "渡します。";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button43: // 代理入力機能を使って上位下請へ就労実績を展開する
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "代理入力機能を使用して上位下請へ";
                    uiLabelExplain03.Text = "就労実績を展開することで、";
                    uiLabelExplain04.Text = "ファイルの受け渡しを行うことができます。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button51: // 労働者（被共済者）を新規登録する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "随時";
                    uiLabelExplain02.Text = "被共済者情報を一覧で表示します。";
                    uiLabelExplain03.Text = "雇用している被共済者の新規作成、";
                    uiLabelExplain04.Text = "編集、削除をすることができます。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button52: // 労働者を工事に紐付ける
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "随時";
                    uiLabelExplain02.Text = "被共済者を選択して";
                    uiLabelExplain03.Text = "選択されている工事に";
                    uiLabelExplain04.Text = "従事する労働者を登録します。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button53: // 自社分の労働者の実績を入力する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "就労実績を年月別に入力します。";
                    uiLabelExplain03.Text = "";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button54: // 下請の就労実績を取り込む
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "下請会社が作成した就労実績ファイルを";
                    uiLabelExplain03.Text = "取り込むことができます。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button61: // 様式で確認する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "報告日や整理番号を登録して、";
                    uiLabelExplain03.Text = "様式をPDFで確認できます。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button62: // 提出用ファイルを作成する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "年月を選択して、提出用のファイルを";
                    uiLabelExplain03.Text = "作成します。";
                    uiLabelExplain04.Text = "作成したファイルは、直上の契約先に";
                    uiLabelExplain05.Text = "渡します。";
                    uiLabelExplain06.Text = "";
                    break;
                case AreaName.Button63: // 代理入力機能を使って元請会社へ就労実績を展開する
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "代理入力機能を使用して元請会社へ";
                    uiLabelExplain03.Text = "就労実績を展開することで、";
                    uiLabelExplain04.Text = "ファイルの受け渡しを行うことができます。";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    break;
                default:
                    explain = false;
                    break;
            }

            // Visibility is applied once, after the switch, so every path, including the hiding
            // ones, leaves all six labels in the same state.
            uiLabelExplain01.Visible = explain;
            uiLabelExplain02.Visible = explain;
            uiLabelExplain03.Visible = explain;
            uiLabelExplain04.Visible = explain;
            uiLabelExplain05.Visible = explain;
            uiLabelExplain06.Visible = explain;
        }

        /// <summary>
        /// Opens the sub-menu for a clicked region. A repeat click on the open region returns at
        /// once. Otherwise the region is recorded, its panel is moved to (690, 105) and its overlay
        /// gets the selected image. Every overlay and panel is then shown or hidden from six flags,
        /// so at most one of each remains.
        /// </summary>
        private void ShowSubMenu(AreaName area) {
            if (area == _nowSelectedArea) {
                return;
            }

            // If this is called with ConstructionFirst2 or WorkingHistoryPrime, no flag is set, so
            // all six overlays and panels end up hidden while the region is still recorded.
            _nowSelectedArea = area;
            bool panel1Visible = false;
            bool panel2Visible = false;
            bool panel3Visible = false;
            bool panel4Visible = false;
            bool panel5Visible = false;
            bool panel6Visible = false;
            Point showPoint = new Point(690, 105);
            // Panel numbers do not follow poster numbers: poster 06 opens uiPanel05, 07 opens
            // uiPanel06, 08 opens uiPanel03 and 09 opens uiPanel04. The flag names follow the
            // panels. Example: a click on the poster 06 overlay moves uiPanel05, sets poster06c,
            // and sets only panel5Visible, so uiPictureBoxPoster06b and uiPanel05 end visible and
            // uiPanel05 gets focus.
            switch (area) {
                case AreaName.ConstructionFirst1:
                    uiPanel01.Location = showPoint;
                    uiPictureBoxPoster02b.Image = Properties.Resources.poster02c;
                    panel1Visible = true;
                    break;
                case AreaName.ConstructionFirst2:
                    break;
                case AreaName.ConstructionSecond:
                    uiPanel02.Location = showPoint;
                    uiPictureBoxPoster04b.Image = Properties.Resources.poster04c;
                    panel2Visible = true;
                    break;
                case AreaName.WorkingHistoryPrime:
                    break;
                case AreaName.WorkingHistoryFirst1:
                    uiPanel05.Location = showPoint;
                    uiPictureBoxPoster06b.Image = Properties.Resources.poster06c;
                    panel5Visible = true;
                    break;
                case AreaName.WorkingHistoryFirst2:
                    uiPanel06.Location = showPoint;
                    uiPictureBoxPoster07b.Image = Properties.Resources.poster07c;
                    panel6Visible = true;
                    break;
                case AreaName.WorkingHistorySecond1:
                    uiPanel03.Location = showPoint;
                    uiPictureBoxPoster08b.Image = Properties.Resources.poster08c;
                    panel3Visible = true;
                    break;
                case AreaName.WorkingHistorySecond2:
                    uiPanel04.Location = showPoint;
                    uiPictureBoxPoster09b.Image = Properties.Resources.poster09c;
                    panel4Visible = true;
                    break;
            }

            // Overlays and panels are driven by the same flags. The chosen region keeps its
            // overlay, now showing the selected image, while overlays of earlier selections are
            // hidden and the base boxes beneath them show again.
            uiPictureBoxPoster02b.Visible = panel1Visible;
            uiPictureBoxPoster04b.Visible = panel2Visible;
            uiPictureBoxPoster06b.Visible = panel5Visible;
            uiPictureBoxPoster07b.Visible = panel6Visible;
            uiPictureBoxPoster08b.Visible = panel3Visible;
            uiPictureBoxPoster09b.Visible = panel4Visible;
            uiPanel01.Visible = panel1Visible;
            uiPanel02.Visible = panel2Visible;
            uiPanel03.Visible = panel3Visible;
            uiPanel04.Visible = panel4Visible;
            uiPanel05.Visible = panel5Visible;
            uiPanel06.Visible = panel6Visible;
            // Focus is given after the panels are made visible, because a hidden control cannot
            // take focus. The same region-to-panel mapping decides which panel receives it.
            switch (area) {
                case AreaName.ConstructionFirst1:
                    uiPanel01.Focus();
                    break;
                case AreaName.ConstructionFirst2:
                    break;
                case AreaName.ConstructionSecond:
                    uiPanel02.Focus();
                    break;
                case AreaName.WorkingHistoryPrime:
                    break;
                case AreaName.WorkingHistoryFirst1:
                    uiPanel05.Focus();
                    break;
                case AreaName.WorkingHistoryFirst2:
                    uiPanel06.Focus();
                    break;
                case AreaName.WorkingHistorySecond1:
                    uiPanel03.Focus();
                    break;
                case AreaName.WorkingHistorySecond2:
                    uiPanel04.Focus();
                    break;
            }
        }

        /// <summary>
        /// Opens the import form with processing type 4 and an empty IsUpdateRecord entry in the
        /// condition map. Unlike the other Show* methods, it runs no check on the current
        /// selection.
        /// </summary>
        private void ShowImportConstruction() {
            var p = new DataImportForm(
            // 処理区分が「工事情報取込」
                4
            );

            var h = new HashMap();
            h.Put("IsUpdateRecord", "");
            p.Map.Put("HashMapForCondition", h);
            FormHandling.GetInstance().ShowFormSwitch(this, p);
        }

        /// <summary>
        /// Three guards run in order, each showing its own message and returning: no selection
        /// (W0321), the fixed construction code (I0036), and a prorate destination (W0295). Only
        /// after all three pass is the export form opened, with a condition map asking for
        /// constructionReport output as zip.
        /// </summary>
        private void ShowExportConstruction() {
            // 工事情報 出力 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            // 選択されている工事 = 自社 は、下請用への出力が不可
            if (_viewModel.CurrentCondition.SelectedConstructionCode == "00000000000000000000") {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0036");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }
            var p = new DataExportForm();
            var h = new HashMap();
            p.Map.Put("HashMapForCondition", h);
            // 処理区分「工事情報作成」
            h.Put("OutputOperationType", "constructionReport");
            h.Put("OUTPUT_TYPE", "zip");
            FormHandling.GetInstance().ShowFormSwitch(this, p);
        }

            /// <summary>
        /// 会社選択画面を呼ぶ
        /// </summary>
        private void CallCompanySelectView() {
            // 変更前を保存
            string beforeCode = _viewModel.CurrentCondition.SelectedConstructionCode;
            // The company dialog opens at this form's own location. The construction code read
            // above is kept, so that the construction selected under the old company can be looked
            // up again under the new one.
            var p = new CompanySelectForm();
            var h = new HashMap();
            p.Map.Put("HashMapForCondition", h);
            p.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");
            p.Location = Location;
            p.ShowDialog();
            // ShowDialog blocks until the dialog closes, and the chosen company is then read back
            // from h. An empty kyosai_keiyaku_code is taken as no selection, and the method
            // returns with the connection, condition and header unchanged.
            if (h.Get("kyosai_keiyaku_code") == "") {
                return;
            }

            // The values reach ChangeCompanyConnection in parameter order: the kyosai_keiyaku_code
            // entry, then branch_code, then afterKyosaiKeiyakuCode (read from
            // branch_business_code), then name, alias and corporate number, with false last.
            string afterKyosaiKeiyakuCode = h.Get("branch_business_code");
            string afterBranchCode = h.Get("branch_code");
            string afterKyosaiKeiyakuName = h.Get("kyosai_keiyaku_name");
            string afterCompanyNameAlias = h.Get("company_name_alias");
            string afterCorporateNumber = h.Get("corporate_number");
            _viewModel.ChangeCompanyConnection(
                h.Get("kyosai_keiyaku_code"),
                afterBranchCode,
                afterKyosaiKeiyakuCode,
                afterKyosaiKeiyakuName,
                afterCompanyNameAlias,
                afterCorporateNumber,
                false
            ); // 会社を変更したので、接続データを変更

            // If the previously selected construction exists for the new company, it is selected
            // again. Its fields come from row 0 of the DataTable the view model keeps under
            // DataTableObject1, so that table needs at least one row whenever
            // IsExistSameConstruction returns true. Otherwise only the selected cutoff is reset.
            if (_viewModel.IsExistSameConstruction(beforeCode)) {
                // 会社を変えたとき、最後に選択した工事が作成されているならその工事を選択
                var value = ((DataTable)_viewModel.Map.GetObject("DataTableObject1")).Rows[0];
                var constructionKyosaiKeiyakuCode = value["kyosai_keiyaku_code"].ToString();
                var constructionBranchCode = value["branch_code"].ToString();
                var constructionKyosaiKeiyakuName = value["kyosai_keiyaku_name"].ToString();
                var constructionCompanyNameAlias = value["company_name_alias"].ToString();
                var constructionConstructionName = value["construction_name"].ToString();
                var constructionConstructionNameAlias = value["construction_name_alias"].ToString();
                var constructionConstructionStartingDate = value["construction_starting_date"].ToString();
                var constructionConstructionCompletionDate = value["construction_completion_date"].ToString();
                var constructionCutoffDate = value["cutoff_date"].ToString(); // DBから読み込んだ締日を入れ込む
                var constructionReportType = value["report_type"].ToString(); // DBから読み込んだ報告書作成タイプを入れ込む
                var constructionElectronicApplicationStatus = value["electronic_application_status"].ToString(); // DBから読み込んだ申請種類を入れ込む
                // The connection is switched to the construction first. Its icon and application
                // code are then computed, everything is stored in the current condition, and
                // SetConstructionInfoToCurrentCondition runs. CallConstructionSelectView ends with
                // the same sequence.
                _viewModel.ChangeConstructionConnection(
                    constructionKyosaiKeiyakuCode,
                    constructionBranchCode,
                    beforeCode
                );
                
                // 選択されている工事内容の更新
                var selectedConstructionIcon = _viewModel.GetSelectedConstructionIcon(
                    constructionKyosaiKeiyakuCode,
                    constructionBranchCode,
                    beforeCode,
                    false
                );
                var selectedApplicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode(
                    constructionKyosaiKeiyakuCode,
                    constructionBranchCode,
                    beforeCode,
                    false
                );
                _viewModel.CurrentCondition.SetConstructionMainInformation(
                    constructionKyosaiKeiyakuCode,
                    constructionBranchCode,
                    beforeCode,
                    constructionKyosaiKeiyakuName,
                    constructionCompanyNameAlias,
                    constructionConstructionName,
                    constructionConstructionNameAlias,
                    constructionConstructionStartingDate,
                    constructionConstructionCompletionDate,
                    constructionCutoffDate,
                    constructionReportType,
                    constructionElectronicApplicationStatus,
                    selectedConstructionIcon,
                    selectedApplicationConstructionCode
                );
                _viewModel.SetConstructionInfoToCurrentCondition();
            }
            else {
                _viewModel.ResetSelectedCutoffDateYmd();
            }

            // Runs on both branches: attachments are reloaded and saved for the new connection,
            // and then the header is redrawn from the updated condition.
            _viewModel.ChangeAttachFileAndSaveToXml(); // 添付資料を読み込み 保存
            ShowReportingCompanyAndSelectedConstruction();
        }

        /// <summary>
        /// 工事選択画面を呼ぶ
        /// </summary>
        private void CallConstructionSelectView() {
            // The earlier code decides later whether the chosen cutoff must be reset.
            string beforeConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode; // 工事の変更前の工事コードを登録
            var p = new ConstructionSelectForm();
            var h = new HashMap();
            p.Map.Put("HashMapForCondition", h);
            p.Location = Location; // 工事選択画面の座標をこの画面の座標に合わせる
            p.ShowDialog();
            // An empty construction_code means the dialog returned nothing, and the current
            // selection stays. Picking the same construction again keeps the chosen cutoff, and
            // any other choice resets it. For example, with A selected, a result of A skips the
            // reset and a result of B calls ResetSelectedCutoffDateYmd.
            if (h.Get("construction_code") == "") {
                return;
            }

            // 締切データ変更
            if (h.Get("construction_code") != beforeConstructionCode)
                _viewModel.ResetSelectedCutoffDateYmd();
            string selectedKyosaiKeiyakuCode = h.Get("kyosai_keiyaku_code");
            string selectedBranchCode = h.Get("branch_code");
            string selectedKyosaiKeiyakuName = h.Get("kyosai_keiyaku_name");
            string selectedCompanyNameAlias = h.Get("company_name_alias");
            string selectedConstructionName = h.Get("construction_name");
            string selectedConstructionNameAlias = h.Get("construction_name_alias");
            string selectedConstructionStartingDate = h.Get("construction_starting_date");
            string selectedConstructionCompletionDate = h.Get("construction_completion_date");
            string selectedCutoffDate = h.Get("cutoff_date");
            string selectedReportType = h.Get("report_type");
            string selectedElectronicApplicationStatus = h.Get("electronic_application_status");
            // The icon key and application construction code are derived from company, branch and
            // construction code before SetConstructionMainInformation, which takes them as its
            // last two arguments.
            string selectedConstructionIcon = _viewModel.GetSelectedConstructionIcon(
                selectedKyosaiKeiyakuCode,
                selectedBranchCode,
                h.Get("construction_code"),
                false
            ); // 元請マークの表示のため、選択されている工事の現在の状態を入れ込む
            string selectedApplicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode( 
                selectedKyosaiKeiyakuCode,
                selectedBranchCode,
                h.Get("construction_code"),
                false
            );
            _viewModel.CurrentCondition.SetConstructionMainInformation(
                selectedKyosaiKeiyakuCode,
                selectedBranchCode,
                h.Get("construction_code"),
                selectedKyosaiKeiyakuName,
                selectedCompanyNameAlias,
                selectedConstructionName,
                selectedConstructionNameAlias,
                selectedConstructionStartingDate,
                selectedConstructionCompletionDate,
                selectedCutoffDate,
                selectedReportType,
                selectedElectronicApplicationStatus,
                selectedConstructionIcon,
                selectedApplicationConstructionCode
            );
            // The condition is completed, attachments are refreshed and the header is redrawn in
            // that order, so the header reflects the stored selection.
            _viewModel.SetConstructionInfoToCurrentCondition();
            _viewModel.ChangeAttachFileAndSaveToXml(); // 添付資料を読み込み 保存
            ShowReportingCompanyAndSelectedConstruction();
        }

        /// <summary>
        /// Worker registration is refused with W0162 whenever the current condition holds a
        /// non-empty reporting-company corporate number. No construction needs to be selected.
        /// </summary>
        private void ShowWorkerList() {
            // 労働者登録 画面への遷移
            if (!string.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber)) {
                // 報告会社の法人番号が設定されている
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }
            FormHandling.GetInstance().ShowFormSwitch(this, new WorkerListForm());
        }

        /// <summary>
        /// The same corporate-number guard as ShowWorkerList comes first. Then a construction must
        /// be selected and must not be a prorate destination.
        /// </summary>
        private void ShowConstructionAndWorker() {
            // 工事労働者登録 画面への遷移
            if (!string.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber)) {
                // 報告会社の法人番号が設定されている
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
                return;
            }

            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }

            FormHandling.GetInstance().ShowFormSwitch(this, new ConstructionAndWorkerForm());
        }

        /// <summary>
        /// A Representative aggregation is refused here with W0451, a different message ID from the
        /// W0448 that the construction tree button shows for the same status.
        /// </summary>
        private void ShowEditWorkingHistory() {
            // 就労実績 編集 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            // 複数工事 = 代表は処理を阻害する
            if (_viewModel.GetMultipleConstructionAggregationStatus() == BaseViewModel.MultipleConstructionAggregationStatus.Representative) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0451");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }
            FormHandling.GetInstance().ShowFormSwitch(this, new WorkingHistoryForm());
        }

        /// <summary>
        /// Works like ShowImportConstruction but with processing type 3, and with the selection and
        /// prorate-destination guards first.
        /// </summary>
        private void ShowImportWorkingHistory() {
            // 就労実績 取込 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }

            var p = new DataImportForm(
            // 処理区分が「就労実績取込」
                3
            );
            var h = new HashMap();
            h.Put("IsUpdateRecord", "");
            p.Map.Put("HashMapForCondition", h);
            FormHandling.GetInstance().ShowFormSwitch(this, p);
        }

        /// <summary>
        /// Only the selection is checked, so the report confirmation opens even for constructions
        /// that the export paths refuse.
        /// </summary>
        private void ShowConfirmReport() {
            // 就労実績報告作成 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            FormHandling.GetInstance().ShowFormSwitch(this, new ConfirmReportForm());
        }

        /// <summary>
        /// Adds a guard that ShowExportConstruction lacks: when
        /// IsThisCompanyPrimeContracterOnSelectedConstruction is true, W0218 is shown and nothing
        /// opens. The output type requested is workingReport as zip.
        /// </summary>
        private void ShowExportWorkingHistory() {
            // 就労実績 出力 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            // 選択されている工事 = 自社 は、出力が不可
            if (_viewModel.CurrentCondition.SelectedConstructionCode == "00000000000000000000") {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "I0037");
                return;
            }

            // 自社が元請になっている工事は、送信が不可
            if (_viewModel.CurrentCondition.IsThisCompanyPrimeContracterOnSelectedConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0218");
                return;
            }

            var p = new DataExportForm();
            var h = new HashMap();
            p.Map.Put("HashMapForCondition", h);
            // 処理区分「就労実績報告作成」
            h.Put("OutputOperationType", "workingReport");
            h.Put("OUTPUT_TYPE", "zip");
            FormHandling.GetInstance().ShowFormSwitch(this, p);
        }

        /// <summary>
        /// Same guards as ShowExportConstruction, in the same order and with the same message IDs,
        /// before the construction deployment form opens.
        /// </summary>
        private void ShowConstructionDeployment() {
            // 工事情報 展開 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            // 選択されている工事 = 自社 は、下請用への出力が不可
            if (_viewModel.CurrentCondition.SelectedConstructionCode == "00000000000000000000") {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0036");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }
            FormHandling.GetInstance().ShowFormSwitch(this, new ConstructionDeploymentForm());
        }

        /// <summary>
        /// Guards match ShowExportWorkingHistory except the prime-contractor check, which is
        /// replaced here by the prorate-destination check.
        /// </summary>
        private void ShowWorkingHistoryDeployment() {
            // 就労実績 展開 画面への遷移
            // 工事が未選択
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode)) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                return;
            }

            // 選択されている工事 = 自社 は、出力が不可
            if (_viewModel.CurrentCondition.SelectedConstructionCode == "00000000000000000000") {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "I0037");
                return;
            }

            if (_viewModel.IsProrateDestinationConstruction()) {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0295");
                return;
            }

            FormHandling.GetInstance().ShowFormSwitch(this, new Ver2010.WorkingHistoryDeploymentForm());
        }

        /// <summary>
        /// Asks only when IsNeedBackUp is true, and opens the backup form only on an explicit Yes.
        /// Any other answer leaves the menu as it is.
        /// </summary>
        private void SuggestBackUp() {
            if (!_viewModel.IsNeedBackUp()) {
                return;
            }

            var result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0060");
            if (result != System.Windows.Forms.DialogResult.Yes) {
                return;
            }
            var v = new BackUpForm(); // バックアップ画面へ
            FormHandling.GetInstance().ShowFormSwitch(this, v);
        }

        /// <summary>
        /// Puts a hover image on one base picture box, shows uiPanel05, and fills and shows the six
        /// explanation labels directly, all with the same body text. Only the heading color
        /// differs, and ConstructionFirst1 changes uiPictureBoxPoster02a while the other handled
        /// areas change uiPictureBoxPoster03a. ConstructionSecond, WorkingHistoryPrime and areas
        /// without a case change nothing. _nowSelectedArea and the other panels are never touched.
        /// </summary>
        private void EventPosterActionParts(AreaName area) {
            switch (area) {
                case AreaName.ConstructionFirst1: // 一次下請
                    uiPictureBoxPoster02a.Image = Properties.Resources.poster02b;
                    uiPanel05.Visible = true;
                    uiLabelExplain01.ForeColor = Color.Red;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "②一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    uiLabelExplain01.Visible = true;
                    uiLabelExplain02.Visible = true;
                    uiLabelExplain03.Visible = true;
                    uiLabelExplain04.Visible = true;
                    uiLabelExplain05.Visible = true;
                    uiLabelExplain06.Visible = true;
                    break;
                case AreaName.ConstructionFirst2: // 一次下請
                    uiPictureBoxPoster03a.Image = Properties.Resources.poster03b;
                    uiPanel05.Visible = true;
                    uiLabelExplain01.ForeColor = Color.Blue;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "②一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    uiLabelExplain01.Visible = true;
                    uiLabelExplain02.Visible = true;
                    uiLabelExplain03.Visible = true;
                    uiLabelExplain04.Visible = true;
                    uiLabelExplain05.Visible = true;
                    uiLabelExplain06.Visible = true;
                    break;
                case AreaName.ConstructionSecond:
                    break;
                case AreaName.WorkingHistoryPrime:
                    break;
                case AreaName.WorkingHistoryFirst1: // 一次下請
                    uiPictureBoxPoster03a.Image = Properties.Resources.poster03b;
                    uiPanel05.Visible = true;
                    uiLabelExplain01.ForeColor = Color.Orange;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "②一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    uiLabelExplain01.Visible = true;
                    uiLabelExplain02.Visible = true;
                    uiLabelExplain03.Visible = true;
                    uiLabelExplain04.Visible = true;
                    uiLabelExplain05.Visible = true;
                    uiLabelExplain06.Visible = true;
                    break;
                case AreaName.WorkingHistoryFirst2: // 一次下請
                    uiPictureBoxPoster03a.Image = Properties.Resources.poster03b;
                    uiPanel05.Visible = true;
                    uiLabelExplain01.ForeColor = Color.Green;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "②一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    uiLabelExplain01.Visible = true;
                    uiLabelExplain02.Visible = true;
                    uiLabelExplain03.Visible = true;
                    uiLabelExplain04.Visible = true;
                    uiLabelExplain05.Visible = true;
                    uiLabelExplain06.Visible = true;
                    break;
                case AreaName.WorkingHistorySecond1:
                    uiPictureBoxPoster03a.Image = Properties.Resources.poster03b;
                    uiPanel05.Visible = true;
                    uiLabelExplain01.ForeColor = Color.Yellow;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "②一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    uiLabelExplain01.Visible = true;
                    uiLabelExplain02.Visible = true;
                    uiLabelExplain03.Visible = true;
                    uiLabelExplain04.Visible = true;
                    uiLabelExplain05.Visible = true;
                    uiLabelExplain06.Visible = true;
                    break;
                case AreaName.WorkingHistorySecond2:
                    uiPictureBoxPoster03a.Image = Properties.Resources.poster03b;
                    uiPanel05.Visible = true;
                    uiLabelExplain01.ForeColor = Color.Purple;
                    uiLabelExplain01.Font = new Font("MS UI Gothic", 16, FontStyle.Bold);
                    uiLabelExplain01.Text = "毎月実施する業務";
                    uiLabelExplain02.Text = "②一次下請は、二次下請から受取った";
                    uiLabelExplain03.Text = "就労実績ファイルを取込み、確認。";
                    uiLabelExplain04.Text = "";
                    uiLabelExplain05.Text = "";
                    uiLabelExplain06.Text = "";
                    uiLabelExplain01.Visible = true;
                    uiLabelExplain02.Visible = true;
                    uiLabelExplain03.Visible = true;
                    uiLabelExplain04.Visible = true;
                    uiLabelExplain05.Visible = true;
                    uiLabelExplain06.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// For ConstructionFirst1 or ConstructionFirst2, shows that region's base box with its
        /// unhovered image and hides the other one, doing nothing when area equals selectedArea.
        /// ConstructionPrime changes nothing. Every other area hides both boxes.
        /// </summary>
        private void ChangePictureBox(AreaName area, AreaName selectedArea) {
            switch (area) {
                case AreaName.ConstructionPrime:
                    break;
                case AreaName.ConstructionFirst1:
                    if (area == selectedArea) {
                        break;
                    }

                    // Resetting to poster02a undoes the poster02b image that
                    // EventPosterActionParts puts on this box.
                    uiPictureBoxPoster02a.Image = Properties.Resources.poster02a;
                    uiPictureBoxPoster02a.Visible = true;
                    uiPictureBoxPoster03a.Visible = false;
                    break;
                case AreaName.ConstructionFirst2:
                    if (area == selectedArea) {
                        break;
                    }

                    uiPictureBoxPoster03a.Image = Properties.Resources.poster03a;
                    uiPictureBoxPoster02a.Visible = false;
                    uiPictureBoxPoster03a.Visible = true;
                    break;
                default:
                    uiPictureBoxPoster02a.Visible = false;
                    uiPictureBoxPoster03a.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Maps a point to the poster region containing it, using the inclusive RectangleRange
        /// bounds and returning the first match in declaration order.
        /// </summary>
        private AreaName IsInRange(Point cp) {
            int x = cp.X;
            // A quick rejection comes first. x below 162 or y below 155 (the prime construction
            // region's left and top), or x above 626 or y above 433 (the last region's right and
            // bottom), returns None without testing each rectangle.
            int y = cp.Y;

            // 対象範囲
            if (x < _areaConstructionPrime.X1 || y < _areaConstructionPrime.Y1 || _areaWorkingHistorySecond2.X2 < x || _areaWorkingHistorySecond2.Y2 < y) {
                return AreaName.None;
            }

            if (_areaConstructionPrime.X1 <= x && _areaConstructionPrime.Y1 <= y && x <= _areaConstructionPrime.X2 && y <= _areaConstructionPrime.Y2) {
                return AreaName.ConstructionPrime;
            }

            // Example: (400, 180) passes the bounds test, misses the prime region because 400 >
            // 243, and matches First1 since 344 ≤ 400 ≤ 435 and 156 ≤ 180 ≤ 200. (400, 210) fails
            // First1 on y and matches First2.
            if (_areaConstructionFirst1.X1 <= x && _areaConstructionFirst1.Y1 <= y && x <= _areaConstructionFirst1.X2 && y <= _areaConstructionFirst1.Y2) {
                return AreaName.ConstructionFirst1;
            }

            if (_areaConstructionFirst2.X1 <= x && _areaConstructionFirst2.Y1 <= y && x <= _areaConstructionFirst2.X2 && y <= _areaConstructionFirst2.Y2) {
                return AreaName.ConstructionFirst2;
            }

            if (_areaConstructionSecond.X1 <= x && _areaConstructionSecond.Y1 <= y && x <= _areaConstructionSecond.X2 && y <= _areaConstructionSecond.Y2) {
                return AreaName.ConstructionSecond;
            }

            if (_areaWorkingHistoryPrime.X1 <= x && _areaWorkingHistoryPrime.Y1 <= y && x <= _areaWorkingHistoryPrime.X2 && y <= _areaWorkingHistoryPrime.Y2) {
                return AreaName.WorkingHistoryPrime;
            }

            if (_areaWorkingHistoryFirst1.X1 <= x && _areaWorkingHistoryFirst1.Y1 <= y && x <= _areaWorkingHistoryFirst1.X2 && y <= _areaWorkingHistoryFirst1.Y2) {
                return AreaName.WorkingHistoryFirst1;
            }

            if (_areaWorkingHistoryFirst2.X1 <= x && _areaWorkingHistoryFirst2.Y1 <= y && x <= _areaWorkingHistoryFirst2.X2 && y <= _areaWorkingHistoryFirst2.Y2) {
                return AreaName.WorkingHistoryFirst2;
            }

            if (_areaWorkingHistorySecond1.X1 <= x && _areaWorkingHistorySecond1.Y1 <= y && x <= _areaWorkingHistorySecond1.X2 && y <= _areaWorkingHistorySecond1.Y2) {
                return AreaName.WorkingHistorySecond1;
            }

            if (_areaWorkingHistorySecond2.X1 <= x && _areaWorkingHistorySecond2.Y1 <= y && x <= _areaWorkingHistorySecond2.X2 && y <= _areaWorkingHistorySecond2.Y2) {
                return AreaName.WorkingHistorySecond2;
            }

            // Reached by points inside the outer bounds that fall in a gap between rectangles,
            // such as (300, 300), which lies between the first and second columns.
            return AreaName.None;
        }
    }
}
