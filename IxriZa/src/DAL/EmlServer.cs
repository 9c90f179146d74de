/*
 * Loads the outgoing mail account stored in the EmlServer table, updates it, and uses it to send
 * an HTML mail to a list of recipients. Mailto reads the account again on every call through
 * Get_EmlServer, so a change made by Eml_update takes effect on the next send.
 */
using System.Data.OleDb;
using System.Text;

using IxriZa.Entities;
using System.Net.Mail;
using System.Net;

namespace IxriZa.DAL
{
	/// <summary>
	/// EmlServer 的摘要说明
	/// </summary>
	public class EmlServer
	{
		#region 邮件服务用户函数
		/// <summary>
		/// 获得当前发送Email用户
		/// </summary>
		/// <returns></returns>
        public static IxriZa.Entities.EmlServer Get_EmlServer()
        {
            string sql = "select * from EmlServer";
            IxriZa.Entities.EmlServer entity = new IxriZa.Entities.EmlServer();
            Access dataAccess = new Access();
            OleDbDataReader dr = dataAccess.ExecuteDataReader(sql);
            // Only the first row is read; with an empty table the returned entity keeps its
            // default field values.
            if (dr.Read())
            {
                entity.id = System.Convert.ToInt32(dr["ID"].ToString());
                entity.Email = dr["Email"].ToString();
                entity.Smtp = dr["Smtp"].ToString();
                entity.Pwd = dr["Pwd"].ToString();
            }
            dr.Close();
            dr.Dispose();
            dataAccess.Dispose();
            return entity;
        }
		//修改Email
		public static int Eml_update(string[] Values)
		{
			Access dataAccess = new Access();
			// The row with ID 1 is the one updated, and Values must hold the new Email, Smtp and
			// Pwd in that order.
			int rst=dataAccess.DataUpdate("EmlServer","ID",1,Values,"Email","Smtp","Pwd");
			dataAccess.Dispose();
			return rst;
		}
		#endregion
		
		#region 邮件发送函数
		/// <summary> 
		/// 邮件发送函数(支持多人发送)
		/// </summary>
		/// <param name="Subject">邮件主题</param>	
		/// <param name="Body">邮件内容</param>	
		/// <param name="EnCode">邮件编码</param>	
		/// <param name="Mails">收件人邮箱数组</param>	
		public static int Mailto(string Subject,string Body,System.Text.Encoding EnCode,params string[] Mails)
		{
			int rst=1;
			IxriZa.Entities.EmlServer iEml = Get_EmlServer();
			//发件人
			MailMessage Outlook=new MailMessage();
			foreach(string ToMail in Mails)
			{
			Outlook.To.Add(ToMail);			
			}
			// The sender's display name is the subject text, encoded with EnCode.
			Outlook.From =new MailAddress(iEml.Email, Subject, EnCode);				
			Outlook.Subject=Subject;										
			Outlook.SubjectEncoding = EnCode;					
			Outlook.Body=Body;
			Outlook.BodyEncoding = EnCode;	
			Outlook.IsBodyHtml = true;
			Outlook.Priority=MailPriority.High;               
			SmtpClient smtp = new SmtpClient();
			smtp.Credentials = new NetworkCredential(iEml.Email, iEml.Pwd);					
			smtp.Host = iEml.Smtp;

			// Only a failed send becomes the 0 result; an address rejected earlier by To.Add or by
			// the MailAddress constructor propagates to the caller instead.
			try
			{
				//发送邮件.
				smtp.Send(Outlook);
			}
			catch
			{
				rst=0;
			}
			finally
			{
				Outlook.Dispose();
			}
            return (rst);
		}
		
		#endregion
	}
}
