/*
 * License provider that grants nothing: GetLicense returns null for every type and instance,
 * whatever allowExceptions says.
 */
using System;
using System.ComponentModel;

namespace Valleza.ComponentModel
{
    /// <summary>
    /// Web 控件的许可证检查。没有有效的许可证密钥，因此不颁发许可证，控件在运行时显示演示警告。
    /// </summary>
    public class LgbLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// 获取许可证：不颁发
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
