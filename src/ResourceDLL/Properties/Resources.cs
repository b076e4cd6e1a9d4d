/*
 * Reads embedded xlsx template workbooks out of this assembly's manifest resources and returns
 * them as byte arrays. Each static property passes its own name to GetTemplate. GetTemplate
 * prefixes "ResourceDLL.Templates." and appends ".xlsx" to form the resource name, then reads the
 * whole stream. A template that isn't embedded yields null rather than an exception, and every
 * property access reads the stream again into a new array.
 */
using System.IO;

namespace ResourceDLL.Properties
{
    /// <summary>
    /// 帳票のテンプレートブック（Templates/*.xlsx を埋め込んだもの）。ExcelCreateTools は
    /// テンプレート名と同じ名前のプロパティをリフレクションで探して読む。
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Example: "一括入力用Excel" becomes the resource name "ResourceDLL.Templates.一括入力用Excel.xlsx",
        /// so the property name must match the embedded resource name exactly.
        /// </summary>
        private static byte[] GetTemplate(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("ResourceDLL.Templates." + name + ".xlsx"))
            {
                if (stream == null)
                {
                    // GetManifestResourceStream returns null for an unknown name, so a missing
                    // template reaches the caller as null.
                    return null;
                }
                // The buffer is sized from the stream's Length and filled from offset 0. Because a
                // new array is made on each call, a caller may change it without affecting later
                // reads.
                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                return data;
            }
        }

        /// <summary>Excel5号様式.xlsx</summary>
        public static byte[] Excel5号様式
        {
            get { return GetTemplate("Excel5号様式"); }
        }

        /// <summary>Excel5号様式_元請用.xlsx</summary>
        public static byte[] Excel5号様式_元請用
        {
            get { return GetTemplate("Excel5号様式_元請用"); }
        }

        /// <summary>Excel5号様式_空ファイル用.xlsx</summary>
        public static byte[] Excel5号様式_空ファイル用
        {
            get { return GetTemplate("Excel5号様式_空ファイル用"); }
        }

        /// <summary>一括入力用Excel.xlsx</summary>
        public static byte[] 一括入力用Excel
        {
            get { return GetTemplate("一括入力用Excel"); }
        }

        /// <summary>事務受託様式一式.xlsx</summary>
        public static byte[] 事務受託様式一式
        {
            get { return GetTemplate("事務受託様式一式"); }
        }

        /// <summary>事務受託様式３号.xlsx</summary>
        public static byte[] 事務受託様式３号
        {
            get { return GetTemplate("事務受託様式３号"); }
        }

        /// <summary>事務受託様式５号.xlsx</summary>
        public static byte[] 事務受託様式５号
        {
            get { return GetTemplate("事務受託様式５号"); }
        }

        /// <summary>事務組合専用就労実績入力様式.xlsx</summary>
        public static byte[] 事務組合専用就労実績入力様式
        {
            get { return GetTemplate("事務組合専用就労実績入力様式"); }
        }

        /// <summary>就労実績報告結果レポート_データ.xlsx</summary>
        public static byte[] 就労実績報告結果レポート_データ
        {
            get { return GetTemplate("就労実績報告結果レポート_データ"); }
        }

        /// <summary>就労実績報告結果レポート_ヘッダー.xlsx</summary>
        public static byte[] 就労実績報告結果レポート_ヘッダー
        {
            get { return GetTemplate("就労実績報告結果レポート_ヘッダー"); }
        }

        /// <summary>工事別共済証紙受払簿032号.xlsx</summary>
        public static byte[] 工事別共済証紙受払簿032号
        {
            get { return GetTemplate("工事別共済証紙受払簿032号"); }
        }

        /// <summary>建設業退職金共済制度掛金充当実績総括表.xlsx</summary>
        public static byte[] 建設業退職金共済制度掛金充当実績総括表
        {
            get { return GetTemplate("建設業退職金共済制度掛金充当実績総括表"); }
        }

        /// <summary>被共済者情報一覧_工事別_.xlsx</summary>
        public static byte[] 被共済者情報一覧_工事別_
        {
            get { return GetTemplate("被共済者情報一覧_工事別_"); }
        }

        /// <summary>被共済者情報一覧_雇用別_.xlsx</summary>
        public static byte[] 被共済者情報一覧_雇用別_
        {
            get { return GetTemplate("被共済者情報一覧_雇用別_"); }
        }

        /// <summary>電子申請利用申込書.xlsx</summary>
        public static byte[] 電子申請利用申込書
        {
            get { return GetTemplate("電子申請利用申込書"); }
        }
    }
}
