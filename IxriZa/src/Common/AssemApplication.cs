using System.Reflection;

namespace IxriZa.Common
{
    /// <summary>
    /// 程序集信息(由生成文件设定)
    /// </summary>
    public class AssemApplication
    {
        public static string ProName;
        public static string Version;
        public static string Copyright;
        public static string Title;
        public static string CompanyName;
        public static string Description;

        /// <summary>
        /// Call this before reading the fields, which are null until then; a missing attribute
        /// makes GetCustomAttribute return null, so reading its property throws
        /// NullReferenceException.
        /// </summary>
        public static void ApplicationInfo()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            ProName = ((AssemblyProductAttribute)asm.GetCustomAttribute(typeof(AssemblyProductAttribute))).Product;
            Version = asm.GetName().Version.ToString();
            Copyright = ((AssemblyCopyrightAttribute)asm.GetCustomAttribute(typeof(AssemblyCopyrightAttribute))).Copyright;
            Title = ((AssemblyTitleAttribute)asm.GetCustomAttribute(typeof(AssemblyTitleAttribute))).Title;
            CompanyName = ((AssemblyCompanyAttribute)asm.GetCustomAttribute(typeof(AssemblyCompanyAttribute))).Company;
            Description = ((AssemblyDescriptionAttribute)asm.GetCustomAttribute(typeof(AssemblyDescriptionAttribute))).Description;
        }
    }
}
