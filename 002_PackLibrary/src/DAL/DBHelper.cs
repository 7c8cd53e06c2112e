/*
 * Holds five connection settings as text, each starting as string.Empty until a loader sets it;
 * nothing here opens a connection or checks a value.
 */
namespace PackLibrary.DAL
{
    /// <summary>
    /// The database connection parameters, filled by CoreUtility.loadDBParameter.
    /// </summary>
    public class DBHelper
    {
        private string _hostAddress = string.Empty;
        /// <summary>
        /// The port is kept as a string, so converting it to a number is up to whoever uses it.
        /// </summary>
        private string _port = string.Empty;
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private string _dbName = string.Empty;

        public string HostAddress
        {
            get { return _hostAddress; }
            set { _hostAddress = value; }
        }

        public string Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string DbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }
    }
}
