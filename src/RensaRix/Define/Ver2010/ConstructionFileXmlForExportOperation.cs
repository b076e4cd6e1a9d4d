/*
 * Maps construction file records to and from an XML file with XmlSerializer; each record names a
 * reporter and a contractor by code and branch, plus a construction code. LoadXmlFile first writes
 * an empty document when the target is missing and then reads it, so a first call also creates the
 * file. ReadXmlFile on its own just returns an empty root for a missing file. CreateXmlFile
 * replaces any existing file, and all I/O and parsing exceptions are rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace RensaRix.Define.Ver2010
{
    /// <summary>
    /// Root element constructionFileInfomationXml wraps constructionFiles, which holds one
    /// ConstructionFileInfomation element per record; existing files depend on these names.
    /// </summary>
    [XmlRoot("constructionFileInfomationXml")]
    public class ConstructionFileInfomationXml
    {
        [XmlArray("constructionFiles")]
        [XmlArrayItem("ConstructionFileInfomation")]
        public List<ConstructionFileInfomation> constructionFiles { get; set; }
    }

    /// <summary>
    /// Reporter and contractor are separate code and branch pairs, so one record links two parties;
    /// all values, including timestamps, are stored as unchecked strings.
    /// </summary>
    public class ConstructionFileInfomation
    {
        [XmlElement("reporterKyosaiKeiyakuCode")]
        public string ReporterKyosaiKeiyakuCode { get; set; }

        [XmlElement("reporterBranchCode")]
        public string ReporterBranchCode { get; set; }

        [XmlElement("contractorKyosaiKeiyakuCode")]
        public string ContractorKyosaiKeiyakuCode { get; set; }

        [XmlElement("contractorBranchCode")]
        public string ContractorBranchCode { get; set; }

        [XmlElement("construction")]
        public string ConstructionCode { get; set; }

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

    public class ConstructionFileXmlForExportOperation
    {
        public const string DefaultCostructionFileName = "工事ファイル管理.xml";

        /// <summary>
        /// XMLファイルを読み込む(ファイル名)
        /// </summary>
        /// <param name="settingFileDirPath">設定ファイル(xml)のディレクトリパス</param>
        public static ConstructionFileInfomationXml LoadXmlFile(string settingFileDirPath)
        {
            // Uses DefaultCostructionFileName inside the given directory, for example
            // dir\工事ファイル管理.xml.
            return LoadXmlFile(settingFileDirPath, DefaultCostructionFileName);
        }

        /// <summary>
        /// XMLファイルを読み込む(ファイル名)
        /// </summary>
        /// <param name="settingFileDirPath">設定ファイル(xml)のディレクトリパス</param>
        /// <param name="settingFileName">設定ファイル(xml)のファイル名</param>
        public static ConstructionFileInfomationXml LoadXmlFile(string settingFileDirPath, string settingFileName)
        {
            // If settingFileName is itself a rooted path, Path.Combine returns it alone and the
            // directory is ignored.
            var settingFileFullPath = Path.Combine(settingFileDirPath, settingFileName);
            if (!File.Exists(settingFileFullPath))
            {
                // Creating the file first means ReadXmlFile takes its deserialize branch even on
                // first use, reading back the empty document just written.
                CreateXmlFile(settingFileFullPath, null);
            }

            return ReadXmlFile(settingFileFullPath);
        }

        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <param name="settingFileFullPath">設定ファイル(xml)のパス</param>
        public static ConstructionFileInfomationXml ReadXmlFile(string settingFileFullPath)
        {
            var filePath = settingFileFullPath;
            FileStream fs;

            if (File.Exists(filePath))
            {
                // ファイルが存在する場合

                try
                {
                    // Opens for read and write with read sharing only, so the call fails if
                    // another process holds the file open for writing.
                    fs = new FileStream(filePath, FileMode.Open);
                }
                catch
                {
                    throw;
                }


                try
                {
                    var serializer = new XmlSerializer(typeof(ConstructionFileInfomationXml));
                    return (ConstructionFileInfomationXml)serializer.Deserialize(fs);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // The finally block closes the stream after both the successful return and a
                    // rethrown deserialization error.
                    fs.Position = 0;
                    byte[] bytes = new byte[Convert.ToInt32(fs.Length.ToString())];
                    fs.Read(bytes, 0, Convert.ToInt32(fs.Length.ToString()));
                    fs.Close();
                }

            }
            else
            {
                // ファイルが存在しない場合は、空のデータを返す
                return new ConstructionFileInfomationXml();
            }
        }

        /// <summary>
        /// XMLファイルを新規作成しする
        /// </summary>
        /// <param name="settingFileFullPath">設定ファイル(xml)のパス</param>
        /// <param name="xml">設定ファイルの校正情報</param>
        public static void CreateXmlFile(string settingFileFullPath, ConstructionFileInfomationXml xml)
        {
            var filePath = settingFileFullPath;

            ConstructionFileInfomationXml settings = null;

            if (xml == null)
            {
                // A null argument is written as an empty root.
                settings = new ConstructionFileInfomationXml();
            }
            else
            {
                settings = xml;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConstructionFileInfomationXml));
                // FileMode.Create truncates any existing file before the new content is
                // serialized.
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
