/*
 * A plain holder of 身份证 fields with six settable properties; 出生日期 is a DateTime and the rest are
 * strings.
 */
namespace SysConfigApp
{
    using System;

    /// <summary>
    /// 身份证
    /// </summary>
    public class CertOfIDCard
    {
        public string 姓名 { get; set; }
        public string 性别 { get; set; }
        public string 民族 { get; set; }
        public DateTime 出生日期 { get; set; }
        public string 住址 { get; set; }
        public string 身份证号 { get; set; }
    }
}
