// Stand-in for the outside library ConfigHelper: reads and writes the INI file chosen by Init, parsed by ini-parser.
using System.IO;
using System.Text;
using IniParser;
using IniParser.Model;

namespace ConfigHelper
{
    public static class ReadWriteInI
    {
        private static string strPath;
        private static IniData data = new IniData();
        private static FileIniDataParser parser = new FileIniDataParser();

        public static void Init(string path)
        {
            strPath = path.Replace('\\', Path.DirectorySeparatorChar);
            data = File.Exists(strPath) ? parser.ReadFile(strPath, Encoding.UTF8) : new IniData();
        }

        public static string ReadString(string section, string key, string sDefault)
        {
            string value = data[section][key];
            return value ?? sDefault;
        }

        public static void WriteString(string section, string key, string value, string comment)
        {
            data[section][key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            parser.WriteFile(strPath, data, Encoding.UTF8);
        }
    }
}
