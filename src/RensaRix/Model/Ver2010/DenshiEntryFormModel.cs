/*
 * Builds the header values for a report in format 10 from a caller-supplied HashMap, then has
 * OutputDesignatedFileFormModel export them as Excel or PDF. GenerateFile first writes today's
 * date into that map, because CreateHeaderInfoForRport reads those date keys back along with the
 * contractor, address and contact fields. The first entry of the helper model's ListTemplateFile
 * is then stored in ListGenerateFile.
 */
using System;
using System.Collections.Generic;

using RensaRix.Define;
using SqliteController;
using System.Windows.Forms;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// 電子契約様式1
    /// </summary>
    class DenshiEntryFormModel : BaseModel
    {
        /// <summary>
        /// Passed as formatKbn to ExportForExcelFile.
        /// </summary>
        private const int Format10 = 10;

        public HashMap Map
        {
            get;
            set;
        }

        public List<HashMap> ListGenerateFile { get; set; }

        public DenshiEntryFormModel()
        {
            this.Map = new HashMap();
            ListGenerateFile = new List<HashMap>();
        }
         public int GenerateFile(DbControl dbControl, HashMap map)
        {

            // 年月日を保持
            DateTime now = DateTime.Now;

            // These keys are written into the caller's own map, so the caller sees them after the
            // call.
            map.Put("NowYear", now.Year.ToString());
            map.Put("NowMonth", now.Month.ToString());
            map.Put("NowDay", now.Day.ToString());


            string outputFileType = map.Get("OutputFileType");
            string folderName = map.Get("FOLDER_NAME");
            string exportPath = map.Get("ExportPath");
            // Defaults to 1, so any OutputFileType other than "pdf" gives the Excel code.
            int output10SiksFile = 1;
            //出力対象ファイル種類
            if (outputFileType.Equals("excel"))
            {
                output10SiksFile = 1;
            }else if (outputFileType.Equals("pdf"))
            {
                output10SiksFile = 2;
            }

            OutputDesignatedFileFormModel model 
                = new OutputDesignatedFileFormModel(folderName, exportPath);

            Dictionary<string, string> headerInfos = CreateHeaderInfoForRport(map);

            int formatKbn = Format10;
            // 指定フォーマットのExcel生成
            int returnValue = model.ExportForExcelFile(dbControl, headerInfos, output10SiksFile, formatKbn, null);

            // Replaced on every call, so the list holds only the file from the latest run.
            ListGenerateFile = new List<HashMap>();

            // Only the first template file is kept, and ListTemplateFile must have at least one
            // entry or this indexing throws.
            ListGenerateFile.Add(model.ListTemplateFile[0]);

            return returnValue;

        }

         /// <summary>
         /// レポート出力に必要な情報を集めて連想配列にして返す
         /// </summary>
         /// <param name="map"></param>
         /// <returns></returns>
         private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map)
         {
             // Every key below is distinct, so none of the Add calls can fail on a duplicate key.
             Dictionary<string, string> dicValues = new Dictionary<string,string>();

             dicValues.Add("NowYear", map.Get("NowYear")); // 年
             dicValues.Add("NowMonth", map.Get("NowMonth")); // 月
             dicValues.Add("NowDay", map.Get("NowDay")); // 日
             dicValues.Add("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code")); // 共済契約者コード
             dicValues.Add("kyosai_keiyaku_name", map.Get("kyosai_keiyaku_name")); // 共済契約者名
             // post_code must have at least seven characters, and each one gets its own key; for
             // example "1234567" gives post_code_1 = "1" through post_code_7 = "7".
             dicValues.Add("post_code_1", map.Get("post_code")[0].ToString()); // 郵便番号１
             dicValues.Add("post_code_2", map.Get("post_code")[1].ToString());
             dicValues.Add("post_code_3", map.Get("post_code")[2].ToString());
             dicValues.Add("post_code_4", map.Get("post_code")[3].ToString());
             dicValues.Add("post_code_5", map.Get("post_code")[4].ToString());
             dicValues.Add("post_code_6", map.Get("post_code")[5].ToString());
             dicValues.Add("post_code_7", map.Get("post_code")[6].ToString());
             dicValues.Add("Address", map.Get("Address")); // 住所
             dicValues.Add("contact_person_name", map.Get("contact_person_name")); //  担当者名
             dicValues.Add("tel", map.Get("tel")); // 電話番号
             dicValues.Add("fax", map.Get("fax")); // FAX
  
             return dicValues;
         }
    }
}
