/*
 * Holds the fields read from a driver's license. 版本 records which layout was found: the 旧版
 * properties are filled for old-style cards and the 新版 properties for new-style ones.
 */
namespace SysConfigApp
{
    using System;

    public class CertOfDrvLicense
    {
        public string 证号 { get; set; }
        public string 姓名 { get; set; }
        public string 性别 { get; set; }
        public string 国籍 { get; set; }
        public string 住址 { get; set; }
        public DateTime 出生日期 { get; set; }
        public DateTime 初次领证日期 { get; set; }
        public string 准驾车型 { get; set; }
        public string 版本 { get; set; }
        //旧版
        public DateTime 旧版有效起始日期 { get; set; }
        public string 旧版有效期限 { get; set; }
        //新版
        public DateTime 新版有效期限 { get; set; }
        public DateTime 新版至 { get; set; }
    }
}
