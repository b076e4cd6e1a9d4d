/*
 * Reads and writes SummaryXmlForExport objects as XML through XmlSerializer, following the same
 * steps as ApplicationSettingOperation. Both readers return a new default object when the path
 * does not exist, and ReadXmlFile2 also reports that case through its out flag. CreateXmlFile
 * writes the given object, or defaults for null, and overwrites the path. Unlike the settings
 * save, it lets exceptions reach the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace RensaRix.Define
{

	/// <summary>
	/// SummaryXmlForExport操作・取得クラス
	/// </summary>
	public class SummaryXmlForExportOperation
	{
		/// <summary>XML設定ファイル名</summary>
		public const string DefaultConfigFileName = @"summary.xml";

		
		/// <summary>
		/// 掛金充当実績総括表作成Excelファイル入力設定XMLファイル情報の設定及びXMLファイルを取得する。
		/// </summary>
		/// <param name="settingFileFullPath">設定ファイルフルパス</param>
		public static SummaryXmlForExport ReadXmlFile(string settingFileFullPath)
		{

			string pFileFullPath = settingFileFullPath;

			FileStream file;


			if (System.IO.File.Exists(pFileFullPath))
            {

                try
                {
					// This opens the file with the FileStream defaults for FileMode.Open, which
					// are read-write access and read sharing. A read-only file therefore throws
					// here, unlike the settings reader, which asks only for read access.
					file = new FileStream(pFileFullPath, FileMode.Open);
				}
                catch
                {
					throw;
				}

                try
                {

					var ser = new System.Xml.Serialization.XmlSerializer(typeof(SummaryXmlForExport));

					return (SummaryXmlForExport)ser.Deserialize(file);
				}
                catch
                {
					throw;
				}
                finally
                {
					// 終了前にFileStream読込関連リソースクローズ
					file.Position = 0;
					byte[] data = new byte[System.Convert.ToInt32(file.Length.ToString())];

					file.Read(data, 0, System.Convert.ToInt32(file.Length.ToString()));
					file.Close();
				}

				
			}
			else
			{
				return new SummaryXmlForExport();
			}
		}

		/// <summary>
		/// 掛金充当実績総括表作成Excelファイル入力設定XMLファイル情報の設定及びXMLファイルを取得する。
		/// </summary>
		/// <param name="settingFileFullPath">設定ファイルフルパス</param>
		/// <param name="isCreateNewFile">【戻り値】入力ファイルなし</param>
		public static SummaryXmlForExport ReadXmlFile2(string settingFileFullPath, out bool isCreateNewFile)
		{
			// The flag stays false for every successful read of an existing file. Only the
			// missing-file branch changes it.
			isCreateNewFile = false;

			string pFileFullPath = settingFileFullPath;


			FileStream file;


			if (System.IO.File.Exists(pFileFullPath))
            {

                try
                {
					file = new FileStream(pFileFullPath, FileMode.Open);
				}
                catch
                {
					throw;
				}

                try
                {

					var ser = new System.Xml.Serialization.XmlSerializer(typeof(SummaryXmlForExport));

					return (SummaryXmlForExport)ser.Deserialize(file);
				}
                catch
                {
					throw;
				}
                finally
                {
					// 終了前にFileStream読込関連リソースクローズ
					file.Position = 0;
					byte[] data = new byte[System.Convert.ToInt32(file.Length.ToString())];

					file.Read(data, 0, System.Convert.ToInt32(file.Length.ToString()));
					file.Close();
				}

				
			}
			else
			{
				// A value of true tells the caller that no file existed and that the returned
				// object holds only constructor defaults.
				isCreateNewFile = true;
				return new SummaryXmlForExport();
			}
		}

		/// <summary>
		/// 掛金充当実績総括表作成Excelファイル入力設定XMLファイルの作成
		/// </summary>
		/// <param name="settingFileFullPath">設定ファイルフルパス</param>
		/// <param name="xml">書き込む設定</param>
		public static void CreateXmlFile(string settingFileFullPath, SummaryXmlForExport xml)
		{
			string pFileFullPath = settingFileFullPath;

			SummaryXmlForExport c;
			// A null argument writes a default SummaryXmlForExport instead of failing.
			if (xml == null) {
				c = new SummaryXmlForExport();
			}
			else {
				c = xml;
			}

			try
			{
				var ser = new XmlSerializer(typeof(SummaryXmlForExport));
				// FileMode.Create overwrites any existing summary file. A failure to open or
				// serialize is rethrown to the caller.
				var file = new FileStream(pFileFullPath, FileMode.Create);
				ser.Serialize(file, c);

				file.Position = 0;
				byte[] data = new byte[System.Convert.ToInt32(file.Length.ToString())];

				file.Read(data, 0, System.Convert.ToInt32(file.Length.ToString()));

				file.Close();

			}
			catch
			{
				throw;
			}

		}

	}
}
