/*
 * Converts between plist XML files and Hashtable trees. Parsing loads the document, takes the
 * first dict under the root and recurses through ParseValue. Saving wraps ToElement's recursion in
 * a plist root with the Apple DOCTYPE. Both entry points catch every exception and report it as
 * false.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace PELTARO
{
    /// <summary>
    /// Reads and writes XML property lists (Info.plist): dict -> Hashtable, array -> ArrayList, and the plain values.
    /// </summary>
    public static class PListManager
    {
        /// <summary>
        /// The plist is assigned only on success. On a missing file, a root without a dict, or any
        /// parse error, the caller's table is left untouched.
        /// </summary>
        public static bool ParsePListFile(string path, ref Hashtable plist)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                XElement root;
                // The default Prohibit setting would throw on the plist DOCTYPE. Ignore skips it
                // and does not fetch the DTD.
                using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    root = XDocument.Load(reader).Root;
                }
                XElement dict = root == null ? null : root.Elements("dict").FirstOrDefault();
                if (dict == null)
                {
                    return false;
                }
                plist = (Hashtable)ParseValue(dict);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites any file at the path. A failure while building or saving the document returns
        /// false.
        /// </summary>
        public static bool SavePlistToFile(string path, Hashtable plist)
        {
            try
            {
                XDocument doc = new XDocument(
                    new XDocumentType("plist", "-//Apple//DTD PLIST 1.0//EN", "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null),
                    new XElement("plist", new XAttribute("version", "1.0"), ToElement(plist)));
                doc.Save(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static object ParseValue(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "dict":
                    Hashtable table = new Hashtable();
                    XElement[] children = element.Elements().ToArray();
                    // Children alternate key then value. A trailing key with no value is dropped,
                    // and a repeated key keeps its last value.
                    for (int i = 0; i + 1 < children.Length; i += 2)
                    {
                        table[children[i].Value] = ParseValue(children[i + 1]);
                    }
                    return table;
                case "array":
                    ArrayList list = new ArrayList();
                    foreach (XElement child in element.Elements())
                    {
                        list.Add(ParseValue(child));
                    }
                    return list;
                case "integer":
                    // A malformed number throws here. Under ParsePListFile that becomes a false
                    // return.
                    return long.Parse(element.Value, CultureInfo.InvariantCulture);
                case "real":
                    return double.Parse(element.Value, CultureInfo.InvariantCulture);
                case "true":
                    return true;
                case "false":
                    return false;
                case "date":
                    return DateTime.Parse(element.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                case "data":
                    // Whitespace around the base64 text is trimmed, because plist data blocks are
                    // often wrapped across lines.
                    return Convert.FromBase64String(element.Value.Trim());
                default:
                    // Unknown tags are read as their text content, as are string and key.
                    return element.Value;
            }
        }

        private static XElement ToElement(object value)
        {
            // IDictionary is checked before IEnumerable because a dictionary is also enumerable.
            // Keys are written with ToString().
            if (value is IDictionary)
            {
                XElement dict = new XElement("dict");
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    dict.Add(new XElement("key", entry.Key.ToString()), ToElement(entry.Value));
                }
                return dict;
            }
            if (value is bool)
            {
                return new XElement((bool)value ? "true" : "false");
            }
            // Only these four integer types are widened to long. Types such as uint, ulong or
            // decimal fall through to string.
            if (value is int || value is long || value is short || value is byte)
            {
                return new XElement("integer", Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            }
            if (value is float || value is double)
            {
                // The "R" format round-trips, so 0.1 is written as 0.1 and reads back as the same
                // double.
                return new XElement("real", Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
            }
            if (value is DateTime)
            {
                // Seconds precision only, so fractional seconds are lost. A DateTime of
                // Unspecified kind is treated as local time before conversion.
                return new XElement("date", ((DateTime)value).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture));
            }
            // byte[] must come before the IEnumerable case, or it would be written as an array of
            // integers.
            if (value is byte[])
            {
                return new XElement("data", Convert.ToBase64String((byte[])value));
            }
            if (value is IEnumerable && !(value is string))
            {
                XElement array = new XElement("array");
                foreach (object item in (IEnumerable)value)
                {
                    array.Add(ToElement(item));
                }
                return array;
            }
            // Null becomes an empty string element. Anything else unmatched is written as its
            // ToString().
            return new XElement("string", value == null ? string.Empty : value.ToString());
        }
    }
}
