/*
 * Loads and stores ApplicationSetting as XML through XmlSerializer. ReadXmlFile returns the
 * deserialized object, or a new default object when the path does not exist, and in that case it
 * creates no file. CreateXmlFile writes a default setting and overwrites any file at the path.
 * SaveXmlFile writes the given setting, or defaults when it gets null, and reports success as a
 * bool instead of throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace RensaRix.Define
{
    /// <summary>
    /// ApplicationSetting操作・取得クラス
    /// </summary>
    public class ApplicationSettingOperation
    {
        /// <summary>XML設定ファイル名</summary>
        public const string DefaultConfigFileName = @"setting.xml";

        /// <summary>
        /// 全般情報画面入力値設定XMLファイル情報の設定及びXMLファイルを取得する。
        /// </summary>
        /// <param name="settingFileFullPath">設定ファイルフルパス</param>
        public static ApplicationSetting ReadXmlFile(string settingFileFullPath)
        {
            string pFileFullPath = settingFileFullPath;

            FileStream file;


            // A missing file is not treated as an error. The else branch returns constructor
            // defaults and leaves the disk unchanged.
            if (System.IO.File.Exists(pFileFullPath))
            {

                try
                {
                    // Opened for reading only and shared with other readers and writers, so a
                    // read-only file or one held open elsewhere can still be read.
                    file = new FileStream(pFileFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch
                {
                    throw;
                }

                try
                {

                    // XmlSerializer builds the object with the parameterless constructor and then
                    // applies the elements it finds, so elements absent from the file keep the
                    // constructor defaults. Malformed XML raises InvalidOperationException, which
                    // is rethrown to the caller.
                    var ser = new System.Xml.Serialization.XmlSerializer(typeof(ApplicationSetting));
                    return (ApplicationSetting)ser.Deserialize(file);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // 終了前にFileStream読込関連リソースクローズ
                    file.Position = 0;
                    // The finally block runs after the return value is computed. It rewinds the
                    // stream, reads the whole file into a local buffer and closes it.
                    // Convert.ToInt32 throws OverflowException for a file longer than
                    // Int32.MaxValue bytes.
                    byte[] data = new byte[System.Convert.ToInt32(file.Length.ToString())];

                    file.Read(data, 0, System.Convert.ToInt32(file.Length.ToString()));
                    file.Close();


                }

            }
            else
            {
                return new ApplicationSetting();
            }
        }

        /// <summary>
        /// 全般情報画面入力値設定XMLファイルの作成
        /// </summary>
        /// <param name="settingFileFullPath">設定ファイルフルパス</param>
        public static void CreateXmlFile(string settingFileFullPath)
        {
            string pFileFullPath = settingFileFullPath;

            ApplicationSetting appSetting = new ApplicationSetting();



            try
            {
                var ser = new XmlSerializer(typeof(ApplicationSetting));
                // FileMode.Create truncates any existing file, so saved selections at this path
                // are replaced by constructor defaults.
                var file = new FileStream(pFileFullPath, FileMode.Create);
                ser.Serialize(file, appSetting);

                // After serializing, the stream is rewound and the written bytes are read back
                // into a local buffer before the stream is closed.
                file.Position = 0;
                byte[] data = new byte[System.Convert.ToInt32(file.Length.ToString())];

                file.Read(data, 0, System.Convert.ToInt32(file.Length.ToString()));

                file.Close();

            }// Try end
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Appsetteingをsetting.xmlに書き込む
        /// </summary>
        /// <param name="settingFileFullPath">ファイルフルパス</param>
        /// <param name="xml">AppSettingClass</param>
        /// <returns>書き込みに成功した場合は「true」、失敗した場合は「false」を返します。</returns>
        public static bool SaveXmlFile(string settingFileFullPath, ApplicationSetting xml)
        {
            string pFileFullPath = settingFileFullPath;

            ApplicationSetting appSetting;


            // A null argument saves the constructor defaults instead of failing.
            if (xml == null)
            {
                appSetting = new ApplicationSetting();
            }
            else
            {
                appSetting = xml;
            }

            try
            {
                var ser = new XmlSerializer(typeof(ApplicationSetting));
                var file = new FileStream(pFileFullPath, FileMode.Create);
                ser.Serialize(file, appSetting);

                file.Position = 0;
                byte[] data = new byte[System.Convert.ToInt32(file.Length.ToString())];

                file.Read(data, 0, System.Convert.ToInt32(file.Length.ToString()));

                file.Close();
                return true;
            }
            catch
            {
                // Any exception, such as an unwritable path or a serialization error, is caught
                // here and reported only as false.
                return false;
            }
        }

    }
}
