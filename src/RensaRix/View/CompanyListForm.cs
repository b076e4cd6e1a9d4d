/*
 * Shows a filterable grid of companies and lets the user add, edit or delete companies, or open
 * the worker list for one company. Filtering is asynchronous: FilterRecords puts the filter word
 * into the view model's Map and starts EventFilteringData. The view model then raises
 * DelegatedEvent, and CallBackDelegatedEvent dispatches on the delegate number to rebuild the grid
 * or show a message. The columns are rebuilt on each refresh, which also recomputes the checkbox
 * column index that double-click and delete depend on. Opening the worker list may switch the
 * company database; the form restores it on its next visibility change.
 */
namespace RensaRix.View
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;

	using BrisaTra;

	using NLog;

	using RensaRix.Define;
	using RensaRix.View.Helper;
	using RensaRix.ViewModel;
	using RensaRix.Common;

	/// <summary>
	/// [就労報告書管理ツール] 会社情報一覧画面のクラスです。
	/// </summary>
	/// <remarks>会社情報一覧画面を制御するクラスです。</remarks>
	public class CompanyListForm : RensaRix.View.Ver2207.SizableBaseForm
	{
		/// <summary>ロガーを取得します。</summary>
		private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

		/// <summary>RensaRix.View.CompanyList 固定値</summary>
		private const int GridWidth = 1200;

		/// <summary>RensaRix.View.CompanyList 固定値</summary>
		private const int GridHeight = 490;

		/// <summary>CompanyListViewModel ViewModelクラスのインスタンスを取得</summary>
		private readonly CompanyListFormViewModel _viewModel;

		/// <summary>ガイドフラグ。</summary>
		private bool _guideFlag;

		/// <summary>クローズフラグ。</summary>
		private bool _canCloseForm;

		/// <summary>チェックボックス列順番</summary>
		private int _checkBoxColumnIndex;

		/// <summary>絞り込み中フラグ。</summary>
		private bool _nowFiltering;

		/// <summary>会社DBを再接続するフラグ</summary>
		private bool _changeCompanyConnection;

		/// <summary>ハッシュマップを取得します。</summary>
		public HashMap Map
		{
			// Get-only auto property assigned once in the constructor, so the same HashMap
			// instance lasts for the form's lifetime.
			get;
		}

		#region 初期化イベント

		/// <summary>
		/// 会社情報一覧のインスタンス生成時の前処理
		/// </summary>
		/// <remarks>会社情報一覧のインスタンス生成時の前処理です。</remarks>
		public CompanyListForm()
		{
			// Creates the designer controls first, so the grid and labels exist before any event
			// handler or the view model touches them.
			this.InitializeComponent();

			// ハッシュマップの生成
			this.Map = new HashMap();

			// ViewModelの作成と参照設定
			this._viewModel = new CompanyListFormViewModel();
			// The view model gets a back-reference to this form, and the DelegatedEvent
			// subscription follows; both must be in place before Load triggers the first
			// FilterRecords, or its result would have no receiver.
			this._viewModel.Form = this;

			// 後続処理呼出用のデリゲートの定義
			this.InitializeDelegatedAction();
		}

		/// <summary>
		/// 会社情報一覧画面のロードイベント
		/// </summary>
		/// <remarks>
		/// 会社情報一覧の初期化画面ロード時のイベント</remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiFormCompanyList_Load(object sender, EventArgs e)
		{
			NLogger.Info("-> CompanyListForm.UiFormCompanyList_Load ");

			// Sets the title, resets the count and starts the first unfiltered search.
			this.LoadForm();
		}
		#endregion 初期化イベント

		#region 画面コントロールイベント

		/// <summary>
		/// 会社情報一覧画面のクローズイベント
		/// </summary>
		/// <remarks>
		/// 会社情報一覧画面のクローズイベント</remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">FormClosingEventArgsを取得します。</param>
		private void CompanyListForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.CompanyListForm_FormClosing ");

			// The first close request is cancelled and routed through CloseForm; that sets this
			// flag, so the close that FormHandling then issues passes straight through here.
			if (this._canCloseForm)
			{
				return;
			}

			// Close処理キャンセル
			e.Cancel = true;

			// 画面を閉じます（5)
			this.CloseForm();
		}

		/// <summary>
		/// 会社情報一覧画面のリサイズイベント
		/// </summary>
		/// <remarks>
		/// 会社情報一覧画面のリサイズイベント</remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void CompanyListForm_Resize(object sender, EventArgs e)
		{
			// Keeps the grid's growth tied to the form size, never shrinking it below 1200x490.
			this.ResizeWindow(this.uiGridCompanyList, GridWidth, GridHeight);
		}

		/// <summary>
		/// 会社情報一覧画面の表示状態変更時のイベント
		/// </summary>
		/// <remarks>
		/// 会社情報一覧画面の表示状態変更時のイベント</remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void CompanyListForm_VisibleChanged(object sender, EventArgs e)
		{
			// 会社DBのフラグがONになっているときは、戻す
			if (this._changeCompanyConnection)
			{
				// Runs on the first visibility change after the worker list was opened with a
				// switched company database, then clears the flag so the restore happens only once
				// per switch.
				this._viewModel.RestoreCompanyDb();
				this._changeCompanyConnection = false;
			}
		}
		#endregion 画面コントロールイベント

		#region 画面ボタンイベント

		/// <summary>
		/// UiButtonClose_Clickイベント
		/// </summary>
		/// <remarks>
		/// 閉じるボタンを押下する
		/// </remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiButtonClose_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which cancels the first attempt and goes through
			// CloseForm.
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiButtonClose_Click ");

			// 画面を閉じます
			this.Close();
		}

		/// <summary>
		/// UiButtonFilter_Click絞込みボタンを押下する
		/// </summary>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiButtonFilter_Click(object sender, EventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiButtonFilter_Click ");

			// Uses the current filter text; the grid refreshes later, in CallBackDelegatedEvent.
			this.FilterRecords();
		}

		/// <summary>
		/// UiButtonAdd_Click新規追加ボタンをクリック
		/// </summary>
		/// <remarks>
		/// 新規追加ボタンを押下する
		/// </remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiButtonAdd_Click(object sender, EventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiButtonAdd_Click ");

			CompanyForm companyForm = new CompanyForm();
			HashMap currentStatus = new HashMap();
			companyForm.Map.Put("HashMapForCondition", currentStatus);
			companyForm.Location = this.Location;
			// ShowDialog blocks until the edit dialog closes, and the result is then read back
			// from the dialog's own Map under the same key, so it works whether the dialog mutated
			// the passed HashMap or replaced it. A non-empty IsUpdateRecord means a save happened,
			// and only then are the title and list refreshed.
			companyForm.ShowDialog();

			// 編集画面の処理結果を取得する
			currentStatus = (HashMap)companyForm.Map.GetObject("HashMapForCondition");

			// 更新ボタンでクリックが行われていない場合は何もしない
			if (string.IsNullOrEmpty(currentStatus.Get("IsUpdateRecord")))
			{
				// 処理なし
			}
			else
			{
				// 表示中の報告先会社の名称、及び会社一覧のタイトルバーを更新する
				this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("会社情報一覧", true);

				// 全件再表示
				this.FilterRecords();
			}
		}

		/// <summary>
		/// UiButtonDelete_Click削除ボタンをクリック
		/// </summary>
		/// <remarks>チェックされているレコードを削除する</remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiButtonDelete_Click(object sender, EventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiButtonDelete_Click ");
			// Checks for checked rows, asks for confirmation and deletes, all inside HideRecords.
			this.HideRecords();
		}
		#endregion 画面ボタンイベント

		#region 画面グリッドコントロールイベント（グリッドを操作する場合の種類に合わせて画面イベントを作成しておく必要があります。）

		/// <summary>
		/// 会社情報一覧グリッド列クリックイベント
		/// </summary>
		/// <remarks>
		/// 会社情報一覧グリッド列クリック
		/// </remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">DataGridViewCellMouseEventArgsを取得します。</param>
		private void UiGridCompanyList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiGridCompanyList_ColumnHeaderMouseClick ");
			// Renumbers the rows only when the view model reports that it sorted.
			this.ContorlSort(e);
		}

		/// <summary>
		/// 会社一覧グリッドダブルクリックイベント
		/// </summary>
		/// <remarks>	
		/// 会社一覧グリッドダブルクリックイベント
		/// </remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">DataGridViewCellEventArgsを取得します。</param>
		private void UiGridCompanyList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiGridCompanyList_CellDoubleClick ");
			// Ignores header double-clicks and the checkbox column, and opens either the worker
			// list or the company editor.
			this.DoubleClickGridCell(sender, e);
		}
		#endregion 画面グリッドコントロールイベント

		#region 画面ラベル等イベント

		/// <summary>
		/// UiButtonManual_Click簡易マニュアルボタン押下
		/// </summary>
		/// <remarks>
		/// 簡易マニュアルボタンを押下する
		/// </remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiButtonManual_Click(object sender, EventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiButtonManual_Click ");
			// Each click flips all guide labels together between shown and hidden.
			this.SwitchGuideLabel();
		}
		#endregion 画面ラベル等イベント

		#region 画面並べ替え・絞込イベント

		/// <summary>
		/// 会社情報一覧グリッドソートイベント
		/// </summary>
		/// <remarks>
		/// 会社情報一覧グリッドソート
		/// </remarks>
		/// <param name="sender">イベントの送信元を取得します。</param>
		/// <param name="e">EventArgsを取得します。</param>
		private void UiGridCompanyList_Sorted(object sender, EventArgs e)
		{
			CompanyListForm.NLogger.Info("-> CompanyListForm.UiGridCompanyList_Sorted ");
			// Row numbers follow display order, so they are rewritten after every sort.
			ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridCompanyList);
		}
		#endregion 画面並べ替え・絞込イベント

		#region 後続処理委譲用のデリゲート（デリゲート先で後続処理を実行させる事で、コントロール操作後もUIスレッドを空ける）

		/// <summary>後続処理を定義</summary>
		/// <remarks>会社情報一覧のインスタンス生成時に後続処理で使われるデリゲートを定義する</remarks>
		private void InitializeDelegatedAction()
		{
			// Wiring failures are logged and rethrown, so the constructor fails rather than
			// leaving a form that would never receive search results.
			try
			{
				// デリゲートの定義
				this._viewModel.DelegatedEvent += new BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
			}
			catch (Exception ex)
			{
				CompanyListForm.NLogger.Error(ex.Message);
				CompanyListForm.NLogger.Trace(ex.StackTrace);
				Console.WriteLine(ex);
				// A bare throw keeps the original stack trace.
				throw;
			}
		}

		/// <summary>デリゲートで実処理を呼出</summary>
		/// <remarks>デリゲート番号に応じて後続処理を実行する</remarks>
		/// <param name="e">デリゲートの呼出元のEventArgsを取得します。</param>
		private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
		{
			// Delegate numbers sent by the view model: 1 is a finished search, 23 is the W0023
			// warning case, 101 asks for the wait dialog, and anything else is treated as an
			// error.
			const int FilteringDataGridView = 1; // データグリッド再表示
			const int FilteringDataGridView23 = 23; // データグリッド再表示
			const int PickUpCommonMaster = 101; // 名称リストの準備

			// Every branch except 101 closes the wait dialog and clears _nowFiltering, so
			// FilterRecords works again after any outcome.
			switch (e.DelegateNumber)
			{
				// Invoke runs ShowDataGrid on the form's UI thread and waits for it, so the wait
				// dialog closes only after the grid is rebuilt.
				case FilteringDataGridView:
					// 明細一覧を更新
					this.Invoke(new MethodInvoker(this.ShowDataGrid));
					CommonTools.CloseWaitDialog();
					this._nowFiltering = false;
					break;

				case FilteringDataGridView23:
					// メッセージ「W0023」を表示
					CommonTools.CloseWaitDialog();
					// Here the dialog closes before the warning, so the message box is not hidden
					// behind it.
					this.Invoke(new MethodInvoker(this.ProcessingTimeOver));
					this._nowFiltering = false;
					break;

				case PickUpCommonMaster:
					// A background thread requests the dialog through Invoke, so this callback
					// returns without waiting on the UI thread; IsBackground keeps the thread from
					// holding the process open.
					Thread thread = new Thread(this.NoWaitDialogSub);
					thread.IsBackground = true;
					thread.Start();
					break;

				// Any unlisted delegate number ends the search with the E0001 message.
				default:
					// メッセージ「E0001」を表示
					CommonTools.CloseWaitDialog();
					this.Invoke(new MethodInvoker(this.ProcessingError));
					this._nowFiltering = false;
					break;
			}
		}

		/// <summary>待機ダイアログの表示をUIスレッドに依頼する</summary>
		private void NoWaitDialogSub()
		{
			// Called from the worker thread started for delegate 101; Invoke moves the dialog
			// creation onto the UI thread.
			this.Invoke(new MethodInvoker(this.ShowWaitDialog));
		}

		/// <summary>待機ダイアログを表示する</summary>
		private void ShowWaitDialog()
		{
			// The form is passed as the dialog's owner.
			CommonTools.OpenWaitDialog(this, "会社情報を検索しています...");
		}

		/// <summary>メッセージ「W0023」を表示する</summary>
		private void ProcessingTimeOver()
		{
			ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0023");
		}

		/// <summary>メッセージ「E0001」を表示する</summary>
		private void ProcessingError()
		{
			ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
		}

		/// <summary>一覧の再表示を実施</summary>
		/// <remarks>会社情報一覧と会社件数を再描画する</remarks>
		private void ShowDataGrid()
		{
			// データソース設定では自動リサイズを一旦停止する
			ApplicationCommon.StopAutoSize(this.uiGridCompanyList);

			// 列名・列設定を削除
			this.uiGridCompanyList.Columns.Clear();

			// 検索処理に合致したすべてのレコードをグリッドビューに展開
			this.uiGridCompanyList.DataSource = (DataTable)this._viewModel.Map.GetObject("DataTableObject1");
			// RowCount1 is shown as the view model supplies it, without reformatting, and
			// DataTableObject1 bound just above is the result of the last EventFilteringData.
			this.uiLabelRecordCount.Text = this._viewModel.Map.Get("RowCount1");

			// 各列のプロパティをセット
			this.SetGridDataFormat(this.uiGridCompanyList);

			// 行番号を付与
			ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridCompanyList);
		}
		#endregion 後続処理委譲用のデリゲート（デリゲート先で後続処理を実行させる事で、コントロール操作後もUIスレッドを空ける）

		#region プライベートメソッド

		/// <summary>簡易マニュアルラベルの表示状態を切り替える</summary>
		private void SwitchGuideLabel()
		{
			// The flag starts false, so the first click shows the guides and renames the button to
			// the hide label.
			this._guideFlag = !this._guideFlag;
			if (this._guideFlag)
			{
				this.uiButtonManual.Text = "マニュアル非表示";
			}
			else
			{
				this.uiButtonManual.Text = "簡易マニュアル";
			}

			this.uiLabelGuide01.Visible = this._guideFlag;
			this.uiLabelGuide02.Visible = this._guideFlag;
			this.uiLabelGuide03.Visible = this._guideFlag;
			this.uiLabelGuide05.Visible = this._guideFlag;
			this.uiLabelGuide06.Visible = this._guideFlag;
			this.uiLabelGuide07.Visible = this._guideFlag;
			this.uiLabelGuide08.Visible = this._guideFlag;
			this.uiLabelGuide09.Visible = this._guideFlag;
			this.uiLabelGuide10.Visible = this._guideFlag;
		}

		/// <summary>会社情報一覧グリッドのソート制御</summary>
		/// <remarks>列ヘッダーのクリックでソートを行う</remarks>
		/// <param name="e">DataGridViewCellMouseEventArgsを取得します。</param>
		private void ContorlSort(DataGridViewCellMouseEventArgs e)
		{
			// 列ヘッダー機能の共通処理にソートを任せる
			if (this._viewModel.ControlSortCompanyType(this.uiGridCompanyList, e.ColumnIndex))
			{
				// 行番号を付与
				ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridCompanyList);
			}
		}

		/// <summary>データグリッドのセルをダブルクリックイベント</summary>
		/// <remarks>データグリッドのセルをダブルクリックイベント</remarks>
		/// <param name="sender">コントロールを取得します。</param>
		/// <param name="e">DataGridViewCellEventArgsを取得します。</param>
		private void DoubleClickGridCell(object sender, DataGridViewCellEventArgs e)
		{
			// A header double-click has RowIndex -1 and is ignored.
			if(0 <= e.RowIndex)
			{
				// 何もしない
			}
			else
			{
				return;
			}

			// 選択中のセーブ
			int colP = -1;
			int rowP = -1;
			// MultiSelect is off, so at most one cell is selected; the position comes from that
			// selection rather than from e.
			foreach (DataGridViewCell c in this.uiGridCompanyList.SelectedCells)
			{
				colP = c.ColumnIndex;
				rowP = c.RowIndex;
			}

			// Stays empty on the worker-list path, so the refresh after the switch runs only when
			// the company editor reports a save.
			string updateFlg = string.Empty;

			// チェックボックス列の場合は何もしない
			if (colP == this._checkBoxColumnIndex)
			{
				// Double-clicking the checkbox column only toggles the check and opens nothing.
				return;
			}

			// Column 5 is the 被共済者 column; every other data column opens the company editor.
			switch (colP)
			{
				case 5:
					// An empty 被共済者 cell opens nothing.
					if ("".Equals(this.uiGridCompanyList.Rows[rowP].Cells[5].Value))
					{
						return;
					}
					// 会社情報一覧から被共済者情報ボタンをクリックしました。
					DataGridViewRow nr = this.uiGridCompanyList.Rows[rowP];
					// 法人番号が登録されている場合は、工事現場一覧から被共済者一覧に遷移できないようにする
					if (!string.IsNullOrEmpty(nr.Cells["corporate_number"].Value.ToString()))
					{
						// A row with a corporate number gets the W0162 warning instead of the
						// worker list.
						ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0162");
						return;
					}
					// The worker list receives the row's contract code, branch, branch business
					// code, name and alias through its Map, after that Map is cleared.
					WorkerListForm nextForm = new WorkerListForm();
					nextForm.Map.Clear();
					nextForm.Map.Put("kyosai_keiyaku_code", nr.Cells["kyosai_keiyaku_code"].Value.ToString());
					nextForm.Map.Put("branch_code", nr.Cells["branch_code"].Value.ToString());
					nextForm.Map.Put("branch_business_code", nr.Cells["branch_business_code"].Value.ToString());
					nextForm.Map.Put("kyosai_keiyaku_name", nr.Cells["kyosai_keiyaku_name"].Value.ToString());
					nextForm.Map.Put("company_name_alias", nr.Cells["company_name_alias"].Value.ToString());

					// 一次退避したら、必ず切替えるかどうかを返すようにする
					bool changeDb = this.SaveCurrentConditionAndAttachDb(
						nr.Cells["kyosai_keiyaku_code"].Value.ToString(),
						nr.Cells["branch_code"].Value.ToString(),
						nr.Cells["branch_business_code"].Value.ToString(),
						nr.Cells["kyosai_keiyaku_name"].Value.ToString(),
						nr.Cells["company_name_alias"].Value.ToString(),
						nr.Cells["corporate_number"].Value.ToString());

					// SaveCurrentConditionAndAttachDb compared only the contract code and branch
					// code with CurrentCondition. For example, current A/01 against row A/02
					// switches the database and returns true, while A/01 against A/01 keeps it.
					// The flag set below lets the VisibleChanged handler restore the database
					// later.
					FormHandling.GetInstance().ShowFormSwitch(this, nextForm, true);

					// 切替えた場合
					if (changeDb)
					{
						// フラグの管理
						this._changeCompanyConnection = true;
					}
					else
					{
						// 処理なし
					}
					break;

				default:
					// 会社ポップアップ編集画面を起動します（1）
					CompanyForm detail = new CompanyForm();

					// 現在の表示中の会社ステータス（現在の会社情報が表示される会社ステータス）
					HashMap currentStatusBreakUp = new HashMap();

					// rowP is the selected row index gathered above.
					DataGridViewRow r = this.uiGridCompanyList.Rows[rowP];
					detail.Map.Clear();
					detail.Map.Put("kyosai_keiyaku_code", r.Cells["kyosai_keiyaku_code"].Value.ToString());
					detail.Map.Put("branch_code", r.Cells["branch_code"].Value.ToString());
					detail.Map.Put("branch_business_code", r.Cells["branch_business_code"].Value.ToString());
					detail.Map.Put("kyosai_keiyaku_name", r.Cells["kyosai_keiyaku_name"].Value.ToString());
					detail.Map.Put("company_name_alias", r.Cells["company_name_alias"].Value.ToString());
					// The same HashMap instance is kept locally, so whatever the editor writes
					// into it can be read after the dialog closes.
					detail.Map.Put("HashMapForCondition", currentStatusBreakUp);
					detail.Location = this.Location;
					// Modal: the code below runs only after the editor closes.
					detail.ShowDialog();

					// 編集画面の処理結果を取得する
					updateFlg = currentStatusBreakUp.Get("IsUpdateRecord");
					// On a save the code below rewrites the XML from the database, updates the
					// title and searches again with the current filter.
					break;
			}

			// 更新ボタンでクリックが行われていない場合は何もしない
			if (string.IsNullOrEmpty(updateFlg))
			{
				// 処理なし
			}
			else
			{
				// 退避としてアクセスファイルが書き換わるので、再取得する
				this._viewModel.SaveToXmlFileResetCurrentSelectingFromDb();

				// 表示中の報告先会社の名称、及び会社一覧のタイトルバーを更新する
				this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("会社情報一覧", true);

				// 全件再表示
				this.FilterRecords();
			}
		}

		/// <summary>
		/// 現在の会社情報を一時退避する
		/// </summary>
		/// <param name="newKyosaiKeiyakuCode">新しい共済契約者番号</param>
		/// <param name="newBranchCode">新しい支店コード</param>
		/// <param name="newBranchBusinessCode">新しい支店業務者コード</param>
		/// <param name="newKyosaiKeiyakuName">新しい共済契約者名</param>
		/// <param name="newCompanyNameAlias">新しい会社略称</param>
		/// <param name="newCorporateNumber">新しい法人番号</param>
		/// <returns>切替えたからtrue</returns>
		private bool SaveCurrentConditionAndAttachDb(string newKyosaiKeiyakuCode, string newBranchCode, string newBranchBusinessCode, string newKyosaiKeiyakuName, string newCompanyNameAlias, string newCorporateNumber)
		{
			// 現在の会社情報を保持しかえる
			CurrentCondition currentCondition = CurrentCondition.GetInstance();

			// 共済契約者あるいは支店コードが違っていれば保存する
			if (newKyosaiKeiyakuCode == currentCondition.ReportingCompanyKyosaiKeiyakuCode
				&& newBranchCode == currentCondition.ReportingCompanyBranchCode)
			{
				// 違ってないので、切替えは行わない
				return false;
			}
			else
			{
				// 保存中はスレッド切替えされないので瞬間的な保存となる
				this._viewModel.ChangeCompanyDb(
					newKyosaiKeiyakuCode,
					newBranchCode,
					newBranchBusinessCode,
					newKyosaiKeiyakuName,
					newCompanyNameAlias,
					newCorporateNumber);

				// 切替えた
				return true;
			}
		}

		/// <summary>指定されたグリッドビューの各列のプロパティをセットする</summary>
		/// <remarks>指定されたグリッドビューの各列のプロパティをセットする</remarks>
		/// <param name="gridView">変更するグリッドビューを取得します。</param>
		private void SetGridDataFormat(DataGridView gridView)
		{
			try
			{
				// The grid itself is editable so the checkbox column can be ticked, while each
				// data column is set read-only one by one.
				gridView.ReadOnly = false;

				// 一旦、すべてのカラムを非表示にする
				int c1 = gridView.Columns.Count;
				// Starts from all-hidden, so only the columns listed below appear; column 4 is
				// never shown again but still gets a header and is frozen later.
				for (int i1 = 0; i1 < c1; ++i1)
				{
					gridView.Columns[i1].Visible = false;
				}

				// Applied before widths are set, so the explicit widths below are final.
				CommonViewHelper.FormatDataGridViewFont(gridView);


				// Fixed indexes assume the DataTable has at least 15 columns in this order; fewer
				// would throw here and be rethrown by the catch.
				gridView.Columns[0].MinimumWidth = 100;
				gridView.Columns[0].Width = 150;
				gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[0].ReadOnly = true;
				gridView.Columns[0].Visible = true;

				gridView.Columns[1].MinimumWidth = 100;
				gridView.Columns[1].Width = 100;
				gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[1].ReadOnly = true;
				gridView.Columns[1].Visible = true;

				gridView.Columns[2].MinimumWidth = 100;
				gridView.Columns[2].Width = 200;
				gridView.Columns[2].ReadOnly = true;
				gridView.Columns[2].Visible = true;

				gridView.Columns[3].MinimumWidth = 100;
				gridView.Columns[3].Width = 100;
				gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[3].ReadOnly = true;
				gridView.Columns[3].Visible = true;

				gridView.Columns[5].MinimumWidth = 120;
				gridView.Columns[5].Width = 120;
				gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[5].ReadOnly = true;
				gridView.Columns[5].Visible = true;

				gridView.Columns[6].MinimumWidth = 100;
				gridView.Columns[6].Width = 100;
				gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[6].ReadOnly = true;
				gridView.Columns[6].Visible = true;

				gridView.Columns[7].MinimumWidth = 50;
				gridView.Columns[7].Width = 100;
				gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				gridView.Columns[7].ReadOnly = true;
				gridView.Columns[7].Visible = true;

				gridView.Columns[8].MinimumWidth = 50;
				gridView.Columns[8].Width = 250;
				gridView.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				gridView.Columns[8].ReadOnly = true;
				gridView.Columns[8].Visible = true;

				gridView.Columns[9].MinimumWidth = 100;
				gridView.Columns[9].Width = 200;
				gridView.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[9].ReadOnly = true;
				gridView.Columns[9].Visible = true;

				gridView.Columns[10].MinimumWidth = 100;
				gridView.Columns[10].Width = 200;
				gridView.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[10].ReadOnly = true;
				gridView.Columns[10].Visible = true;

				gridView.Columns[11].MinimumWidth = 100;
				gridView.Columns[11].Width = 300;
				gridView.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				gridView.Columns[11].ReadOnly = true;
				gridView.Columns[11].Visible = true;

				gridView.Columns[12].MinimumWidth = 100;
				gridView.Columns[12].Width = 250;
				gridView.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
				gridView.Columns[12].ReadOnly = true;
				gridView.Columns[12].Visible = true;

				gridView.Columns[13].MinimumWidth = 220;
				gridView.Columns[13].Width = 220;
				gridView.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[13].ReadOnly = true;
				gridView.Columns[13].Visible = true;

				gridView.Columns[14].MinimumWidth = 220;
				gridView.Columns[14].Width = 220;
				gridView.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[14].ReadOnly = true;
				gridView.Columns[14].Visible = true;

				// 動作列
				DataGridViewCheckBoxColumn checkBoxCl = new DataGridViewCheckBoxColumn();
				// ShowDataGrid clears all columns before rebinding, so exactly one checkbox column
				// exists after each refresh.
				gridView.Columns.Add(checkBoxCl);
				// Appended after the bound columns, so its index is the bound column count; with
				// 15 data columns it is 15. Double-click and delete both read this value.
				this._checkBoxColumnIndex = gridView.Columns.Count - 1;
				gridView.Columns[this._checkBoxColumnIndex].HeaderText = "";
				gridView.Columns[this._checkBoxColumnIndex].MinimumWidth = 40;
				gridView.Columns[this._checkBoxColumnIndex].Width = 40;
				gridView.Columns[this._checkBoxColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				// Display order differs from index: the checkbox is shown first and the row number
				// second, though both sit at the end of the Columns collection.
				gridView.Columns[this._checkBoxColumnIndex].DisplayIndex = 0;
				gridView.Columns[this._checkBoxColumnIndex].ReadOnly = false;

				// 行番号列をチェックボックス列の次に表示する
				DataGridViewTextBoxColumn noCl = new DataGridViewTextBoxColumn();
				// Unbound text column, so it holds no data until SetGridViewLineNumberColumns
				// fills it.
				gridView.Columns.Add(noCl);
				int c = gridView.Columns.Count - 1;
				gridView.Columns[c].HeaderText = "行番号";
				gridView.Columns[c].MinimumWidth = 80;
				gridView.Columns[c].Width = 80;
				gridView.Columns[c].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[c].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				// With 15 data columns this column has index 16 but shows second.
				gridView.Columns[c].DisplayIndex = 1;
				gridView.Columns[c].ReadOnly = true;

				// Headers are set after the extra columns are added; the fixed indexes 0 to 14
				// still address the bound columns because the new ones were appended.
				gridView.Columns[0].HeaderText = "共済契約者番号";
				gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[1].HeaderText = "支店コード";
				gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[2].HeaderText = "共済契約者名";
				gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[3].HeaderText = "会社区分";
				gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[4].HeaderText = "表示区分";
				gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[5].HeaderText = "被共済者";
				gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[6].HeaderText = "データ区分";
				gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[7].HeaderText = "郵便番号";
				gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[8].HeaderText = "住所";
				gridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[9].HeaderText = "電話番号";
				gridView.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[10].HeaderText = "FAX番号";
				gridView.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[11].HeaderText = "担当者メールアドレス";
				gridView.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[12].HeaderText = "担当者名";
				gridView.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[13].HeaderText = "データ取込日時";
				gridView.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				gridView.Columns[14].HeaderText = "登録日時";
				gridView.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

				// The shared grid settings run last so ClearSelection removes the default
				// selection created by binding.
				CompanyGridViewSetting(gridView);
			}
			catch (Exception ex)
			{
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				// Logs and rethrows, so a column-layout failure surfaces to the caller instead of
				// leaving a half-formatted grid silently.
				throw;
			}
		}

		/// <summary>グリッド基本情報の設定</summary>
		/// <remarks>マルチセレクトの解除/行送り/ボーダー設定などの基本設定を行う</remarks>
		/// <param name="gridView">対象となるグリッドビューを取得します。</param>
		public static void CompanyGridViewSetting(DataGridView gridView)
		{
			try
			{
				// Single selection is what lets DoubleClickGridCell trust the selected cell's
				// position.
				gridView.MultiSelect = false; // 複数行選択を不可
				gridView.RowHeadersVisible = false; // 行ヘッダを不可視
				gridView.AllowUserToAddRows = false; // 行の追加を不可
				gridView.AllowUserToResizeRows = false; // 行のサイズ変更を不可
				gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure; // 行の背景色表示

				// Freezing a column also pins every column displayed to its left, so the checkbox,
				// row number and leading data columns stay put while scrolling horizontally.
				gridView.Columns[4].Frozen = true;

				// 選択状態を解除
				gridView.ClearSelection();
			}
			catch (Exception ex)
			{
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				throw;
			}
		}

		/// <summary>ウィンドウサイズ変更イベント</summary>
		/// <remarks>						   
		/// 対象となるコントロールのサイズを変更する
		/// </remarks>
		/// <param name="gridView">対象となるコントロールを取得します。</param>
		/// <param name="baseWidth">対象となるコントロールの横幅を取得します。</param>
		/// <param name="baseHeight">対象となるコントロールの高さを取得します。</param>
		private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
		{
			// 既定サイズをバインド
			int displayWidth = baseWidth;
			// The designed grid size 1200x490 acts as the minimum.
			int displayHeight = baseHeight;

			// 現在のサイズを保持
			Size size = this.Size;
			// Size is a struct, so nowSize is a copy; the grid changes only when it is assigned
			// back at the end.
			Size nowSize = gridView.Size;

			// 座標の再設定
			nowSize.Width = displayWidth + size.Width - 1280;
			// Each dimension grows by how far the form exceeds 1280x700; a 1400x800 form gives a
			// 1320x590 grid.
			nowSize.Height = displayHeight + size.Height - 700;

			// A form 1200 wide would give 1120, which is raised back to 1200.
			if (nowSize.Width <= displayWidth)
			{
				nowSize.Width = displayWidth;
			}

			// Same clamp for height: a 650-high form gives 440, raised to 490.
			if (nowSize.Height <= displayHeight)
			{
				nowSize.Height = displayHeight;
			}

			// サイズを設定
			gridView.Size = nowSize;
		}

		/// <summary>画面を閉じます</summary>
		private void CloseForm()
		{
			// Must be set before CloseStackedTopForm, because that close passes through
			// FormClosing again and would otherwise be cancelled in a loop.
			this._canCloseForm = true;
			// Closing goes through FormHandling's stack of forms rather than this form's own
			// Close.
			FormHandling.GetInstance().CloseStackedTopForm();
		}

		/// <summary>画面コントロール初期化</summary>
		private void InitializeFormControls()
		{
		}

		/// <summary>会社情報一覧を開く</summary>
		private void LoadForm()
		{
			// 表示中の報告先会社の名称、及び会社一覧のタイトルバーを更新する
			this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("会社情報一覧", true);

			// The designer text 999,999 is replaced at once, so no placeholder count shows while
			// the first search runs.
			this.uiLabelRecordCount.Text = "0";

			// 初期設定中は記録件数の絞込みが動かないように
			this._nowFiltering = true;
			// While _nowFiltering is true, any FilterRecords triggered during control setup
			// returns early.
			this.InitializeFormControls();
			this._nowFiltering = false;

			// 全件再表示
			this.FilterRecords();
		}

		/// <summary>会社情報の一覧を作る</summary>
		/// <remarks>絞込キーワードから入力された文字列（複数）の情報を元に会社情報の一覧を作る</remarks>
		private void FilterRecords()
		{
			// 表示件数を絞り込み中なら何もしない
			if (this._nowFiltering)
			{
				return;
			}

			// Surrounding spaces are trimmed, so a filter of only spaces is sent as an empty word.
			this._viewModel.Map.Put("FilterWord", this.uiTextWordFilter.Text.Trim());
			// HiddenMode is always sent as "1" from this form.
			this._viewModel.Map.Put("HiddenMode", "1");
			// Returns before the grid changes; the result arrives through DelegatedEvent.
			this._viewModel.EventFilteringData();
		}

		/// <summary>会社情報の削除を実行する</summary>
		/// <remarks>削除確認を行い、「はい」ならば削除を行う</remarks>
		private void HideRecords()
		{
			// チェックボックスが選択されていなかった場合の処理
			if (!this._viewModel.IsExistCheckBoxTrue(this.uiGridCompanyList, this._checkBoxColumnIndex))
			{
				// メッセージ「W0024」を表示
				ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0024");
				// Without any checked row nothing is deleted and no confirmation is asked.
				return;
			}


			// 現在の会社ステータス一覧に対象の会社が登録されているかどうか
			if (this._viewModel.IsExistRegisteredCompany(this.uiGridCompanyList, 15, 1, this._checkBoxColumnIndex))
			{
				// メッセージ「W0238」を表示
				ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0238");
				// Passes the fixed column indexes 15 and 1 plus the checkbox index; when the view
				// model reports a match, W0238 is shown and nothing is deleted.
				return;
			}

			// 確認メッセ―ジ「C0004」
			if (DialogResult.No == ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0004"))
			{
				// Only an explicit Yes continues to the delete.
				return;
			}

			// 削除実施
			int result = this._viewModel.DeleteRecords(this.uiGridCompanyList, this._checkBoxColumnIndex);

			// Negative means a table error with no message and no refresh here; zero means all
			// were deleted; a positive value means some rows could not be deleted.
			if (result < 0)
			{
				// テーブルエラー時は何もしない
				return;
			}
			else if (result == 0)
			{
				// 正常終了時、全件再表示
				ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0006");
				// After a successful delete the list is searched again with the current filter
				// text.
				this.FilterRecords();
			}
			else
			{
				// 削除できないレコードがあった場合、メッセージ「E0011」を表示
				ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0011");

				// 全件再表示
				this.FilterRecords();
			}
		}
		#endregion プライベートメソッド

		#region コード自動生成(VisualStudio保守用)

		// フォームがオーバーライドしてコンポーネント一覧を消去します。
		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on explicit disposal, before the base form
			// disposes itself.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// デザイナーのサポートに必要なメソッドです。
		// このメソッドの内容をコード エディターで変更しないでください。
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CompanyListForm));
			this.uiButtonDelete = new System.Windows.Forms.Button();
			this.uiGridCompanyList = new System.Windows.Forms.DataGridView();
			this.uiButtonFilter = new System.Windows.Forms.Button();
			this.uiTextWordFilter = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.uiLabelTitle = new System.Windows.Forms.Label();
			this.uiButtonClose = new System.Windows.Forms.Button();
			this.uiLabelTitleCommentary = new System.Windows.Forms.Label();
			this.uiLabelGuide03 = new System.Windows.Forms.Label();
			this.uiLabelGuide02 = new System.Windows.Forms.Label();
			this.uiLabelGuide01 = new System.Windows.Forms.Label();
			this.uiLabelGuide05 = new System.Windows.Forms.Label();
			this.uiLabelRecordCount = new System.Windows.Forms.Label();
			this.uiLabelGuide06 = new System.Windows.Forms.Label();
			this.uiLabelGuide07 = new System.Windows.Forms.Label();
			this.uiButtonAdd = new System.Windows.Forms.Button();
			this.uiLabelGuide08 = new System.Windows.Forms.Label();
			this.uiLabelGuide09 = new System.Windows.Forms.Label();
			this.uiLabelGuide10 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.uiButtonManual = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.uiGridCompanyList)).BeginInit();
			this.SuspendLayout();
			//
			// uiButtonDelete
			//
			this.uiButtonDelete.BackColor = System.Drawing.Color.Crimson;
			this.uiButtonDelete.Cursor = System.Windows.Forms.Cursors.Default;
			this.uiButtonDelete.FlatAppearance.BorderSize = 0;
			this.uiButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uiButtonDelete.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
			this.uiButtonDelete.ForeColor = System.Drawing.Color.White;
			this.uiButtonDelete.Location = new System.Drawing.Point(1132, 118);
			this.uiButtonDelete.Name = "uiButtonDelete";
			this.uiButtonDelete.Size = new System.Drawing.Size(100, 30);
			this.uiButtonDelete.TabIndex = 6;
			this.uiButtonDelete.Text = "削除";
			this.uiButtonDelete.UseVisualStyleBackColor = false;
			this.uiButtonDelete.Click += new System.EventHandler(this.UiButtonDelete_Click);
			//
			// uiGridCompanyList
			//
			this.uiGridCompanyList.AllowUserToAddRows = false;
			this.uiGridCompanyList.AllowUserToDeleteRows = false;
			this.uiGridCompanyList.ColumnHeadersHeight = 28;
			this.uiGridCompanyList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.uiGridCompanyList.Location = new System.Drawing.Point(32, 158);
			this.uiGridCompanyList.MultiSelect = false;
			this.uiGridCompanyList.Name = "uiGridCompanyList";
			this.uiGridCompanyList.RowHeadersWidth = 28;
			this.uiGridCompanyList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.uiGridCompanyList.RowTemplate.Height = 30;
			this.uiGridCompanyList.Size = new System.Drawing.Size(1200, 490);
			this.uiGridCompanyList.TabIndex = 7;
			this.uiGridCompanyList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridCompanyList_CellDoubleClick);
			this.uiGridCompanyList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.UiGridCompanyList_ColumnHeaderMouseClick);
			this.uiGridCompanyList.Sorted += new System.EventHandler(this.UiGridCompanyList_Sorted);
			//
			// uiButtonFilter
			//
			this.uiButtonFilter.BackColor = System.Drawing.Color.Gainsboro;
			this.uiButtonFilter.Cursor = System.Windows.Forms.Cursors.Default;
			this.uiButtonFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uiButtonFilter.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiButtonFilter.Location = new System.Drawing.Point(307, 118);
			this.uiButtonFilter.Name = "uiButtonFilter";
			this.uiButtonFilter.Size = new System.Drawing.Size(80, 30);
			this.uiButtonFilter.TabIndex = 3;
			this.uiButtonFilter.Text = "検索";
			this.uiButtonFilter.UseVisualStyleBackColor = false;
			this.uiButtonFilter.Click += new System.EventHandler(this.UiButtonFilter_Click);
			//
			// uiTextWordFilter
			//
			this.uiTextWordFilter.BackColor = System.Drawing.Color.White;
			this.uiTextWordFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiTextWordFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiTextWordFilter.ForeColor = System.Drawing.Color.Black;
			this.uiTextWordFilter.Location = new System.Drawing.Point(32, 120);
			this.uiTextWordFilter.Name = "uiTextWordFilter";
			this.uiTextWordFilter.Size = new System.Drawing.Size(269, 28);
			this.uiTextWordFilter.TabIndex = 2;
			//
			// label25
			//
			this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
			this.label25.Enabled = false;
			this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label25.Location = new System.Drawing.Point(15, 55);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(1235, 1);
			this.label25.TabIndex = 212;
			this.label25.UseMnemonic = false;
			//
			// uiLabelTitle
			//
			this.uiLabelTitle.AutoSize = true;
			this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
			this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
			this.uiLabelTitle.Name = "uiLabelTitle";
			this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
			this.uiLabelTitle.TabIndex = 211;
			this.uiLabelTitle.Text = "会社情報一覧";
			//
			// uiButtonClose
			//
			this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
			this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
			this.uiButtonClose.Name = "uiButtonClose";
			this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
			this.uiButtonClose.TabIndex = 1;
			this.uiButtonClose.Text = "戻る";
			this.uiButtonClose.UseVisualStyleBackColor = false;
			this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
			//
			// uiLabelTitleCommentary
			//
			this.uiLabelTitleCommentary.AutoSize = true;
			this.uiLabelTitleCommentary.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiLabelTitleCommentary.Location = new System.Drawing.Point(28, 70);
			this.uiLabelTitleCommentary.Name = "uiLabelTitleCommentary";
			this.uiLabelTitleCommentary.Size = new System.Drawing.Size(736, 21);
			this.uiLabelTitleCommentary.TabIndex = 213;
			this.uiLabelTitleCommentary.Text = "会社情報の追加・編集をします。所属する被共済者の登録・編集もこちらから行えます。";
			//
			// uiLabelGuide03
			//
			this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide03.Location = new System.Drawing.Point(956, 76);
			this.uiLabelGuide03.Name = "uiLabelGuide03";
			this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide03.Size = new System.Drawing.Size(144, 40);
			this.uiLabelGuide03.TabIndex = 335;
			this.uiLabelGuide03.Text = "会社情報を手動で\r\n追加します。";
			this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide03.Visible = false;
			//
			// uiLabelGuide02
			//
			this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide02.Location = new System.Drawing.Point(393, 182);
			this.uiLabelGuide02.Name = "uiLabelGuide02";
			this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide02.Size = new System.Drawing.Size(240, 40);
			this.uiLabelGuide02.TabIndex = 334;
			this.uiLabelGuide02.Text = "列名をクリックすると昇順・降順で並べ替えます。";
			this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide02.Visible = false;
			//
			// uiLabelGuide01
			//
			this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide01.Location = new System.Drawing.Point(83, 92);
			this.uiLabelGuide01.Name = "uiLabelGuide01";
			this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide01.Size = new System.Drawing.Size(304, 24);
			this.uiLabelGuide01.TabIndex = 333;
			this.uiLabelGuide01.Text = "入力した文字列で会社情報を検索します。";
			this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide01.Visible = false;
			//
			// uiLabelGuide05
			//
			this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide05.Location = new System.Drawing.Point(143, 613);
			this.uiLabelGuide05.Name = "uiLabelGuide05";
			this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide05.Size = new System.Drawing.Size(208, 24);
			this.uiLabelGuide05.TabIndex = 339;
			this.uiLabelGuide05.Text = "左右にスクロールできます。";
			this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide05.Visible = false;
			//
			// uiLabelRecordCount
			//
			this.uiLabelRecordCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiLabelRecordCount.Location = new System.Drawing.Point(393, 123);
			this.uiLabelRecordCount.Name = "uiLabelRecordCount";
			this.uiLabelRecordCount.Size = new System.Drawing.Size(84, 21);
			this.uiLabelRecordCount.TabIndex = 340;
			this.uiLabelRecordCount.Text = "999,999";
			this.uiLabelRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// uiLabelGuide06
			//
			this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide06.Location = new System.Drawing.Point(620, 325);
			this.uiLabelGuide06.Name = "uiLabelGuide06";
			this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide06.Size = new System.Drawing.Size(368, 40);
			this.uiLabelGuide06.TabIndex = 342;
			this.uiLabelGuide06.Text = "被共済者列の「登録・編集」をダブルクリックすると、\r\n「被共済者一覧」画面を表示します。";
			this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide06.Visible = false;
			//
			// uiLabelGuide07
			//
			this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide07.Location = new System.Drawing.Point(393, 76);
			this.uiLabelGuide07.Name = "uiLabelGuide07";
			this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide07.Size = new System.Drawing.Size(128, 40);
			this.uiLabelGuide07.TabIndex = 343;
			this.uiLabelGuide07.Text = "検索した件数を表示します。";
			this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide07.Visible = false;
			//
			// uiButtonAdd
			//
			this.uiButtonAdd.BackColor = System.Drawing.Color.Gainsboro;
			this.uiButtonAdd.Cursor = System.Windows.Forms.Cursors.Default;
			this.uiButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uiButtonAdd.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiButtonAdd.Location = new System.Drawing.Point(990, 118);
			this.uiButtonAdd.Name = "uiButtonAdd";
			this.uiButtonAdd.Size = new System.Drawing.Size(120, 30);
			this.uiButtonAdd.TabIndex = 5;
			this.uiButtonAdd.Text = "新規作成";
			this.uiButtonAdd.UseVisualStyleBackColor = false;
			this.uiButtonAdd.Click += new System.EventHandler(this.UiButtonAdd_Click);
			//
			// uiLabelGuide08
			//
			this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide08.Location = new System.Drawing.Point(1107, 76);
			this.uiLabelGuide08.Name = "uiLabelGuide08";
			this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide08.Size = new System.Drawing.Size(144, 40);
			this.uiLabelGuide08.TabIndex = 345;
			this.uiLabelGuide08.Text = "チェックした会社を\r\n削除します。";
			this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide08.Visible = false;
			//
			// uiLabelGuide09
			//
			this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide09.Location = new System.Drawing.Point(143, 325);
			this.uiLabelGuide09.Name = "uiLabelGuide09";
			this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide09.Size = new System.Drawing.Size(296, 40);
			this.uiLabelGuide09.TabIndex = 346;
			this.uiLabelGuide09.Text = "各セルをダブルクリックすると、\r\n「会社情報登録・編集」画面を表示します。";
			this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide09.Visible = false;
			//
			// uiLabelGuide10
			//
			this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F);
			this.uiLabelGuide10.Location = new System.Drawing.Point(620, 420);
			this.uiLabelGuide10.Name = "uiLabelGuide10";
			this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.uiLabelGuide10.Size = new System.Drawing.Size(432, 100);
			this.uiLabelGuide10.TabIndex = 349;
			this.uiLabelGuide10.Text = "データ区分について\r\n【空欄】\r\n　　工事情報データ取込時に登録された会社情報を表します。\r\n【手動】\r\n　　略称以外の" +
    "情報を手動で追加・変更したことを表します。";
			this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.uiLabelGuide10.Visible = false;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(470, 123);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 21);
			this.label1.TabIndex = 350;
			this.label1.Text = "社";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// uiButtonManual
			//
			this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
			this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
			this.uiButtonManual.Name = "uiButtonManual";
			this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
			this.uiButtonManual.TabIndex = 0;
			this.uiButtonManual.Text = "簡易マニュアル";
			this.uiButtonManual.UseVisualStyleBackColor = false;
			this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
			//
			// CompanyListForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1264, 662);
			this.Controls.Add(this.uiButtonManual);
			this.Controls.Add(this.uiLabelGuide10);
			this.Controls.Add(this.uiLabelGuide09);
			this.Controls.Add(this.uiLabelGuide08);
			this.Controls.Add(this.uiButtonAdd);
			this.Controls.Add(this.uiLabelGuide07);
			this.Controls.Add(this.uiLabelGuide06);
			this.Controls.Add(this.uiLabelRecordCount);
			this.Controls.Add(this.uiLabelGuide05);
			this.Controls.Add(this.uiLabelGuide03);
			this.Controls.Add(this.uiLabelGuide02);
			this.Controls.Add(this.uiLabelGuide01);
			this.Controls.Add(this.uiLabelTitleCommentary);
			this.Controls.Add(this.label25);
			this.Controls.Add(this.uiLabelTitle);
			this.Controls.Add(this.uiButtonClose);
			this.Controls.Add(this.uiButtonDelete);
			this.Controls.Add(this.uiButtonFilter);
			this.Controls.Add(this.uiTextWordFilter);
			this.Controls.Add(this.uiGridCompanyList);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CompanyListForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "就労報告書作成ツール - 会社一覧";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompanyListForm_FormClosing);
			this.Load += new System.EventHandler(this.UiFormCompanyList_Load);
			this.VisibleChanged += new System.EventHandler(this.CompanyListForm_VisibleChanged);
			this.Resize += new System.EventHandler(this.CompanyListForm_Resize);
			((System.ComponentModel.ISupportInitialize)(this.uiGridCompanyList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button uiButtonDelete;
		/// <summary>
		/// Its columns are rebuilt on every refresh by ShowDataGrid and SetGridDataFormat.
		/// </summary>
		private System.Windows.Forms.DataGridView uiGridCompanyList;
		private System.Windows.Forms.Button uiButtonFilter;
		private System.Windows.Forms.TextBox uiTextWordFilter;
		private IContainer components;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label uiLabelTitle;
		private System.Windows.Forms.Button uiButtonClose;
		private System.Windows.Forms.Label uiLabelTitleCommentary;
		private System.Windows.Forms.Label uiLabelGuide03;
		private System.Windows.Forms.Label uiLabelGuide02;
		private System.Windows.Forms.Label uiLabelGuide01;
		private System.Windows.Forms.Label uiLabelGuide05;
		/// <summary>
		/// Its text comes from LoadForm first and then from RowCount1 after each search.
		/// </summary>
		private System.Windows.Forms.Label uiLabelRecordCount;
		private System.Windows.Forms.Label uiLabelGuide06;
		private System.Windows.Forms.Label uiLabelGuide07;
		private System.Windows.Forms.Button uiButtonAdd;
		private System.Windows.Forms.Label uiLabelGuide08;
		private System.Windows.Forms.Label uiLabelGuide09;
		private System.Windows.Forms.Label uiLabelGuide10;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button uiButtonManual;

		#endregion コード自動生成(VisualStudio保守用)
	}
}
