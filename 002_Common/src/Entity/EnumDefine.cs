/*
 * Defines the per-file compare outcome and whether an exclusion rule targets a file or a
 * directory; Unknown is -1, which leaves 0 for NoChange.
 */
namespace Common.Entity
{
    /// <summary>
    /// 扫描文件比对结果
    /// </summary>
    public enum EnumCompareStatus
    {
        Unknown =   -1,
        NoChange = 0,
        Added = 1,
        Deleted = 2,
        Modified = 3,
        Denied = 4
    }

    /// <summary>
    /// 排除类型
    /// </summary>
    public enum ExcludeType
    {
        File=1,
        Directory=2
    }
}
