// Replacement for the maker's Jalbeno.Framework (not available): XML loading helper.
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Tools
{
    public static class ts_Serialization
    {
        public static T LoadObjectFromFile<T>(string path, Encoding encoding)
        {
            using (var reader = new StreamReader(path, encoding))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
