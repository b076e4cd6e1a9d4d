/*
 * Serves the worker-list screen as its data layer: each method builds named SQLiteParameter lists
 * from a HashMap or from its arguments and runs SQL text from WorkerListFormSql (or
 * CompanyListFormSql) through the caller's DbControl, so the class opens no connection itself.
 * Worker rows are searched, inserted or updated, counted for dependent data and deleted, and
 * scanned QR text is checked by ValidateQrCode against the Map property. A second group of methods
 * fills and reads report tables for printing, where a header, its numbered statement rows and
 * per-page footers all share one hash code. Map is the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Text.RegularExpressions;

using BrisaTra;
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Sql;

namespace RensaRix.Model
{
  public class WorkerListFormModel : BaseModel
  {
    /// <summary>
    /// account_masterから取得した行データ
    /// </summary>
    public HashMap Map { get; set; }

    /// <summary>
    /// 作業員検索処理
    /// </summary>
    /// <returns></returns>
    public DataTable GetWorker(
      DbControl dbControl,
      string kyosaiKeiyakuCode,
      string filterWord,
      string hiddenRecordFilterMode)
    {
      /*
       * 検索条件に氏名、ふりがなと生年月日が入る可能性があるので、
       * 入力された文字列の前後に%をつければdb型にあってそう。
       */
      string word = filterWord.Trim();
      // A parseable date fills only @filteringDate, and any other non-empty word becomes a
      // contains-pattern, e.g. ヤマダ gives %ヤマダ%. An empty word leaves forWord as a lone % and
      // forDate empty.
      string forWord = "%";
      string forDate = "";

      DateTime result;
      // TryParse follows the current culture, so text it accepts as a date becomes an eight-digit
      // yyyyMMdd string while forWord stays %. Such text is never searched as a name.
      if (DateTime.TryParse(word, out result))
      {
        forDate = result.ToString("yyyyMMdd");
      }
      else if (word != "")
      {
        forWord += word + "%";
      }

      // The worker-code pattern drops hyphens, so a code typed as 12-34 yields %1234%. The filter
      // mode and contract code are bound for every search.
      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@filterMode", hiddenRecordFilterMode),
        new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
        new SQLiteParameter("@filteringWord", forWord),
        new SQLiteParameter("@filteringDate", forDate),
        new SQLiteParameter("@filteringWordForKyosaiWorkerCode", forWord.Replace("-", string.Empty)),
      };

      string sql = WorkerListFormSql.GetSqlSearchWorkers();
      return dbControl.QuerySelect(sql, parameters.ToArray());
    }
    /// <summary>
    /// 作業員情報保存
    /// </summary>
    /// <param name="dbControl"></param>
    /// <param name="map"></param>
    /// <param name="updateFlg"></param>
    /// <returns></returns>
    public int SaveRecord(DbControl dbControl, HashMap map, bool updateFlg = false)
    {
      // 現在時刻
      DateTime dt = DateTime.Now;
      // One 14-digit yyyyMMddHHmmss stamp is reused for imported_at and updated_at, and for
      // registered_at when the map has none, so these values match to the second within one save.
      string updated_at = dt.ToString("yyyyMMddHHmmss");

      string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
      string kyosaiWorkerCode = map.Get("kyosai_worker_code");
      string corporateNumber = map.Get("corporate_number");
      string lastName = map.Get("last_name");
      string firstName = map.Get("first_name");
      string stampType = map.Get("stamp_type");
      string lastUpdatedDateOfBook = map.Get("last_updated_date_of_book");
      string numberOfBook = map.Get("number_of_book");
      string technicianId = map.Get("technician_id");
      string remarks = map.Get("remarks");
      string additionalText_01 = map.Get("additional_text_01");
      string additionalText_02 = map.Get("additional_text_02");
      string additionalText_03 = map.Get("additional_text_03");
      string group_01 = map.Get("group_01");
      string group_02 = map.Get("group_02");
      string recordStatus = map.Get("record_status");//登録ステータス　1:通常 2:QRを直接リーダーに打ち込んだ（排他対策）
      string importedAt = updated_at;
      string registeredAt = map.Get("registered_at");
      // A registration time already in the map is kept, so an update can carry the original value
      // while updated_at moves forward.
      if (string.IsNullOrEmpty(registeredAt))
      {
        registeredAt = updated_at;
      }
      // USER_NAME fills both registered_user and updated_user, and both are bound whatever
      // updateFlg is.
      string registeredUser = map.Get("USER_NAME");
      string updatedAt = updated_at;
      string updatedUser = map.Get("USER_NAME");

      // Every value is bound as read from the map, with no trimming or checks in this method.
      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
        new SQLiteParameter("@kyosai_worker_code", kyosaiWorkerCode),
        new SQLiteParameter("@corporate_number", corporateNumber),
        new SQLiteParameter("@last_name", lastName),
        new SQLiteParameter("@first_name", firstName),
        new SQLiteParameter("@stamp_type", stampType),
        new SQLiteParameter("@first_book_delivered_date", string.Empty),//初回発行時に更新するので、ここは空っぽ
        new SQLiteParameter("@last_updated_date_of_book", lastUpdatedDateOfBook),
        new SQLiteParameter("@number_of_book", numberOfBook),
        new SQLiteParameter("@technician_id", technicianId),
        new SQLiteParameter("@remarks", remarks),
        new SQLiteParameter("@additional_text_01", additionalText_01),
        new SQLiteParameter("@additional_text_02", additionalText_02),
        new SQLiteParameter("@additional_text_03", additionalText_03),
        new SQLiteParameter("@group_01", group_01),
        new SQLiteParameter("@group_02", group_02),
        new SQLiteParameter("@record_status", recordStatus),
        new SQLiteParameter("@imported_at", importedAt),
        new SQLiteParameter("@registered_at", registeredAt),
        new SQLiteParameter("@registered_user", registeredUser),
        new SQLiteParameter("@updated_at", updatedAt),
        new SQLiteParameter("@updated_user", updatedUser),
      };

      string sql = WorkerListFormSql.GetSqlInsertWorker();
      // The same parameter set serves both statements. Only the SQL text changes with updateFlg,
      // and the return value is whatever ExecuteQueryOne reports.
      if (updateFlg)
      {
        sql = WorkerListFormSql.GetSqlUpdateWorker();
      }
      return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
    }
    /// <summary>
    /// QRコードのテキストを分割して、バリデーションを実施する。
    /// </summary>
    /// <returns></returns>
    public bool ValidateQrCode()
    {
      // Map must be assigned before this call because QRCODE_TEXT is read from it. Splitting on
      // commas keeps empty fields, so a trailing comma adds a ninth element and the count check
      // fails.
      string[] splitQrArray = Map.Get("QRCODE_TEXT").Split(',');
      // トリムを付与した場合のQRの項目数取得用
      int splitQrCount = 0;

      // QRコード文字リスト作るついでにトリム
      for (var i = 0; i < splitQrArray.Length; i++)
      {
        // トリム
        string item = splitQrArray[i].Trim();
        // 戻す
        splitQrArray[i] = item;
        // splitQrCount always ends equal to splitQrArray.Length, so the check below counts
        // comma-separated fields.
        splitQrCount++;
      }

      // バリデーション

      // 項目数チェック
      if (splitQrCount != 8) return false;

      // 職員番号 半角数字

      if (!Regex.IsMatch(splitQrArray[0], @"^[0-9]+$")) return false;

      // 法人番号 半角数字
      if (!Regex.IsMatch(splitQrArray[1], @"^[0-9]{9,10}$")) return false;

      // 姓 合致する文字が１文字以上
      if (!Regex.IsMatch(splitQrArray[2], @"^[\p{IsKatakana}\u31F0-\u31FF\u3099-\u309C\uFF65-\uFF9Fa-zA-Z .]+$")) return false;
      //２文字数はDB側チェック（超えたら超えたまま突っ込んでSQLでエラー発生させるなら、全角50文字に収まっているかチェック）
      if (!this.CheckZenkaku(splitQrArray[2])) return false;

      // 名 合致する文字が１文字以上
      if (!Regex.IsMatch(splitQrArray[3], @"^[\p{IsKatakana}\u31F0-\u31FF\u3099-\u309C\uFF65-\uFF9Fa-zA-Z .]+$")) return false;
      //２文字数はDB側チェック（超えたら超えたまま突っ込んでSQLでエラー発生させるなら、全角50文字に収まっているかチェック）
      if (!this.CheckZenkaku(splitQrArray[3])) return false;

      // 生年月日 半角数字
      // ゼロ値が登録されてくることがあるのでnullもしくは8桁で考える。
      if (!string.IsNullOrEmpty(splitQrArray[4]))
      {
        // Trimming ran earlier, so a field of only spaces counts as empty and passes. A non-empty
        // value must be exactly eight digits.
        if (!Regex.IsMatch(splitQrArray[4], @"^[0-9]{8}$")) return false;
      }

      // 経験時間 半角数字
      if (!string.IsNullOrEmpty(splitQrArray[5]))
      {
        // An empty value passes; otherwise one or more digits are required.
        if (!Regex.IsMatch(splitQrArray[5], @"^[0-9]+$")) return false;
      }

      // 技能資格 半角数字
      if (!Regex.IsMatch(splitQrArray[6], @"^[0-9]+$")) return false;

      // 点検対象状態 半角数字
      if (!Regex.IsMatch(splitQrArray[7], @"^[0-9]+$")) return false;

      // The trimmed array is stored only after every check has passed, so QRCODE_ARRAY is fresh
      // only after a true return.
      Map.Put("QRCODE_ARRAY", splitQrArray);//ここでQRを分割している

      return true;
    }
    /// <summary>
    /// 全角半角チェック（引数の文字列が１つでも1バイトの文字を含んでいるとfalseが返ります）
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    private bool CheckZenkaku(string target)
    {
      bool result = true;

      // Half-width katakana are converted by Util.KatakanaHanToZen first. Then every ? is removed
      // and the ends are trimmed.
      string retStr = Util.KatakanaHanToZen(target);
      string text = retStr.Replace("?", "");
      text = text.Trim();
      text = text.Trim();
      // What remains must be 1 to 50 characters from ァ through ー, full-width period, ideographic
      // space or full-width voicing marks. ASCII letters left after conversion fail here, as does
      // a string left empty.
      if (!Regex.IsMatch(text, @"^[ァ-ー．　゛゜]{1,50}$"))
      {
        result = false;
      }

      return result;
    }
    /// <summary>
    /// 作業員に紐づくレコード件数を取得する
    /// </summary>
    /// <param name="dbControl"></param>
    /// <param name="map"></param>
    /// <returns></returns>
    public int GetCountOfRelationalDataToWorker(
      DbControl dbControl,
      HashMap map)
    {
      string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
      string kyosaiWorkerCode = map.Get("kyosai_worker_code");

      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
        new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode),
      };

      string sql = WorkerListFormSql.GetSqlSelectRelationOfWorker();
      DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray());
      int result = 0;
      // Only the first column of the first row is read. An empty result gives 0, and a DBNull is
      // turned into 0 by Util.DbNullToZero.
      if (0 < dt.Rows.Count)
      {
        result = Util.DbNullToZero(dt.Rows[0][0]);
      }
      return result;
    }
    /// <summary>
    /// 工事情報のWorksやCheckListのパスを取得する
    /// </summary>
    /// <param name="dbControl"></param>
    /// <returns></returns>
    public DataTable SelectConstructionDbFilePath(DbControl dbControl)
    {
      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
      };

      // No parameters are bound, and the company-list query is reused, so nothing here narrows the
      // result by worker or contract.
      string sql = CompanyListFormSql.GetSqlSelectConstructionPathAll();
      return dbControl.QuerySelect(sql, parameters.ToArray());
    }
    /// <summary>
    /// 引数で指定された作業員情報を物理削除する
    /// </summary>
    /// <param name="dbControl"></param>
    /// <param name="map"></param>
    /// <returns></returns>
    public int DeleteWorkerPhysically(DbControl dbControl, HashMap map)
    {
      string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
      string kyosaiWorkerCode = map.Get("kyosai_worker_code");

      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
        new SQLiteParameter("@kyosaiWorkerCode", kyosaiWorkerCode),
      };

      // Both keys come from the map, and the return value is what ExecuteQueryOne reports.
      string sql = WorkerListFormSql.GetSqlDeleteWorkerPhysically();
      return dbControl.ExecuteQueryOne(sql, parameters.ToArray());
    }
    /// <summary>
    /// アプリ側で保持している作業員データを削除する。
    /// </summary>
    public void DeleteWorkerReport(DbControl dbControl)
    {
      List<string> sqlString = new List<string>() { };
      // The header, statement and footer delete statements are passed in that order through one
      // ExecuteQueries call.
      sqlString.Add(WorkerListFormSql.GetSQLDeleteWorkerReportHeader());
      sqlString.Add(WorkerListFormSql.GetSQLDeleteWorkerReportStatement());
      sqlString.Add(WorkerListFormSql.GetSQLDeleteWorkerReportFooter());
      dbControl.ExecuteQueries(sqlString);
    }
    /// <summary>
    /// 作業員を印刷するためのデータ登録
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkerReportHeader(DbControl dbControl, HashMap map)
    {
      // 現在時刻
      DateTime dt = DateTime.Now;
      // hash_code ties this header to the statement rows and footers handled by the methods below.
      // totalCount is passed on as the map's string.
      string hashCode = map.Get("hash_code");
      // createDate is today's eight-digit yyyyMMdd.
      string createDate = dt.ToString("yyyyMMdd");
      string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
      string kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
      string branchBusinessCode = map.Get("branch_business_code");
      string totalCount = map.Get("CountOfTotalWorkers");

      var sql = WorkerListFormSql.GetSqlInsertWorkerReportHeader();

      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@hashCode", hashCode),
        new SQLiteParameter("@createDate", createDate),
        new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
        new SQLiteParameter("@kyosaiKeiyakuName", kyosaiKeiyakuName),
        new SQLiteParameter("@branchBusinessCode", branchBusinessCode),
        new SQLiteParameter("@totalCount", totalCount),
      };

      dbControl.ExecuteQuery(sql, parameters.ToArray());
    }
    /// <summary>
    /// 作業員を印刷するためのデータ登録
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkerReportStatement(DbControl dbControl, HashMap map, DataTable dt)
    {
      string hashCode;
      string kyosaiKeiyakuCode;

      hashCode = map.Get("hash_code");
      kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");

      var sql = WorkerListFormSql.GetSqlInsertWorkerReportStatement();

      //並び替え

      // SELECT文のWHERE句での並び替えはややっこしくなりそうなので
      // このタイミングでの並び替え処理としているが、良いのは良いかどうか疑問だ。

      DataView dv = dt.DefaultView;
      // Setting Sort on DefaultView also changes the view of the caller's table, and ToTable then
      // copies the rows in that order. SaveRecord writes registered_at as yyyyMMddHHmmss text, so
      // ascending string order is oldest first.
      dv.Sort = "registered_at asc";
      DataTable wDt = dv.ToTable();

      // Row numbers start at 1 and follow the sorted order, e.g. three workers get 1, 2 and 3.
      // UpdateWorkerReportStatement later selects a row by this number together with the hash
      // code.
      int i = 1;
      foreach (DataRow row in wDt.Rows)
      {
        List<SQLiteParameter> parameters = new List<SQLiteParameter>
        {
          new SQLiteParameter("@hashCode", hashCode),
          new SQLiteParameter("@rowNumber", i),
          new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
          new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()),
          new SQLiteParameter("@lastName", row["last_name"].ToString()),
          new SQLiteParameter("@firstName", row["first_name"].ToString()),
        };

        // One insert runs per row, each with its own parameter list.
        dbControl.ExecuteQuery(sql, parameters.ToArray());

        i += 1;
      }

    }
    /// <summary>
    /// アプリ側で保持している作業員データを取得する。
    /// </summary>
    /// <returns>作業員データのデータテーブル</returns>
    public DataTable SelectWworkerReportStatement(DbControl dbControl)
    {
      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
      };

      var sql = WorkerListFormSql.GetSqlSelectWorkerReportStatement();
      // No parameters are bound, so nothing here narrows the result to one hash code.
      return dbControl.QuerySelect(sql, parameters.ToArray());
    }
    /// <summary>
    /// アプリ側で保持している作業員データのヘッダーを取得する。
    /// </summary>
    /// <returns>作業員データのデータテーブル</returns>
    public DataTable SelectWworkerReportHeader(DbControl dbControl)
    {
      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
      };

      // No parameters are bound, so nothing here narrows the header rows to one hash code.
      var sql = WorkerListFormSql.GetSqlSelectWorkerReportHeader();
      return dbControl.QuerySelect(sql, parameters.ToArray());
    }
    /// <summary>
    /// 作業員を印刷するためのデータ更新
    /// </summary>
    /// <param name="dbControl"></param>
    /// <param name="hashCode"></param>
    /// <param name="path"></param>
    public void UpdateWorkerReportHeader(DbControl dbControl, string hashCode, string path)
    {
      // Binds the header QR image path along with the hash code that identifies the header.
      var sql = WorkerListFormSql.GetSqlUpdateWorkerReportHeader();

      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@headerQrImagePath", path),
        new SQLiteParameter("@hashCode", hashCode),
      };

      dbControl.ExecuteQuery(sql, parameters.ToArray());
    }
    /// <summary>
    /// 作業員を印刷するためのデータ更新
    /// </summary>
    /// <param name="dbControl"></param>
    public void UpdateWorkerReportStatement(DbControl dbControl, string hashCode, string rowNumber, string path)
    {
      // rowNumber arrives as a string and is paired with the hash code. It corresponds to the
      // numbers assigned from 1 in InsertWorkerReportStatement.
      var sql = WorkerListFormSql.GetSqlUpdateWorkerReportStatement();

      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@workerQrImagePath", path),
        new SQLiteParameter("@hashCode", hashCode),
        new SQLiteParameter("@rowNumber", rowNumber),
      };

      dbControl.ExecuteQuery(sql, parameters.ToArray());
    }
    /// <summary>
    /// 作業員を印刷するためのデータ登録
    /// </summary>
    /// <param name="dbControl"></param>
    public void InsertWorkerReportFooter(DbControl dbControl, string hashCode, int pageNumber, string path)
    {
      // Each call binds one footer for a page, using the hash code, the page number and that
      // page's QR image path.
      var sql = WorkerListFormSql.GetSqlInsertWorkerReportFooter();

      List<SQLiteParameter> parameters = new List<SQLiteParameter>
      {
        new SQLiteParameter("@hashCode", hashCode),
        new SQLiteParameter("@pageNumber", pageNumber),
        new SQLiteParameter("@pageQrImagePath", path),
      };

      dbControl.ExecuteQuery(sql, parameters.ToArray());
    }
  }
}
