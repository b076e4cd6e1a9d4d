/*
 * Holds a part name inside the package as a full name plus its directory prefix and last segment,
 * which SplitPath keeps in step whenever the full name is set. GetRelationsipsFileName builds the
 * matching relationships part name from the two pieces. ReNewFileName resolves a relative target
 * against the current directory and moves the object to it.
 */
using System;

namespace JalvoRia.Xlsx
{
    /// <summary>
    /// パッケージ内のファイル名をパスと名前に分けて保持する
    /// </summary>
    internal class InternalFileName
    {
        /// <summary>
        /// SplitPath derives path and name from this field, so a direct write to it needs a
        /// SplitPath call to keep them in step.
        /// </summary>
        internal String fileName = "";
        private String path = "";
        private String name = "";

        public InternalFileName()
        {
        }

        public InternalFileName(String fullName)
        {
            SetFullName(fullName);
        }

        /// <summary>
        /// フルネームを設定する
        /// </summary>
        /// <param name="fullName"></param>
        internal void SetFullName(String fullName)
        {
            fileName = fullName;
            SplitPath();
        }

        /// <summary>
        /// ファイル名をパスと名前に分ける
        /// </summary>
        internal void SplitPath()
        {
            if (String.IsNullOrEmpty(fileName))
            {
                path = "";
                name = "";
                return;
            }
            // "xl/worksheets/sheet1.xml" splits into "xl/worksheets/" and "sheet1.xml"; path keeps
            // its trailing '/', which the relationships name and ReNewFileName both rely on.
            name = System.IO.Path.GetFileName(fileName);
            path = fileName.Substring(0, fileName.LastIndexOf(name));
        }

        /// <summary>
        /// リレーションシップのファイル名を返す
        /// </summary>
        /// <returns></returns>
        internal String GetRelationsipsFileName()
        {
            return String.Format("{0}_rels/{1}.rels", path, name);
        }

        /// <summary>
        /// 現在のパスを基準に新しいファイル名を設定する
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        internal String ReNewFileName(String newName)
        {
            if (String.IsNullOrEmpty(newName))
            {
                path = "";
                name = "";
                return null;
            }
            String newPath = System.IO.Path.GetDirectoryName(newName);
            if (newPath.Length > 0) newPath += "/";
            String newFile = System.IO.Path.GetFileName(newName);
            // A leading "../" drops path's last directory by scanning back from before its
            // trailing '/' to the previous '/' or the start. Path "xl/worksheets/" with
            // "../drawings/d1.xml" gives "xl/drawings/d1.xml". A path of one character or less
            // returns null and changes nothing.
            if (String.Compare(newName, 0, "../", 0, 3) == 0)
            {
                Int32 len = path.Length;
                if (len <= 1) return null;

                for (Int32 i = len - 2; i >= -1; i--)
                {
                    if (i < 0 || path[i] == '/')
                    {
                        path = path.Substring(0, i + 1) + newPath.Substring(3);
                        break;
                    }
                }
                name = newFile;
                fileName = path + name;
                return fileName;
            }
            path = path + newPath;
            name = newFile;
            fileName = path + name;
            return fileName;
        }
    }
}
