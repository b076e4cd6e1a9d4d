/*
 * Answers yes-or-no questions that the main menu uses, based on the reporting company and the
 * contractor and construction selected in CurrentCondition. Some checks only compare codes held in
 * CurrentCondition, while the others open the current database, query through MainMenuFormModel or
 * SearchKyosaiKeiyakuCompany, and close it in finally. Query failures are logged and rethrown, so
 * callers receive the exception rather than a false result. The all-zero construction code is
 * treated as a separate case by several of the checks.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2201;
using RensaRix.Model;
using NLog;
using BrisaTra;


namespace RensaRix.ViewModel {
    /// <summary>
    /// Main Menu Form 用のViewModelクラス
    /// </summary>
    public class MainMenuFormViewModel : BaseViewModel {

        #region プロパティ定義

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Model
        /// </summary>
        private readonly MainMenuFormModel _model;

        /// <summary>
        /// HashMap
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// Form
        /// </summary>
        public Form Form { private get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainMenuFormViewModel() {
            Map = new HashMap();
            _model = new MainMenuFormModel();
        }

        #endregion

        #region 帳票作成受注者選択

        /// <summary>
        /// 分割受注者かどうかを判断して返します。
        /// </summary>
        /// <returns></returns>
        public bool IsProrateDestinationConstruction()
        {
            // The single construction row comes from the base class; a site_id_sub_number of 1 or
            // more after Util.DbNullToZero, or a jv_status whose text is "2", makes the result
            // true.
            var oneRowofConstruction = GetDataRowConstructionDataOne();
            if (1 <= Util.DbNullToZero(oneRowofConstruction["site_id_sub_number"]))
            {
                // 分割元工事情報を受注者工事情報に設定した場合は「true」
                return true;
            }
            if (oneRowofConstruction["jv_status"].ToString() == "2")
            {
                // 分割先企業のJV工事の場合は「true」
                return true;
            }
            return false;
        }

        /// <summary>
        /// 事務組合工事情報かどうかを判定して返す
        /// </summary>
        /// <returns></returns>
        public bool IsJimukumiaiConstruction() {
            // Each code is the contract code and the branch code joined with no separator, so the
            // check passes only when both parts match.
            var reporterCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + CurrentCondition.ReportingCompanyBranchCode;
            var workerCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode + CurrentCondition.SelectedContractorBranchCode;
            if (reporterCode != workerCode) {
                return false;
            }
            // Only a reporter code beginning with "00" can pass; Substring(0, 2) needs the joined
            // code to be at least two characters long.
            if (!reporterCode.Substring(0, 2).Equals("00")) {
                return false;
            }
            // True only when the reporter is the selected contractor, its code begins with "00",
            // and the construction code is not the all-zero value.
            if (CurrentCondition.SelectedConstructionCode.Equals("00000000000000000000")) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 事務組合非JV工事情報かどうかを判定して返す
        /// </summary>
        /// <returns></returns>
        public bool IsJimukumiaiOwnConstruction() {
            // Unlike IsJimukumiaiConstruction, this does not compare the reporter with the
            // selected contractor, and it requires the construction code to be the all-zero value.
            var reporterCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + CurrentCondition.ReportingCompanyBranchCode;
            if (!reporterCode.Substring(0, 2).Equals("00")) {
                return false;
            }
            if (!CurrentCondition.SelectedConstructionCode.Equals("00000000000000000000")) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 2次以降下請の工事かどうかを判定して返す
        /// </summary>
        /// <returns></returns>
        public bool IsAfterSecondCompany() {
            // The all-zero construction code, or a reporter that is itself the selected
            // contractor, returns false without opening the database.
            if (CurrentCondition.SelectedConstructionCode == "00000000000000000000") {
                return false;
            }
            if (CurrentCondition.SelectedContractorKyosaiKeiyakuCode == CurrentCondition.ReportingCompanyKyosaiKeiyakuCode &&
                CurrentCondition.SelectedContractorBranchCode == CurrentCondition.ReportingCompanyBranchCode) {
                return false;
            }
            try {
                CurrentCondition.CurrentDbControl.OpenDb("");
                var construction = new HashMap();
                construction.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                construction.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                construction.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                construction.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                construction.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
                // Returns true when no row in the tree has its first-tier company equal to its own
                // company, with the contract code and the branch code both compared.
                var dt2 = _model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, construction).AsEnumerable();
                return !dt2.Any(x => x.Field<string>("first_kyosai_keiyaku_code") == x.Field<string>("own_kyosai_keiyaku_code") &&
                                     x.Field<string>("first_branch_code") == x.Field<string>("own_branch_code"));

            }
            catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally {
                // Also runs after the return inside try, so the database is closed on every path.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        #endregion

        #region 作業員一覧のメニュー表示状態制御

        /// <summary>
        ///  作業員選択イベント時、工事に紐づく会社・作業員登録があるか確認処理
        /// </summary>
        /// <returns></returns>
        public bool HasWorkerOnConstruction() {
            try {
                CurrentCondition.CurrentDbControl.OpenDb("");

                // The selected contractor's code pair is passed four times, followed by the
                // construction code; any returned row makes the result true.
                var dtConstruction = _model.GetConstructionAndWorker(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode);

                if (0 < dtConstruction.Rows.Count) {
                    return true;
                }

                return false;

            }
            catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// 会社一覧へ遷移確認処理
        /// </summary>
        /// <returns></returns>
        public bool HasFirstCompany() {
            try {
                CurrentCondition.CurrentDbControl.OpenDb("");
                var constructions = _model.GetDtConstructionTreeAll(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                    CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode).AsEnumerable();
                // True when any tree row has a first-tier contract code different from its own
                // contract code; branch codes are not compared here.
                return constructions.Any(x => x.Field<string>("first_kyosai_keiyaku_code") != x.Field<string>("kyosai_keiyaku_code"));
            }
            catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        #endregion

        #region 共済システム構築確認

        /// <summary>
        /// 報告者の会社任意加入区分を取得
        /// </summary>
        /// <returns></returns>
        public bool GetIsOptionalAssociationByReporter() {
            try {
                CurrentCondition.CurrentDbControl.OpenDb();

                // 対象業者任意加入区分を取得
                bool optAssociation = new SearchKyosaiKeiyakuCompany()
                    .GetIsOptionalAssociationByKyosaiKeiyakuCode(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.CurrentDbControl);

                // The flag is looked up by the reporting company's contract code alone, without
                // its branch code.
                return optAssociation;
            } catch (Exception ex) {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            } finally {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        #endregion

    }
}
