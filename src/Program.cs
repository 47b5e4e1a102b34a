/*
 * Increments a persistent counter: null or non-numeric content parses as 0, so an empty record
 * yields 1, which is written back and printed.
 */
using System;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;

namespace ConsoleApplication1
{
    public class Program
    {
        /// <summary>
        /// 读取进度记录，加一后写回并打印
        /// </summary>
        static void Main(string[] args)
        {
            IFileHelper helper = new FileHelper();
            int count;
            int.TryParse(helper.Read(), out count);
            count++;
            helper.Write(count.ToString());
            Console.WriteLine(count);
        }
    }
}
