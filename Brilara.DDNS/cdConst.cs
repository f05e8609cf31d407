namespace Brilara.DDNS
{
	public static class cdConst
	{
		/// <summary>
		/// Every field here is public static but neither const nor readonly, so any code can
		/// reassign it at runtime, and the new value is then seen across the whole process.
		/// </summary>
		public static string sServer = "server";
		public static string sId = "id";
		public static string sPassword = "pswd";
		public static string sHosts = "hosts";
		public static string sLog = "log";
		public static string sLogErrorsOnly = "logErrorsOnly";
		public static string sForce = "force";
		public static string sInterval = "interval";
		public static string sMail = "mail";
		public static string sMailErrorsOnly = "mailErrorsOnly";
		public static string sSmtp = "smtp";
		public static string sPort = "port";
		public static string sMailId = "mailId";
		public static string sMailPassword = "mailPassword";
		public static string sMailTo = "mailTo";
		public static string sMailName = "mailName";
		public static string sMailFrom = "mailFrom";
		public static string sDetectIP = "detectIpURL";
		public static string sTimeOut = "timeOut";

		public static string sSep = "Current IP Address: ";
		public static string sProgramName = "BrilaraDDNS";
		public static string sEventName = "Application";
		public static string sConfigName = "Brilara.DDNS.Service.exe.config";
		public static string sXml = "/configuration/appSettings/add[@key='{0}']";
		public static string sValue = "value";

		public static string sServiceName = "BrilaraDDNS";
		/// <summary>
		/// {0} is a composite-format placeholder that string.Format fills in.
		/// </summary>
		public static string sStatusString = "Service status: {0}";

		/// <summary>
		/// These are plain integers and carry no unit.
		/// </summary>
		public static int defInterval = 300;
		public static int defPort = 25;
		public static int defTimeOut = 40;
	}
}
