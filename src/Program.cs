using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;

namespace ConsoleApplication1
{
    /// <summary>
    /// Has no members or entry point here.
    /// </summary>
    public class Program
    {
    }
}
