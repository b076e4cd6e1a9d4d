/*
 * Lets ViewModels ask whether the application runs in the bulk (CCUS) mode, check whether a folder
 * can be written, and fetch the proration record of the selected construction. The mode is cached
 * in CurrentCondition.RunMode: IsRunModeCcus refreshes it from the site database only when asked,
 * and otherwise reads the cached value. Database reads go through QueryOnCurrentDb with a label
 * naming the caller.
 */
using System;
using System.Data;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 基底ViewModel：利用方式（通常版／一括版）、書き込み権限、按分履歴
    /// </summary>
    public partial class BaseViewModel
    {
        /// <summary>
        /// 利用方式が一括版（CCUS）か
        /// </summary>
        /// <param name="isLoadFromDb">true なら現場情報DBのシステム設定（PROPERTY/RUN_MODE）を読み直して現場条件に入れる</param>
        public bool IsRunModeCcus(bool isLoadFromDb = false)
        {
            if (isLoadFromDb)
            {
                try
                {
                    string runMode = QueryOnCurrentDb("IsRunModeCcus", dbControl =>
                        new BaseModel().GetSystemSettingProperty(dbControl, ColumnNameConstants.SystemCodeEnum.RUN_MODE.ToString()));
                    // Only an exact match with the name of CcusMode selects it. Any other stored
                    // text, empty or unknown, falls back to NormalMode.
                    CurrentCondition.RunMode = runMode == ApplicationConstants.RunMode.CcusMode.ToString()
                        ? ApplicationConstants.RunMode.CcusMode
                        : ApplicationConstants.RunMode.NormalMode;
                }
                catch (Exception ex)
                {
                    // When the read fails, RunMode keeps its earlier value and that value is still
                    // returned below.
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                }
            }

            return CurrentCondition.RunMode == ApplicationConstants.RunMode.CcusMode;
        }

        /// <summary>
        /// フォルダーに書き込めるか
        /// </summary>
        protected bool CanWriteFile(string folderPath)
        {
            return Util.CanWriteFile(folderPath);
        }

        /// <summary>
        /// 選択中の工事の按分履歴を1件取得する
        /// </summary>
        /// <returns>按分履歴（なければnull）</returns>
        public DataRow GetDataRowProrateHistoryDataOne()
        {
            // The selected construction's key map is the only filter given to the model.
            DataTable dt = QueryOnCurrentDb("GetDataRowProrateHistoryDataOne", dbControl => new BaseModel().GetProrateHistoryDataOne(dbControl, GetSelectedConstructionKeyMap()));
            // Only the first row is used. An empty result returns null, so callers must check
            // before reading columns.
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }
    }
}
