/*
 * Keeps four string settings and round-trips them through an XML file with XmlSerializer.
 * LoadConfig builds a fresh instance from a file, and SaveConfig writes the current instance back.
 */
using System.IO;
using System.Xml.Serialization;

namespace BellaNex
{
    /// <summary>
    /// 配置类
    /// </summary>
    public class SConfig
    {
        /// <summary>
        /// Fields start empty, so a setting absent from the XML stays an empty string rather than
        /// null.
        /// </summary>
        private string serverUrl = string.Empty;
        private string adoKey = string.Empty;
        private string userCode = string.Empty;
        private string courtCode = string.Empty;
       

        /// <summary>
        /// 服务器URL
        /// </summary>
        public string ServerUrl
        {
            // XmlSerializer reads and writes each value through this public get/set pair, as an
            // element named after the property.
            get { return serverUrl; }
            set { serverUrl = value; }
        }

        /// <summary>
        /// SQL连接字符串
        /// </summary>
        public string AdoKey
        {
            get { return adoKey; }
            set { adoKey = value; }
        }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string UserCode
        {
            get { return userCode; }
            set { userCode = value; }
        }

        /// <summary>
        /// 场馆编码
        /// </summary>
        public string CourtCode
        {
            get { return courtCode; }
            set { courtCode = value; }
        }

        /// <summary>
        /// 加载配置
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        static public SConfig LoadConfig(string file)
        {
            XmlSerializer ser = new XmlSerializer(typeof(SConfig));
            // A missing file throws here, before the try, and the exception reaches the caller.
            StreamReader reader = new StreamReader(file);
            SConfig config;
            try
            {
                // Malformed XML throws InvalidOperationException.
                config = ser.Deserialize(reader) as SConfig;
            }
            finally
            {
                // Runs even when deserializing throws, so the file handle is released.
                reader.Close();
            }

            return config;
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="file"></param>
        public void SaveConfig(string file)
        {
            XmlSerializer ser = new XmlSerializer(typeof(SConfig));
            // Creates the file or truncates an existing one.
            StreamWriter writer = new StreamWriter(file);
            ser.Serialize(writer, this);
            // Close flushes buffered text to disk.
            writer.Close();
        }
    }
}
