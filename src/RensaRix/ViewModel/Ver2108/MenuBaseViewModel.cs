/*
 * Holds a shared Map and works against CurrentCondition and its database for menu screens. It
 * checks whether a construction code exists in the logged-in company database and leaves the found
 * rows in Map, decides from the stored last-backup date whether a backup reminder is due, tests
 * the current construction row against a fixed code, and records the selected menu type. Every
 * method that changes CurrentCondition writes it back at once with
 * SaveXmlFileFromCurrentCondition.
 */
using RensaRix.Define;
using RensaRix.Model;
using BrisaTra;
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace RensaRix.ViewModel.Ver2108
{
    public class MenuBaseViewModel : BaseViewModel
    {
        /// <summary>
        /// Results go back to callers through this map: IsExistSameConstruction stores the found
        /// rows under "DataTableObject1", but only on its true path.
        /// </summary>
        public HashMap Map { get; set; }

        public Form Form { private get; set; }

        public MenuBaseViewModel()
        {
            Map = new HashMap();
        }

        #region 他の現場なりすまし

        /// <summary>
        /// 現場コードに対応する現場が、データベースに存在するかを判定する。
        /// </summary>
        /// <param name="constructionCode">現場コード</param>
        /// <returns> true:現場が存在する。 false:現場は存在しない</returns>
        public bool IsExistSameConstruction(string constructionCode)
        {
            // 現場コードが未指定の場合
            if (string.IsNullOrEmpty(constructionCode)) return false;

            // ログインしていない場合
            if (Path.GetFileName(CurrentCondition.CompanyDbFilePath) == "_defaultCompany.sqlite3") return false;

            // The database is opened inside the try, so the finally block closes it on every exit,
            // including the empty-result false and a rethrown exception.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // 現場情報を取得する。
                DataTable dt = new MainMenuFormModel().GetSameConstruction(CurrentCondition.CurrentDbControl, constructionCode);

                //取得データがない場合、処理を終了する。
                if (dt.Rows.Count == 0) return false;

                // On the false paths this key is not touched, so it may still hold rows from an
                // earlier call.
                Map.Put("DataTableObject1", dt);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The exception is logged and rethrown, so callers see the failure rather than a
                // false result.
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 現場情報を取得して、初期値パラメータXMLに設定する
        /// </summary>
        public void SetConstructionInfoToCurrentCondition()
        {
            // 現場情報設定処理
            SetConstructionInfoToCurrentConditionCore();
        }
        #endregion

        /// <summary>
        /// Returns true when the last backup is more than 30 days old, and in that case also resets
        /// the stored date.
        /// </summary>
        public bool IsNeedBackUp()
        {
            var lastBackUpDate = CurrentCondition.LastBackUpDate;
            var today = DateTime.Today;
            if (!DateTime.TryParse(lastBackUpDate, out var oldBackUpDate))
            {
                // 未指定なら設定しておいて、今はダイアログは出さない
                CurrentCondition.LastBackUpDate = today.ToString("yyyy/MM/dd");
                SaveXmlFileFromCurrentCondition();
                return false;
            }

            // diff.Days counts whole days: a backup 30 days ago returns false, 31 days ago returns
            // true, and a stored date in the future gives a negative count and also returns false.
            var diff = today.Subtract(oldBackUpDate);
            if (diff.Days <= 30) return false;
            // Today is stored before true is returned, so after one reminder the next comes only
            // after another 31-day gap, whether or not the user makes the backup.
            CurrentCondition.LastBackUpDate = today.ToString("yyyy/MM/dd");
            SaveXmlFileFromCurrentCondition();
            return true;
        }

        /// <summary>
        /// 現場コードが "00000000000000000000" (本社) であればtrueを返し、それ以外の現場であればfalseを返す。
        /// </summary>
        /// <returns>falseまたはtrue</returns>
        public bool IsOwnConstruction()
        {
            // The row's construction_code is compared as a string against the fixed code; any
            // other value gives false.
            DataRow dr = GetDataRowConstructionDataOne();
            if ("00000000000000000000".Equals(BrisaTra.Util.DbNullToStringEmpty(dr["construction_code"])))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The menu type is saved with the rest of the current condition in the same write.
        /// </summary>
        protected void SetMenuTypeAndSaveXml(string menuType)
        {
            CurrentCondition.SelectedMenuType = menuType;
            SaveXmlFileFromCurrentCondition();
        }
    }
}
