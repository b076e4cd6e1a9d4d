/*
 * Backs the screen that registers the first-tier companies and prime contractors of one
 * construction site. It searches candidate companies, the site's saved first-tier and prime lists,
 * working history and corporate numbers, and it saves both lists. Inputs arrive through the shared
 * Map: site and applicant codes and the search word. Search results go back into Map under
 * DataTableObject1 to 3, and the view is told to refresh through EventDelegation with the dispatch
 * IDs declared below. Each database step opens the connection held by CurrentCondition and closes
 * it in a finally block. Saving runs on a background thread that wraps the deletes and inserts in
 * one transaction and reports the outcome through events 101 to 103.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using RensaRix.Define;
using RensaRix.Model;
using NLog;
using BrisaTra;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 建退共データ・企業一括登録画面の画面操作に対応するビューモデルです。
    /// </summary>
    public class ConstructionAndCompanyFormViewModel : BaseViewModel
    {
        /// <summary>検索した企業を更新することを表すイベントディスパッチID</summary>
        public const int IdUpdateCompanySelectGrid = 1;
        /// <summary>一次店を更新することを表すイベントディスパッチID</summary>
        public const int IdUpdateFirstCompanyGrid = 2;
        /// <summary>元請を更新することを表すイベントディスパッチID</summary>
        public const int IdUpdateUpperCompanyGrid = 3;

        /// <summary>該当する企業のデータがないことを表すイベントディスパッチID</summary>
        public const int WarnNoCompanyFound = 95;

        /// <summary>処理中ダイアログの表示/を表すイベントディスパッチID</summary>
        public const int EventShowProgressBarOnLoading = 101;
        /// <summary>保存完了を表すイベントディスパッチID</summary>
        public const int EventUpdateSuccess = 102;
        /// <summary>処理中エラーを表すイベントディスパッチID</summary>
        public const int EventUpdateFailure = 103;
        /// <summary>保存成功後に画面を閉じることを表すイベントディスパッチID</summary>
        public const int EventUpdateSuccessByClose = 104;

        /// <summary>入力のチェックにエラーがないことを表すチェック結果</summary>
        public const int NoProblem = 0,
            /// <summary>一次請の情報がない場合を表すチェック結果</summary>
            NoFirstCompanyExists = 901,
            /// <summary>元請の情報がない場合を表すチェック結果</summary>
            NoUpperCompanyExists = 902,
            /// <summary>申請者と一次請又は元請の情報が異なる場合を表すチェック結果</summary>
            ReportingCompanyIsPrimaryButOtherCompanySelected = 911,
            /// <summary>申請者が一次請に存在する場合を表すチェック結果</summary>
            PrimaryIsInFirst = 921,
            /// <summary>申請者が就労した現場の受注者なのに元請の一覧にいない場合を表すチェック結果</summary>
            NoPrimaryInUpper = 931,
            /// <summary>申請者が一次請と元請の一覧にすでに存在する場合を表すチェック結果</summary>
            ReporingInUpper = 932,
            /// <summary>一次請と元請の１つしかなかったが異なる場合を表すチェック結果</summary>
            BothCountIsNotOne = 933,
            /// <summary>一次請が複数でかつ、元請が１つの場合を表すチェック結果</summary>
            MoreThanOneInFirstButOneInUpper = 934,

            /// <summary>元請が複数ある場合を表すチェック結果</summary>
            MoreThanOneInUpper = 941,
            /// <summary>一次請が複数ある場合を表すチェック結果</summary>
            MoreThanOneInFirst = 942,
            /// <summary>元請が一次請にいない場合を表すチェック結果</summary>
            FirstIsNotReporting = 943,

            /// <summary>申請者が元請になっている場合を表すチェック結果</summary>
            ReportingInUpper = 951;

        /// <summary>ロガー</summary>
        private static Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>モデルクラス</summary>
        private readonly ConstructionAndCompanyFormModel _model;
        /// <summary>検索処理用のスレッド</summary>
        private Thread _updateThread;

        /// <summary>
        /// 建設現場マスター情報を格納したプロパティです。
        /// </summary>
        public HashMap Map { get; set; }
        /// <summary>
        /// 最後に保存した一次店の共済契約者コード、支部枝番、契約書記名の一覧を格納したプロパティです。
        /// </summary>
        public List<string> CurrentFirstCompanyList { get; private set; }
        /// <summary>
        /// 最後に保存した元請の共済契約者コード、支部枝番、契約書記名の一覧を格納したプロパティです。
        /// </summary>
        public List<string> CurrentUpperCompanyList { get; private set; }

        /// <summary>
        /// デフォルトのコンストラクタです。
        /// モデルを初期化し、建設現場マスターを格納するプロパティを初期化、空の情報を格納しておきます。
        /// </summary>
        public ConstructionAndCompanyFormViewModel()
            : base()
        {
            // Map starts empty; every search below reads its keys from it, so the keys must be put
            // before a search is called.
            Map = new HashMap();
            // The model has its own Map, separate from this one; SearchConstructionAndCompany
            // passes its search condition through it.
            _model = new ConstructionAndCompanyFormModel();
        }

        /// <summary>
        /// 建築現場検索画面に検索キーとして渡された情報をもとに建設現場情報を表示します。
        /// </summary>
        public void SearchConstructionAndCompany()
        {
            // The applicant's contract code and branch, the free search word and the site code are
            // copied into a fresh condition map below, rather than Map itself being handed to the
            // model.
            string key = Map.Get("own_kyosai_keiyaku_code");
            string key2 = Map.Get("own_branch_code");
            string key3 = Map.Get("SEARCH_WORD");
            string construction_code = Map.Get("construction_code");


            HashMap hm = new HashMap();
            hm.Put("own_kyosai_keiyaku_code", key);
            hm.Put("own_branch_code", key2);
            hm.Put("construction_code", construction_code);
            hm.Put("SEARCH_WORD", key3);

            // The model reads the condition from its own Map under this key, so it must be stored
            // before the search call, and each new search replaces it.
            _model.Map.Put("HashMapForCondition", hm);

            DataTable DataObject1 = null;

            try
            {
                // The connection is closed in the finally block, so it is released even when the
                // search throws.
                CurrentCondition.CurrentDbControl.OpenDb();
                DataObject1 = _model.SearchConstructionAndCompany(CurrentCondition.CurrentDbControl);
               
            }
            catch (Exception ex) 
            {
                // The message and stack trace are logged and the exception is rethrown unchanged;
                // in that case no formatting, no Map update and no grid event happens.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            //SelectGridの条件登録日をフォーマット
            foreach (DataRow dr in DataObject1.Rows)
            {
                // Formatting runs after the connection is closed and edits the rows in place, so
                // the table stored in Map already holds display strings.
                dr["registered_at"] = Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true);
            }
            // Stored before the event is raised, so DataTableObject1 is already in place when the
            // grid update is dispatched.
            Map.Put("DataTableObject1", DataObject1);

            //UIスレッドで走らせる
            EventDelegation(IdUpdateCompanySelectGrid);

            //該当する企業が見つかりませんでしたの警告を表示
            if (DataObject1.Rows.Count == 0)
            {
                // The grid event is raised first even when no row was found, and this warning
                // follows it.
                EventDelegation(WarnNoCompanyFound);
            }
        }

        /// <summary>
        /// 建築現場画面で編集する一次店の一覧を表示します。
        /// </summary>
        public void SearchFirstCompany()
        {
            // The site keys (contract code, branch, site code) and the applicant's own keys are
            // all passed to the model for the saved first-tier list.
            string kyosai_keiyaku_code = Map.Get("kyosai_keiyaku_code");
            string branch_code = Map.Get("branch_code");
            string construction_code = Map.Get("construction_code");

            string own_kyosai_keiyaku_code = Map.Get("own_kyosai_keiyaku_code");
            string own_branch_code = Map.Get("own_branch_code");

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                var DataObject2 = _model.SearchFirstCompanyList(CurrentCondition.CurrentDbControl, kyosai_keiyaku_code, branch_code, construction_code, own_kyosai_keiyaku_code, own_branch_code);
                // A row with an empty contract code is marked deleted and skipped, so its date is
                // not formatted; a deleted row stays in the table with state Deleted, which
                // SaveAndDelete checks before reading fields.
                for (int i = 0; i < DataObject2.Rows.Count; i++)
                {
                    if (DataObject2.Rows[i]["kyosai_keiyaku_code"].ToString() == "")
                    {
                        DataObject2.Rows[i].Delete();
                        continue;
                    }
                    //登録日
                    DataObject2.Rows[i]["registered_at"] = Util.FormatDateTimeStringChangerLong(DataObject2.Rows[i]["registered_at"].ToString(), true);
                }
                // Stored only when the search succeeded; on an exception the previous
                // DataTableObject2 stays and, because the exception is rethrown, no grid event is
                // raised.
                Map.Put("DataTableObject2", DataObject2);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            // Raised only after the connection has been closed.
            EventDelegation(IdUpdateFirstCompanyGrid);
        }

        /// <summary>
        /// 建築現場画面で編集する元請の一覧を表示します。
        /// </summary>
        public void SearchUpperCompany()
        {
            // Same flow as SearchFirstCompany, except the model's prime-contractor list goes to
            // DataTableObject3 and IdUpdateUpperCompanyGrid is raised.
            string kyosai_keiyaku_code = Map.Get("kyosai_keiyaku_code");
            string branch_code = Map.Get("branch_code");
            string construction_code = Map.Get("construction_code");

            string own_kyosai_keiyaku_code = Map.Get("own_kyosai_keiyaku_code");
            string own_branch_code = Map.Get("own_branch_code");

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                var DataObject3 = _model.SearchUpperCompanyList(CurrentCondition.CurrentDbControl, kyosai_keiyaku_code, branch_code, construction_code, own_kyosai_keiyaku_code, own_branch_code);
                for (int i = 0; i < DataObject3.Rows.Count; i++)
                {
                    // Same empty-code filter as for the first-tier list.
                    if (DataObject3.Rows[i]["kyosai_keiyaku_code"].ToString() == "")
                    {
                        DataObject3.Rows[i].Delete();
                        continue;
                    }
                    //登録日
                    DataObject3.Rows[i]["registered_at"] = Util.FormatDateTimeStringChangerLong(DataObject3.Rows[i]["registered_at"].ToString(), true);
                }
                Map.Put("DataTableObject3", DataObject3);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            EventDelegation(IdUpdateUpperCompanyGrid);
        }

        /// <summary>
        /// 更新処理スレッドを起動し、建築現場画面の情報を保存します。
        /// </summary>
        /// <param name="firstCompanyList">保存する情報の一次店のリスト</param>
        /// <param name="currentFirstCompanyList">現在保存している一時店の共済契約者コード、支部枝番、契約書記名のリスト。再度保存する際の参照元となります。</param>
        /// <param name="firstCompanies">保存する情報の一次店の情報を格納したデータテーブル</param>
        /// <param name="isUseIndependentList">元請のリストが企業選択タブのリストと同じであるかのフラグ。trueで元請と企業選択タブのリストが同じ、falseで一緒です。</param>
        /// <param name="currentUpperCompanyList">現在保存している元請の共済契約者コード、支部枝番、契約書記名のリスト。再度保存する際の参照元となります。</param>
        /// <param name="upperCompanies">保存する情報の元請の情報を格納したデータテーブル</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支部枝番</param>
        /// <param name="constructionCode">工事名称コード</param>
        /// <param name="ownKyosaiKeiyakuCode">申請者共済契約者コード</param>
        /// <param name="ownBranchCode">申請者支部枝番</param>
        /// <param name="bFromCloseButton">画面の×キーで保存する場合はtrue</param>
        public void EventSaveAndDelete(List<string> firstCompanyList, List<string> currentFirstCompanyList, DataTable firstCompanies, bool isUseIndependentList, List<string> currentUpperCompanyList, DataTable upperCompanies, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode, bool bFromCloseButton)
        {
            // Returns at once; the save runs on a new thread and its result reaches the view only
            // through the events raised in SaveAndDelete. Each call replaces _updateThread without
            // waiting for an earlier one. The DataTables and lists are captured by reference, so
            // changing them before the outcome event changes what is saved.
            _updateThread = new Thread(delegate()
                {
                    this.SaveAndDelete(firstCompanyList, currentFirstCompanyList, firstCompanies, isUseIndependentList, currentUpperCompanyList, upperCompanies, kyosaiKeiyakuCode, branchCode, constructionCode, ownKyosaiKeiyakuCode, ownBranchCode, bFromCloseButton);
                })
            {
                // As a background thread it does not keep the process alive on exit; lowest
                // priority places it behind the UI thread.
                IsBackground = true,
                Priority = ThreadPriority.Lowest
            };
            //スレッド開始
            _updateThread.Start();
        }

        /// <summary>一次店と元請として入力している企業がどの状態になっているかを、該当する定数の値として返します。</summary>
        /// <param name="pattern">入力のチェックにエラーがないことを表すチェック結果</param>
        /// <param name="firstGridView">入力された一次店の一覧のグリッドビュー</param>
        /// <param name="upperGridView">入力された元請の一覧のグリッドビュー</param>
        /// <param name="sameAsUpper">元請側が同じ一覧をコピーしている場合に使用するフラグ</param>
        /// <param name="countOfCompanies">out 入力された企業の総数</param>
        /// <returns>入力された企業の状態の定数のいずれか</returns>
        public int CompaniesCombinationCheck(int pattern, DataGridView firstGridView, DataGridView upperGridView, bool sameAsUpper, out int countOfCompanies)
        {
            // Any nonzero pattern skips every check and reports NoProblem with a company count of
            // 1.
            if (pattern != 0)
            {
                countOfCompanies = 1;
                return NoProblem;
            }


            // Companies are compared as "contractCode,branchCode" strings; the reporting company
            // comes from CurrentCondition's reporting codes and the target from the selected
            // contractor codes.
            string reportingComapny = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + "," + CurrentCondition.ReportingCompanyBranchCode;
            string targetCompany = CurrentCondition.SelectedContractorKyosaiKeiyakuCode + "," + CurrentCondition.SelectedContractorBranchCode;
            bool firstTarget = false;
            bool firstReporting = false;
            bool upperTarget = false;
            bool upperReporting = false;
            int upperCount = upperGridView.Rows.Count;
            int firstCount = firstGridView.Rows.Count;
            // Collects the distinct keys across both grids for countOfCompanies: prime rows are
            // added as they are, first-tier rows only when absent. Example: prime {A} and
            // first-tier {A, B} give 2.
            List<string> companies = new List<string>();
            for (int i = 0; i < upperCount; i++)
            {
                // Cells 0 and 1 are read as contract code and branch; a null cell value joins as
                // an empty string.
                string currentCompany = upperGridView.Rows[i].Cells[0].Value + "," + upperGridView.Rows[i].Cells[1].Value;
                if (targetCompany == currentCompany)
                {
                    upperTarget = true;
                }
                if (reportingComapny == currentCompany)
                {
                    upperReporting = true;
                }
                companies.Add(currentCompany);
            }
            for (int i = 0; i < firstCount; i++)
            {
                string currentCompany = firstGridView.Rows[i].Cells[0].Value + "," + firstGridView.Rows[i].Cells[1].Value;
                if (targetCompany == currentCompany)
                {
                    firstTarget = true;
                }
                if (reportingComapny == currentCompany)
                {
                    firstReporting = true;
                }
                if (!companies.Contains(currentCompany))
                {
                    companies.Add(currentCompany);
                }
            }
            countOfCompanies = companies.Count;
            // Order matters: an empty prime list is reported before an empty first-tier list, so
            // two empty grids give NoUpperCompanyExists.
            if (upperCount <= 0)
            {
                return NoUpperCompanyExists;
            }
            if (firstCount <= 0)
            {
                return NoFirstCompanyExists;
            }
            else if (reportingComapny == targetCompany)
            {
                // When the applicant is itself the selected contractor, it must be the only row in
                // both grids; for example, prime {R} with first-tier {R, X} returns 911.
                if (!upperReporting || !firstReporting || upperCount != 1 || firstCount != 1)
                {
                    return ReportingCompanyIsPrimaryButOtherCompanySelected;
                }
            }
            else if (firstTarget)
            {
                // Reached only when applicant and target differ: the selected contractor may not
                // appear in the first-tier list.
                return PrimaryIsInFirst;
            }
            else if (firstReporting)
            {
                // Applicant in the first-tier list: the target must be in the prime list and the
                // applicant must not be. Then one first-tier row with several prime rows gives
                // 933, several first-tier rows with one prime row gives 934, and other counts fall
                // through to NoProblem.
                if (!upperTarget)
                {
                    return NoPrimaryInUpper;
                }
                else if (upperReporting)
                {
                    return ReporingInUpper;
                }
                else if (firstCount == 1 && upperCount != 1)
                {
                    return BothCountIsNotOne;
                }
                else if (1 < firstCount && upperCount == 1)
                {
                    return MoreThanOneInFirstButOneInUpper;
                }
            }
            else
            {
                // Applicant not in the first-tier list. With the target in the prime list, more
                // than one prime row gives 941, then more than one first-tier row gives 942, and
                // otherwise 943; firstReporting is false on this branch, so the last condition
                // always holds.
                if (upperTarget)
                {
                    if (1 < upperCount)
                    {
                        return MoreThanOneInUpper;
                    }
                    if (1 < firstCount)
                    {
                        return MoreThanOneInFirst;
                    }
                    else if (firstCount != 1 || !firstReporting)
                    {
                        return FirstIsNotReporting;
                    }
                }
                // Reached only when the target is not in the prime list; the applicant appearing
                // there gives 951.
                if (upperReporting)
                {
                    return ReportingInUpper;
                }
            }
            // Example: applicant R, target T, prime {T}, first-tier {R}. firstReporting and
            // upperTarget hold and both counts are 1, so none of 931 to 934 match and this line is
            // reached.
            return NoProblem;
        }

        /// <summary>
        /// 建築現場画面で現在入力している企業情報の一覧を参照、指定の企業を削除した場合に削除対象の請負企業で入力した就労履歴が存在するかどうかを判定します。
        /// </summary>
        /// <param name="upperList">現在一覧で入力されている建退共請負企業のグリッドビュー</param>
        /// <param name="firstList">現在一覧で入力されている建退共一次店のグリッドビュー</param>
        /// <param name="hasDeleteWorkingHistory">out 一覧から、一次店、元請のどちらかが削除され、対象になる就労履歴が存在する場合true</param>
        /// <returns>判定できた場合true、検索中にエラーが発生した場合false</returns>
        public bool HasDeleteWorkingHistory(DataGridView upperList, DataGridView firstList, out bool hasDeleteWorkingHistory)
        {
            // The out flag stays false unless a history company is missing from the grids, which
            // includes the case where the search fails.
            hasDeleteWorkingHistory = false;
            var companies = new List<string>();
            // Grid keys use the same "code,branch" form, and column 0 of each history row is
            // compared with them as a plain string, so a match requires that form.
            foreach (DataGridViewRow row in upperList.Rows)
            {
                companies.Add(Util.NullToStringEmpty(row.Cells[0].Value.ToString()) + "," + Util.NullToStringEmpty(row.Cells[1].Value.ToString()));
            }
            var firstCompanies = new List<string>();
            foreach (DataGridViewRow row in firstList.Rows)
            {
                firstCompanies.Add(Util.NullToStringEmpty(row.Cells[0].Value.ToString()) + "," + Util.NullToStringEmpty(row.Cells[1].Value.ToString()));
            }
            DataTable upperWorkingHistory;
            DataTable firstWorkigHistory;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // Both history searches share one parameter map built from CurrentCondition
                // (selected site, contractor and applicant), not from the grids or this Map.
                HashMap hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                hashMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                hashMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                hashMap.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                hashMap.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);
                upperWorkingHistory = _model.SearchWorkingHistoryAboutReceiverCompany(CurrentCondition.CurrentDbControl, hashMap);
                firstWorkigHistory = _model.SearchWorkingHistoryAboutFirstCompany(CurrentCondition.CurrentDbControl, hashMap);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Unlike the searches above, a failure is not rethrown; false is returned, and the
                // connection is still closed by the finally block.
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            var upperHistoryList = new List<string>();
            foreach (DataRow row in upperWorkingHistory.Rows)
            {
                upperHistoryList.Add(Util.NullToStringEmpty(row[0].ToString()));
            }
            var firstHistoryList = new List<string>();
            foreach (DataRow row in firstWorkigHistory.Rows)
            {
                firstHistoryList.Add(Util.NullToStringEmpty(row[0].ToString()));
            }
            // Prime history is checked before first-tier history, and the first history key
            // missing from its grid sets the flag and returns. Example: prime history {A, B} with
            // grid {A} finds B and returns true with the flag true.
            foreach (string companyKeys in upperHistoryList)
            {
                //現在の指定している元請一覧になければ削除の対象
                if (!companies.Contains(companyKeys))
                {
                    hasDeleteWorkingHistory = true;
                    return true;
                }
            }

            foreach (string firstCompanyKeys in firstHistoryList)
            {
                //現在の指定している一次店一覧になければ削除の対象
                if (!firstCompanies.Contains(firstCompanyKeys))
                {
                    hasDeleteWorkingHistory = true;
                    return true;
                }
            }
            // Checked without finding a missing company: true with the flag false.
            return true;
        }

        /// <summary>
        /// 共済契約者コードと支部枝番の指定で企業の法人番号を取得し文字列として返します。
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支部枝番</param>
        /// <returns>法人番号を含んだ情報を表示用にフォーマットする前の文字列</returns>
        public string GetCorporateNumber(string kyosaiKeiyakuCode, string branchCode)
        {
            // Stays empty when no row matches; otherwise only the first row's corporate_number is
            // used, converted by Util.DbNullToStringEmpty.
            string clipboardText = string.Empty;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                var data = _model.SearchCorporateNumber(CurrentCondition.CurrentDbControl, kyosaiKeiyakuCode, branchCode);
                if (data.Rows.Count > 0)
                {
                    clipboardText = Util.DbNullToStringEmpty(data.Rows[0]["corporate_number"]);
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rethrown, so the caller gets the exception instead of an empty string.
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return clipboardText;
        }

        /// <summary>
        /// 建退共データ・企業一括登録の一次店、元請の情報を保存します。
        /// </summary>
        /// <param name="firstCompanyList">保存する情報の一次店のリスト</param>
        /// <param name="currentFirstCompanyList">現在保存している一次店の共済契約者コード、支部枝番、契約書記名のリスト。再度保存する際の参照元となります。</param>
        /// <param name="firstCompanies">保存する情報の一次店の情報を格納したデータテーブル</param>
        /// <param name="IsUseIndependentList">元請のリストが企業選択タブのリストと同じであるかのフラグ。trueで元請と企業選択タブのリストが同じ、falseで一緒です。</param>
        /// <param name="currentUpperCompanyList">現在保存している元請の共済契約者コード、支部枝番、契約書記名のリスト。再度保存する際の参照元となります。</param>
        /// <param name="upperCompanies">保存する情報の元請の情報を格納したデータテーブル</param>
        /// <param name="kyosaiKeiyakuCode">共済契約者コード</param>
        /// <param name="branchCode">支部枝番</param>
        /// <param name="constructionCode">工事名称コード</param>
        /// <param name="ownKyosaiKeiyakuCode">申請者共済契約者コード</param>
        /// <param name="ownBranchCode">申請者支部枝番</param>
        /// <param name="bFromCloseButton">画面の×キーで保存する場合はtrue</param>
        private void SaveAndDelete(List<string> firstCompanyList, List<string> currentFirstCompanyList, DataTable firstCompanies, bool IsUseIndependentList, List<string> currentUpperCompanyList, DataTable upperCompanies, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode, bool bFromCloseButton)
        {
            //処理中ダイアログを表示する
            EventDelegation(EventShowProgressBarOnLoading);

            //処理開始日時を退避
            var perfStart = DateTime.Now;

            // Set only after the commit; the finally block uses it to choose between the success
            // and failure events.
            bool isSucceeded = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // One transaction covers the delete, every insert and the working-history delete,
                // so a failure at any step rolls all of them back.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                //特定の工事に紐づく一次店一覧、元請一覧を削除する
                //使われなくなった会社が残っていると上書きの制御を行った時に矛盾が生じるため。
                if (0 < firstCompanyList.Count && false == _model.DeleteRecord(CurrentCondition.CurrentDbControl, Map))
                {
                    // This step is skipped entirely when firstCompanyList is empty; otherwise a
                    // false result from the model throws into the catch below, which rolls back.
                    string errorMessage = string.Format("DELETE ERROR: {0}, {1}, {2}", branchCode, kyosaiKeiyakuCode, constructionCode);
                    NLogger.Error(errorMessage);
                    throw new Exception("can not save records. - 001 - " + errorMessage);
                }

                //一次店一覧をInsertする。
                //一次店は申請者も含み、元請がその名称を参照するため一次店と一緒に入力された１行目限定で元請一覧にInsertする。
                for (int i = 0; i < firstCompanies.Rows.Count; i++)
                {
                    // Deleted rows are skipped because reading their fields throws; the rows are
                    // read by index without changing the table.
                    if (firstCompanies.Rows[i].RowState != DataRowState.Deleted)
                    {
                        //一次店情報を入れる
                        string firstComapnyKyosaiKeiyakuCode = firstCompanies.Rows[i]["kyosai_keiyaku_code"].ToString();
                        string firstCompanyBranchCode = firstCompanies.Rows[i]["branch_code"].ToString();
                        string firstCompanyName = firstCompanies.Rows[i]["kyosai_keiyaku_name"].ToString();

                        // The model reads each row's values from Map, so these keys are
                        // overwritten on every pass and hold the last saved row afterwards.
                        Map.Put("first_kyosai_keiyaku_code", firstComapnyKyosaiKeiyakuCode);
                        Map.Put("first_branch_code", firstCompanyBranchCode);
                        Map.Put("first_kyosai_keiyaku_name", firstCompanyName);

                        // With IsUseIndependentList true, every prime row is saved against each
                        // first-tier row; for example, 2 first-tier rows and 3 prime rows make 6
                        // SaveRecord calls. Otherwise each first-tier row is saved once with
                        // itself as its prime contractor.
                        if (IsUseIndependentList)
                        {
                            //一次店同様の処理を元請一覧でも行う


                            for (int j = 0; j < upperCompanies.Rows.Count; j++)
                            {
                                if (upperCompanies.Rows[j].RowState != DataRowState.Deleted)
                                {
                                    string upperComapnyKyosaiKeiyakuCode = upperCompanies.Rows[j]["kyosai_keiyaku_code"].ToString();
                                    string upperCompanyBranchCode = upperCompanies.Rows[j]["branch_code"].ToString();
                                    string upperCompanyName = upperCompanies.Rows[j]["kyosai_keiyaku_name"].ToString();

                                    Map.Put("upper_kyosai_keiyaku_code", upperComapnyKyosaiKeiyakuCode);
                                    Map.Put("upper_branch_code", upperCompanyBranchCode);
                                    Map.Put("upper_kyosai_keiyaku_name", upperCompanyName);

                                    // A false result throws, so the remaining rows are not saved
                                    // and the whole transaction is rolled back.
                                    if (false == _model.SaveRecord(CurrentCondition.CurrentDbControl, Map))
                                    {
                                        string errorMessage = string.Format("INSERT ERROR: {0}, {1}, {2}", kyosaiKeiyakuCode, branchCode, constructionCode);
                                        NLogger.Error(errorMessage);
                                        throw new Exception("can not save records. - 002 - " + errorMessage);
                                    }
                                }
                            }

                        }
                        else
                        {
                            string upperComapnyKyosaiKeiyakuCode = firstComapnyKyosaiKeiyakuCode;
                            string upperCompanyBranchCode = firstCompanyBranchCode;
                            string upperCompanyName = firstCompanyName;

                            Map.Put("upper_kyosai_keiyaku_code", upperComapnyKyosaiKeiyakuCode);
                            Map.Put("upper_branch_code", upperCompanyBranchCode);
                            Map.Put("upper_kyosai_keiyaku_name", upperCompanyName);

                            if (false == _model.SaveRecord(CurrentCondition.CurrentDbControl, Map))
                            {
                                string errorMessage = string.Format("INSERT ERROR: {0}, {1}, {2}", kyosaiKeiyakuCode, branchCode, constructionCode);
                                NLogger.Error(errorMessage);
                                throw new Exception("can not save records. - 003 - " + errorMessage);
                            }
                        }
                    }
                }

                // Runs after all inserts, while Map still holds the last row's first_ and upper_
                // keys; a false result aborts and rolls back like the other steps.
                if (false == _model.DeleteWorkingHistory(CurrentCondition.CurrentDbControl, Map))
                {
                    string errorMessage = string.Format("DELETE ERROR: {0}, {1}, {2}, {3}, {4} ", constructionCode, kyosaiKeiyakuCode, branchCode, ownKyosaiKeiyakuCode, ownBranchCode);
                    NLogger.Error(errorMessage);
                    throw new Exception("can not save records. - 004 - " + errorMessage);
                }
                CurrentCondition.CurrentDbControl.CommitTransaction();
                isSucceeded = true;
            }
            catch (Exception ex) 
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // The error is logged and rolled back but not rethrown; the thread ends normally
                // and the view learns of the failure only through EventUpdateFailure.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                // The connection is closed before the wait and before the outcome event.
                CurrentCondition.CurrentDbControl.CloseDb();

                //ダイアログを閉じるのが早いと感じるユーザーがいるので1秒の猶予をある。
                int waitTime = 1000;//1秒
                var finish = DateTime.Now;
                var waitSpan = finish.Subtract(perfStart);
                // Pads the whole run to at least one second: 300 ms of work sleeps 700 ms, while
                // 1500 ms gives a negative value and no sleep.
                int sleepTime = waitTime - (int)waitSpan.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    System.Threading.Thread.Sleep(sleepTime);
                }

                if (isSucceeded)
                {
                    // The lists are replaced before EventUpdateSuccess is raised; on failure the
                    // previous lists stay.
                    CurrentFirstCompanyList = currentFirstCompanyList;
                    CurrentUpperCompanyList = currentUpperCompanyList;

                    EventDelegation(EventUpdateSuccess);
                }
                else
                {
                    EventDelegation(EventUpdateFailure);
                }
            }
        }
    }
}
