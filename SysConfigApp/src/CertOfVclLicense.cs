using System;
namespace SysConfigApp
{
    /// <summary>
    /// 行驶证
    /// </summary>
    public class CertOfVclLicense
    {
        /// <summary>
        /// 号牌号码
        /// </summary>
        public string 号牌号码 { get; set; }
        /// <summary>
        /// 车辆类型
        /// </summary>
        public string 车辆类型 { get; set; }
        /// <summary>
        /// 所有人
        /// </summary>
        public string 所有人 { get; set; }
        /// <summary>
        /// 住址
        /// </summary>
        public string 住址 { get; set; }
        /// <summary>
        /// 使用性质
        /// </summary>
        public string 使用性质 { get; set; }
        /// <summary>
        /// 品牌型号
        /// </summary>
        public string 品牌型号 { get; set; }
        /// <summary>
        /// 车辆识别代号
        /// </summary>
        public string 车辆识别代号 { get; set; }
        /// <summary>
        /// 发动机号码
        /// </summary>
        public string 发动机号码 { get; set; }
        /// <summary>
        /// 注册日期
        /// </summary>
        public DateTime 注册日期 { get; set; }
        /// <summary>
        /// 发证日期
        /// </summary>
        public DateTime 发证日期 { get; set; }
    }
}
