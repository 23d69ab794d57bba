namespace BLL.WebService
{
    /// <summary>The kinds of object that own attachments.</summary>
    public enum 主体种类
    {
        案件,
        当事人,
    }
}
