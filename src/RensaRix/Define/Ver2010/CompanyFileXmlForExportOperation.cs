/*
 * Maps a list of company file records to and from an XML file with XmlSerializer, keeping every
 * field as a plain string. ReadXmlFile returns an empty root when the file is absent and otherwise
 * deserializes it. CreateXmlFile writes a root, replacing any existing file. Exceptions from
 * opening, parsing or writing are rethrown unchanged to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RensaRix.Define.Ver2010
{

    /// <summary>
    /// Root element companyFileInfomationXml wraps a companyFiles element holding one
    /// CompanyFileInfomation element per record; changing these names stops existing files from
    /// deserializing.
    /// </summary>
    [XmlRoot("companyFileInfomationXml")]
    public class CompanyFileInfomationXml
    {
        [XmlArray("companyFiles")]
        [XmlArrayItem("CompanyFileInfomation")]
        public List<CompanyFileInfomation> companyFiles { get; set; }
    }

    /// <summary>
    /// Dates, users and status are strings, so no format is checked when a file is read.
    /// </summary>
    public class CompanyFileInfomation
    {
        [XmlElement("kyosaiKeiyakuCode")]
        public string KyosaiKeiyakuCode { get; set; }

        [XmlElement("branchCode")]
        public string BranchCode { get; set; }

        [XmlElement("folder")]
        public string FolderName { get; set; }

        [XmlElement("file")]
        public string FileName { get; set; }

        [XmlElement("fileStatus")]
        public string FileStatus { get; set; }

        [XmlElement("createdAt")]
        public string CreatedAt { get; set; }

        [XmlElement("createdUser")]
        public string CreatedUser { get; set; }

        [XmlElement("updatedAt")]
        public string UpdatedAt { get; set; }

        [XmlElement("updatedUser")]
        public string UpdatedUser { get; set; }
    }

    public class CompanyFileXmlForExportOperation
    {
        public const string DefaultCompanyFileName = "会社ファイル管理.xml";

        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <param name="settingFileFullPath">設定ファイル(xml)のパス</param>
        /// <returns></returns>
        public static CompanyFileInfomationXml ReadXmlFile(string settingFileFullPath)
        {
            var filePath = settingFileFullPath;
            FileStream fs;

            // A missing file yields a new root whose companyFiles list is null, so callers see
            // null rather than an empty list.
            if (File.Exists(filePath))
            {
                // ファイルが存在する場合

                try
                {
                    // FileMode.Open without an access argument requests read and write access with
                    // read sharing, so a read-only file or one open for writing elsewhere fails
                    // here.
                    fs = new FileStream(filePath, FileMode.Open);
                }
                catch
                {
                    throw;
                }


                try
                {

                    var serializer = new XmlSerializer(typeof(CompanyFileInfomationXml));
                    return (CompanyFileInfomationXml)serializer.Deserialize(fs);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Runs on both the successful return and the rethrow, so the stream is closed
                    // either way.
                    fs.Position = 0;
                    byte[] bytes = new byte[Convert.ToInt32(fs.Length.ToString())];
                    fs.Read(bytes, 0, Convert.ToInt32(fs.Length.ToString()));
                    fs.Close();
                }

            }
            else
            {
                // ファイルが存在しない場合は、空のデータを返す
                return new CompanyFileInfomationXml();
            }
        }

        /// <summary>
        /// XMLファイルを新規作成しする
        /// </summary>
        /// <param name="settingFileFullPath">設定ファイル(xml)のパス</param>
        /// <param name="xml">設定ファイルの校正情報</param>
        public static void CreateXmlFile(string settingFileFullPath, CompanyFileInfomationXml xml)
        {
            var filePath = settingFileFullPath;

            CompanyFileInfomationXml settings = null;

            // A null argument writes an empty root element.
            if (xml == null)
            {
                settings = new CompanyFileInfomationXml();
            }
            else
            {
                settings = xml;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CompanyFileInfomationXml));
                // FileMode.Create truncates an existing file, so the previous content is fully
                // replaced by this serialization.
                FileStream fs = new FileStream(filePath, FileMode.Create);

                // シリアライズしてファイルに書きこむ
                serializer.Serialize(fs, settings);

                fs.Position = 0;
                byte[] bytes = new byte[Convert.ToInt32(fs.Length.ToString())];

                fs.Read(bytes, 0, Convert.ToInt32(fs.Length.ToString()));
                fs.Close();
            }
            catch
            {
                throw;
            }
        }
    }
}
