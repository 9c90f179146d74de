/*
 * Reads the DBType setting for each business object and replaces any value other than "0" or "1",
 * a missing one included, with "1".
 */
using System.Web.Configuration;

namespace SyleLor.BLL
{
    /// <summary>
    /// 逻辑层基类
    /// </summary>
    public class BaseBLL
    {
        protected string DBType = WebConfigurationManager.AppSettings["DBType"];

        public BaseBLL()
        {
            if (DBType!="0" &&DBType!="1")
            {
               DBType = "1";       
            }
        }
    }
}
