/*
 * Keeps one counter record in a text file at a fixed path. Reads and writes go through a single
 * static lock, so threads in this process do not interleave. Reads and writes create the file when
 * it is missing. The IFileHelper members forward to the static methods and always use that same
 * file, while separate helpers delete files and turn URL-style paths into Windows paths.
 */
using System;
using System.Text;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;


namespace ConsoleApplication1
{
    /// <summary>
    /// 文本文件操作辅助器，提供同步操作，写锁等功能
    /// </summary>
    public class FileHelper : IFileHelper
    {
        /// <summary>
        /// Fixed path of the counter record, which every read and write uses.
        /// </summary>
        private static string root;
        /// <summary>
        /// Shared by every lock block; Monitor locks are reentrant, so a reader or writer can call
        /// CreateFile while already holding it.
        /// </summary>
        private static object locker;

        static FileHelper()
        {
            locker = new object();
            root = @"c:\log\syn_counter.txt";
        }
        public static string ReadSynUnicode()//本次增加同步机制
        {
            lock (locker)
            {
                StreamReader reader = null;
                try
                {
                    if (!Exist(root))
                        CreateFile(root);
                    reader = new StreamReader(root, Encoding.UTF8);
                    // Returns only the first line; on a freshly created empty file, ReadLine gives
                    // null rather than an empty string.
                    return reader.ReadLine();
                }
                catch (Exception)
                {
                    // Any read failure comes back as an empty string, so callers cannot tell a
                    // failed read from an empty line.
                    return "";
                }
                finally
                {
                    if (reader != null)
                        reader.Close();
                }
            }
        }
        public static bool Exist(string file)
        {
            return File.Exists(file);
        }
        public static void CreateFile(string file)
        {
            lock (locker)
            {
                StreamWriter writer = File.CreateText(file);
                writer.Flush();
                writer.Close();
            }
        }

        /// <summary>
        /// 同步写入进度记录
        /// </summary>
        public static void WriteSynUnicode(object txt)
        {
            lock (locker)
            {
                StreamWriter writer = null;
                try
                {
                    if (!Exist(root))
                        CreateFile(root);
                    // Append is false, so txt replaces the whole file; exceptions are not caught
                    // here and reach the caller after the writer is closed.
                    writer = new StreamWriter(root, false, Encoding.UTF8);
                    writer.Write(txt);
                    writer.Flush();
                }
                finally
                {
                    if (writer != null)
                        writer.Close();
                }
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        public static bool Delete(string filepath)
        {
            if (!File.Exists(filepath)) return false;
            File.Delete(filepath);
            return true;
        }
        public static bool Delete(string serverpath, string relativepath)
        {
            // Trimming strips every leading slash, dot or backslash, so with serverpath c:\site,
            // "../img/a.png" becomes img\a.png and then c:\site\img\a.png.
            relativepath = relativepath.TrimStart('/', '.', '\\');
            relativepath = relativepath.Replace('/', '\\');
            relativepath = Path.Combine(serverpath, relativepath);
            return Delete(relativepath);
        }
        public static string ConvertUrlToPath(string url)
        {
            url = url.TrimStart('/', '.', '\\');
            return url.Replace('/', '\\');
        }

        // IFileHelper：登记进度的实例调用，都落在同一个进度记录 root 上
        string IFileHelper.Name
        {
            get { return Path.GetFileName(root); }
        }
        string IFileHelper.Path
        {
            get { return root; }
        }
        string IFileHelper.Read()
        {
            return ReadSynUnicode();
        }
        string IFileHelper.Read(int line)
        {
            lock (locker)
            {
                try
                {
                    if (!Exist(root))
                        CreateFile(root);
                    // A line past the end fails like any other read, as an empty string.
                    return File.ReadAllLines(root, Encoding.UTF8)[line];
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        void IFileHelper.Write(string txt)
        {
            WriteSynUnicode(txt);
        }
    }
}
