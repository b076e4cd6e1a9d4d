/*
 * Exports a template-mode Excel file for input format 5. GenerateBusinessReport builds a fixed
 * header dictionary of placeholder values, hands it with the map's folder and export paths to
 * OutputDesignatedFileFormModel with TemplateExcel5Flg set, and appends the template file entries
 * that model reports to ListGenerateFile.
 */
using RensaRix.Common;
using RensaRix.Define;
using SqliteController;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// 「依頼から作業の流れを確認するエクセル5ファイル出力」画面のModelクラスです。
    /// </summary>
    public class Excel5FileExportFormModel : BaseModel
    {
        /// <summary>
        /// 入力形式5
        /// </summary>
        public const int InputFormat5 = 103;
        /// <summary>
        /// These defaults fill the year, month and cutoff-day header entries, since no header value
        /// is read from the map.
        /// </summary>
        private const string DefaultYear = "2022";
        private const string DefaultMonth = "1";
        private const string DefaultCutoffDay = "月末";

        /// <summary>
        /// 作成したファイル情報（RensaRix形式）
        /// </summary>
        public List<HashMap> ListGenerateFile { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Excel5FileExportFormModel()
        {
            // The list is never cleared in this class, so repeated GenerateBusinessReport calls
            // keep adding entries.
            ListGenerateFile = new List<HashMap>();
        }


        /// <summary>
        /// 「依頼から作業の流れを確認するエクセル5ファイル出力」画面の「作成」を押した時の処理
        /// </summary>
        public int GenerateBusinessReport(DbControl dbControl, HashMap map)
        {
            // 出力先相対パス(IDフォルダ～)
            string targetFolderUseInDB = map.Get("FOLDER_NAME");

            // 出力先
            string outputPathToUseInGUI = map.Get("ExportPath");

            // 入力形式1
            int inputFormatNo = 1;

            // 入力形式5
            const int inputFormatNoTarget = InputFormat5;

            // Only FOLDER_NAME and ExportPath are read from the map; the header values are fixed.
            var headerInfo = CreateHeaderInfoForRport(map);
            // The first path is the folder relative to the ID folder and is stored in the
            // database; the second is the export path shown in the GUI.
            var model = new OutputDesignatedFileFormModel(targetFolderUseInDB, outputPathToUseInGUI);

            model.TemplateExcel5Flg = true;

            // The source input format is 1 and the target is 103; the last argument is passed as
            // null.
            int tempResult = model.ExportForExcelFile(dbControl, headerInfo, inputFormatNo, inputFormatNoTarget, null);
            // Entries are appended even when tempResult reports an error.
            foreach (var dict in model.ListTemplateFile)
            {
                this.ListGenerateFile.Add(dict);
            }

            return tempResult;
        }

        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map)
        {
            // ヘッダ情報
            var headerInfo = new Dictionary<string, string>();
            // The header keys are always the same 30 entries. Most are empty; Address starts with
            // the postal mark, DispConsignorAgreement and TemplateFlg are "True", and
            // ConvertToExcel5Flg is "False".
            headerInfo.Add("ReferenceNumberFormat5", string.Empty);//★
            headerInfo.Add("upper_kyosai_keiyaku_code", string.Empty);//★
            headerInfo.Add("FirstCompanyName", string.Empty);//★
            headerInfo.Add("NowYearFormat5", string.Empty);//★
            headerInfo.Add("NowMonthFormat5", string.Empty);//★
            headerInfo.Add("NowDayFormat5", string.Empty);//★
            headerInfo.Add("OwnCompanyName", string.Empty);//★
            headerInfo.Add("Address", "〒");//◎
            headerInfo.Add("Tel", string.Empty);//★
            headerInfo.Add("OwnKyosaiKeiyakuName", string.Empty);//◎
            headerInfo.Add("ccus_company_id", string.Empty);//★
            headerInfo.Add("Remarks", string.Empty);
            headerInfo.Add("FirstKyosaiKeiyakuCode", string.Empty);//◎
            headerInfo.Add("FirstCompanyName2", string.Empty);//★
            headerInfo.Add("EndYear", string.Empty);
            headerInfo.Add("EndMonth", string.Empty);
            headerInfo.Add("EndDay", string.Empty);
            headerInfo.Add("ConsignorAgreement", string.Empty);
            headerInfo.Add("DispConsignorAgreement", "True");
            headerInfo.Add("PrimeKyosaiKeiyakuCode", string.Empty);//◎
            headerInfo.Add("PrimeCompanyName", string.Empty);//◎
            headerInfo.Add("ConstructionCode", string.Empty);//◎
            headerInfo.Add("ConstructionName", string.Empty);//◎
            headerInfo.Add("site_id", string.Empty);
            // The cutoff day is the month-end text, with a default year and a month of "1".
            headerInfo.Add("cutoff_date", DefaultCutoffDay);//★
            headerInfo.Add("year", DefaultYear);//★
            headerInfo.Add("month", DefaultMonth);//★
            headerInfo.Add("TemplateFlg", "True");
            headerInfo.Add("ConvertToExcel5Flg", "False");
            headerInfo.Add("ForCompanyConfirmation", string.Empty);//★

            return headerInfo;
        }

        /// <summary>
        /// 共済契約者コードをハイフン区切りに変換する
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <returns></returns>
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            // A seven-or-more-character code gets a hyphen after two characters, so "1234567"
            // becomes "12-34567". If it starts with "100" the hyphen comes after three, so
            // "1001234" becomes "100-1234".
            var firstSeparatorPos = 2;

            // A code shorter than seven characters is returned without a hyphen.
            if (kyosaiKeiyakuCode.Length < 7)
            {
                return kyosaiKeiyakuCode;
            }

            if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
            {
                firstSeparatorPos = 3;
            }

            return kyosaiKeiyakuCode.Substring(0, firstSeparatorPos) + "-" + kyosaiKeiyakuCode.Substring(firstSeparatorPos);
        }
    }
}
