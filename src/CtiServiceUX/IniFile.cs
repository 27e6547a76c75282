/*
 * Loads connection and service settings from an XML file once, at construction, and exposes them
 * through read-only properties. The constructor first resets every field to its default and then
 * reads the file, so only the settings found in the file overwrite those defaults. If the file is
 * missing, the object keeps its empty strings, zero ports and logging switched on. Numeric and
 * boolean text is converted through Utility, which turns unreadable values into 0 or false instead
 * of throwing.
 */
using System.IO;
using System.Xml;

namespace com.welvivex.CtiService
{
    public class IniFile
    {
        private string  _ctiSendHost = string.Empty;
        private int     _ctiSendPort = 0;
        private int     _ctiReceivePort = 0;

        private string _dbServer = string.Empty;
        private string _dbUserId = string.Empty;
        private string _dbPassword = string.Empty;
        private string _dbDatabaseName = string.Empty;

        public string CTISENDHOST
        {
            get { return _ctiSendHost; }
        }

        public int CTISENDPORT
        {
            get { return _ctiSendPort; }
        }

        public int CTIRECEIVEPORT
        {
            get { return _ctiReceivePort; }
        }

        public string DBSERVER
        {
            get { return _dbServer; }
        }

        public string DBUSERID
        {
            get { return _dbUserId;}
        }

        public string DBPASSWORD
        {
            get { return _dbPassword; }
        }

        public string DBDATABASENAME
        {
            get { return _dbDatabaseName; }
        }

        
        
        /// <summary>
        /// Starts as true, so logging stays on when the element is absent. Text that bool.TryParse
        /// rejects, such as "yes", switches it off.
        /// </summary>
        private bool _outputLog = true;
        public bool OUTPUTLOG
        {
            get { return _outputLog; }
        }
        
        
        private string _sqlGetTelList = string.Empty;

        public string SQL_GETTELLIST
        {
            get { return _sqlGetTelList; }
        }

        /// <summary>
        /// initMember must run before ReadIniFile so that file values are never overwritten by the
        /// defaults.
        /// </summary>
        public IniFile()
        {
            initMember();
            ReadIniFile();

        }

        private void initMember()
        {
            _ctiSendHost = string.Empty;
            _ctiSendPort = 0;
            _ctiReceivePort = 0;

            _dbServer = string.Empty;
            _dbUserId = string.Empty;
            _dbPassword = string.Empty;
            _dbDatabaseName = string.Empty;

            _outputLog = true;
            _sqlGetTelList = string.Empty;
        }
        


        private void ReadIniFile()
        {
            // This relative path is resolved against the process's current directory, which may
            // differ from the executable's folder.
            string iniFilePath = "CtiService.xml";
            if (!File.Exists(iniFilePath))
                return;

            using (XmlReader reader = XmlReader.Create(iniFilePath))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Elements match by case-sensitive local name at any depth. If a name
                        // repeats, the last one wins. The element names differ from the properties
                        // they feed: DBUSERNAME sets DBUSERID and DBNAME sets DBDATABASENAME.
                        switch (reader.LocalName)
                        {
                            case "DBSERVER":
                                // ReadString collects the element's text content, so an empty
                                // element stores an empty string.
                                _dbServer = reader.ReadString();
                                break;

                            case "DBUSERNAME":
                                _dbUserId = reader.ReadString();
                                break;

                            case "DBPASSWORD":
                                _dbPassword = reader.ReadString();
                                break;

                            case "DBNAME":
                                _dbDatabaseName = reader.ReadString();
                                break;

                            case "CTISENDHOST":
                                _ctiSendHost = reader.ReadString();
                                break;

                            case "CTISENDPORT":
                                // Text that is not a number, or is out of int range, gives 0, the
                                // same result as a missing element. For example, "80x" becomes 0.
                                _ctiSendPort = Utility.toInt(reader.ReadString());
                                break;

                            case "CTIRECEIVEPORT":
                                _ctiReceivePort = Utility.toInt(reader.ReadString());
                                break;

                            case "OUTPUTLOG":
                                _outputLog = Utility.toBool(reader.ReadString());
                                break;

                            case "GETSQL_TELLIST":
                                _sqlGetTelList = reader.ReadString();
                                break;
                        }
                    }
                }   
                
            }

        }
    }
}
