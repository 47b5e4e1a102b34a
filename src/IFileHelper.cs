/*
 * Progress-record contract: a name, a path, whole or per-line reads, and a write.
 */
namespace ConsoleApplication1
{
    /// <summary>
    /// 文件类的通用登记进度接口，协助上层调用
    /// </summary>
    public interface IFileHelper
    {
        string Name { get; }
        string Path { get; }
        string Read();
        string Read(int line);
        void Write(string txt);
    } 
}
