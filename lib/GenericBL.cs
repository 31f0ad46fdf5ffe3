using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using Npgsql;

namespace FT
{
    /// <summary>
    /// Base class of the site's pages.
    /// </summary>
    public class BasePage : Page
    {
        /// <summary>
        /// Shows the message in the page's lblMessage label.
        /// </summary>
        public void ShowCustomizedErrorMessage(string strMessage, Page objPage, Type objType)
        {
            ((Label)objPage.FindControl("lblMessage")).Text = strMessage;
        }
    }
}

namespace FT.GenericBL
{
    public class GenericConfigManager
    {
        /// <summary>
        /// The same site is deployed either for administrators (true) or for clients (false).
        /// </summary>
        public static bool IsAdminUser
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["IsAdminUser"]); }
        }

        public static bool EXCEPTION_STACKTRACE_STATUS
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]); }
        }

        public static string MFConString
        {
            get { return ConfigurationManager.ConnectionStrings["MFConString"].ConnectionString; }
        }
    }

    public class AdminConfigManager
    {
        public static string GROUPID_TEXT
        {
            get { return ConfigurationManager.AppSettings["GROUPID_TEXT"]; }
        }
    }

    public class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, bool blnStackTrace, Exception exc)
        {
            WriteLog(strPage, strMethod, blnStackTrace ? exc.ToString() : exc.Message);
        }

        /// <summary>
        /// Appends a line to the log file that web.config names (ErrorLogFile).
        /// </summary>
        public static void WriteLog(string strPage, string strMethod, string strMessage)
        {
            string strFile = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ErrorLogFile"]);
            Directory.CreateDirectory(Path.GetDirectoryName(strFile));
            File.AppendAllText(strFile, DateTime.Now + " " + strPage + " " + strMethod + ": " + strMessage + Environment.NewLine);
        }
    }

    public class UserInfo
    {
        public string MFConString { get; set; }
    }

    public class LoggedinUser
    {
        public string UserId { get; set; }
        public string GroupId { get; set; }
        public string XPlazaGroupId { get; set; }
        /// <summary>
        /// The exchange codes the user may trade, comma-separated.
        /// </summary>
        public string UserMFExchangeId { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    public class SessionManager
    {
        /// <summary>
        /// The signed-in user, kept in the session by the sign-in page.
        /// </summary>
        public static LoggedinUser GetLoggedinUser
        {
            get { return HttpContext.Current.Session["LoggedinUser"] as LoggedinUser; }
            set { HttpContext.Current.Session["LoggedinUser"] = value; }
        }
    }

    public class CacheManager
    {
        /// <summary>
        /// A master table from the application cache, read from the MF database on a miss.
        /// </summary>
        public static DataTable GetMFMasterFromCache(int intMasterType, string strMasterName)
        {
            string strKey = strMasterName + intMasterType;
            DataTable dtMaster = HttpRuntime.Cache[strKey] as DataTable;
            if (dtMaster == null)
            {
                dtMaster = DataAccess.GetDataTable(GenericConfigManager.MFConString, "SELECT * FROM " + strMasterName + " ORDER BY 1");
                HttpRuntime.Cache.Insert(strKey, dtMaster);
            }
            return dtMaster;
        }
    }

    public class GenericResponse
    {
        public bool ResponseStatus { get; set; }
        public DataSet ResponseDataset { get; set; }
        public List<string> Messages { get; set; }

        /// <summary>
        /// Runs each query into a table of ResponseDataset; a database error sets ResponseStatus
        /// false and puts the error into Messages[0].
        /// </summary>
        public static GenericResponse FromQueries(string strConString, string[] arrQueries, params object[] arrParameters)
        {
            GenericResponse objResponse = new GenericResponse { ResponseDataset = new DataSet(), Messages = new List<string>() };
            try
            {
                foreach (string strQuery in arrQueries)
                {
                    objResponse.ResponseDataset.Tables.Add(DataAccess.GetDataTable(strConString, strQuery, arrParameters));
                }
                objResponse.ResponseStatus = true;
            }
            catch (Exception exc)
            {
                objResponse.Messages.Add(exc.Message);
            }
            return objResponse;
        }
    }

    public class DataAccess
    {
        /// <summary>
        /// Runs a query whose values come as name, value pairs of parameters.
        /// </summary>
        public static DataTable GetDataTable(string strConString, string strQuery, params object[] arrParameters)
        {
            using (NpgsqlConnection objCon = new NpgsqlConnection(strConString))
            using (NpgsqlCommand objCmd = new NpgsqlCommand(strQuery, objCon))
            {
                for (int i = 0; i < arrParameters.Length; i += 2)
                {
                    objCmd.Parameters.AddWithValue((string)arrParameters[i], arrParameters[i + 1] ?? "");
                }
                DataTable dtResult = new DataTable();
                new NpgsqlDataAdapter(objCmd).Fill(dtResult);
                return dtResult;
            }
        }
    }

    public class ResourceManager
    {
        /// <summary>
        /// A grid column's display name for the current culture, from Resources/ColumnNames.resx
        /// (ColumnNames.{culture}.resx where there is one), or the key itself where there is none.
        /// </summary>
        public static string GetCultureSpecificNames(string strKey)
        {
            return GetResourceValue("ColumnNames", strKey) ?? strKey;
        }

        internal static string GetResourceValue(string strResource, string strKey)
        {
            string strFile = HostingEnvironment.MapPath("~/Resources/" + strResource + "." + CultureInfo.CurrentUICulture.Name + ".resx");
            if (!File.Exists(strFile))
            {
                strFile = HostingEnvironment.MapPath("~/Resources/" + strResource + ".resx");
            }
            return XDocument.Load(strFile).Root.Elements("data").Where(d => (string)d.Attribute("name") == strKey).Select(d => (string)d.Element("value")).FirstOrDefault();
        }
    }

    public class MsgManager
    {
        /// <summary>
        /// The text for a message code, from Resources/Messages.resx.
        /// </summary>
        public static string GetMsgCodeValue(string strMsgCode)
        {
            return ResourceManager.GetResourceValue("Messages", strMsgCode);
        }
    }
}
