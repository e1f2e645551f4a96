using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Csv.Serialization
{
    /// <summary>
    /// Reads and writes table rows as CSV. The first line names the columns; each column fills the
    /// public read/write property of T with the same name (case is ignored), properties marked
    /// [CsvIgnore] are left out, and columns naming no property are skipped. A row whose cell count
    /// differs from the header, an unclosed quote or a cell that can't be turned into its
    /// property's type throws InvalidCsvFormatException.
    /// </summary>
    public class CsvSerializer<T> where T : class, new()
    {
        public char Separator { get; set; }
        public bool UseTextQualifier { get; set; }
        public bool UseLineNumbers { get; set; }
        public bool IgnoreReferenceTypesExceptString { get; set; }
        public bool IgnoreEmptyLines { get; set; }

        private const string RowNumberColumn = "RowNumber";
        private const char Qualifier = '"';

        public CsvSerializer()
            : this(true)
        { }

        /// <summary>
        /// With ignoreEmptyLines false an empty line between rows is a malformed row; line breaks
        /// closing the text are never rows.
        /// </summary>
        public CsvSerializer(bool ignoreEmptyLines)
        {
            Separator = ',';
            UseLineNumbers = true;
            IgnoreEmptyLines = ignoreEmptyLines;
        }

        /// <summary>
        /// Parses a whole table text (a TextAsset's text).
        /// </summary>
        public IList<T> Deserialize(string text)
        {
            return Read(text);
        }

        /// <summary>
        /// Parses table text handed over as a string (TableLoader.LoadFromText: the text of a
        /// TextAsset, a downloaded file or Lua); the same format as Deserialize.
        /// </summary>
        public IList<T> DeserializeStream(string text)
        {
            return Read(text);
        }

        /// <summary>
        /// Parses a table listed in HashList (BasicSlug, MSSkillData); the same format as
        /// Deserialize, columns matched to properties by name.
        /// </summary>
        public IList<T> DeserializeHash(string text)
        {
            return Read(text);
        }

        public string Serialize(IList<T> data)
        {
            List<PropertyInfo> props = new List<PropertyInfo>(GetProperties(typeof(T)).Values);
            StringBuilder sb = new StringBuilder();
            List<string> cells = new List<string>();

            if (UseLineNumbers) cells.Add(RowNumberColumn);
            foreach (PropertyInfo p in props) cells.Add(p.Name);
            WriteLine(sb, cells);

            for (int i = 0; i < data.Count; i++)
            {
                cells.Clear();
                if (UseLineNumbers) cells.Add((i + 1).ToString(CultureInfo.InvariantCulture));
                foreach (PropertyInfo p in props)
                {
                    object value = p.GetValue(data[i], null);
                    cells.Add(value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                WriteLine(sb, cells);
            }
            return sb.ToString();
        }

        private void WriteLine(StringBuilder sb, List<string> cells)
        {
            for (int i = 0; i < cells.Count; i++)
            {
                if (i > 0) sb.Append(Separator);
                string cell = cells[i];
                // Without the text qualifier cells are written as they are, as they are read.
                if (UseTextQualifier)
                    sb.Append(Qualifier).Append(cell.Replace("\"", "\"\"")).Append(Qualifier);
                else
                    sb.Append(cell);
            }
            sb.Append("\r\n");
        }

        private IList<T> Read(string text)
        {
            if (text == null) return null;
            // A byte order mark left by the file's encoding is not part of the first column name.
            TextReader reader = new StringReader(text.TrimStart('\uFEFF'));
            Type type = typeof(T);
            List<T> result = new List<T>();
            Dictionary<string, PropertyInfo> props = GetProperties(type);
            int line = 1;
            List<string> header = ReadRow(reader, ref line);
            if (header == null) return result;

            PropertyInfo[] columns = new PropertyInfo[header.Count];
            for (int c = 0; c < header.Count; c++)
            {
                string name = header[c].Trim();
                if (UseLineNumbers && c == 0) continue;
                PropertyInfo p;
                if (props.TryGetValue(name, out p))
                    columns[c] = p;
            }

            while (true)
            {
                int rowLine = line;
                List<string> cells = ReadRow(reader, ref line);
                if (cells == null) break;

                if (cells.Count == 1 && cells[0].Length == 0)
                {
                    if (IgnoreEmptyLines || reader.Peek() < 0 || OnlyLineBreaksLeft(reader)) continue;
                    throw new InvalidCsvFormatException(string.Format("Empty line at line {0}", rowLine));
                }
                if (cells.Count != header.Count)
                    throw new InvalidCsvFormatException(string.Format("Line {0} has {1} cells, the header has {2}", rowLine, cells.Count, header.Count));

                T item = new T();
                for (int c = 0; c < cells.Count; c++)
                {
                    PropertyInfo p = columns[c];
                    // An empty cell still sets a string property to "" (the row setters parse it
                    // into empty lists); other types keep their default.
                    if (p == null || (cells[c].Length == 0 && p.PropertyType != typeof(string))) continue;
                    try
                    {
                        p.SetValue(item, ConvertCell(cells[c], p.PropertyType), null);
                    }
                    catch (Exception ex)
                    {
                        if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                        throw new InvalidCsvFormatException(string.Format("Line {0}, column '{1}': '{2}' is no {3}", rowLine, header[c], cells[c], p.PropertyType.Name), ex);
                    }
                }
                result.Add(item);
            }
            return result;
        }

        private static bool OnlyLineBreaksLeft(TextReader reader)
        {
            // Only reached when empty lines are not allowed; the reader is a StringReader over the
            // rest of the text, so looking ahead consumes nothing that is still needed.
            while (reader.Peek() == '\r' || reader.Peek() == '\n') reader.Read();
            return reader.Peek() < 0;
        }

        /// <summary>
        /// Reads one record; a quoted cell may hold separators, doubled quotes and line breaks.
        /// Returns null at the end of the text.
        /// </summary>
        private List<string> ReadRow(TextReader reader, ref int line)
        {
            if (reader.Peek() < 0) return null;

            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            bool wasQuoted = false;
            int startLine = line;

            while (true)
            {
                int ch = reader.Read();
                if (ch < 0)
                {
                    if (quoted)
                        throw new InvalidCsvFormatException(string.Format("Unclosed text qualifier in the row starting at line {0}", startLine));
                    break;
                }
                char c = (char)ch;
                if (quoted)
                {
                    if (c == Qualifier)
                    {
                        if (reader.Peek() == Qualifier)
                        {
                            reader.Read();
                            cell.Append(Qualifier);
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        if (c == '\n') line++;
                        cell.Append(c);
                    }
                    continue;
                }

                if (c == Separator)
                {
                    cells.Add(wasQuoted ? cell.ToString() : cell.ToString().Trim());
                    cell.Length = 0;
                    wasQuoted = false;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && reader.Peek() == '\n') reader.Read();
                    line++;
                    break;
                }
                else if (c == Qualifier && UseTextQualifier && cell.ToString().Trim().Length == 0 && !wasQuoted)
                {
                    cell.Length = 0;
                    quoted = true;
                    wasQuoted = true;
                }
                else if (wasQuoted)
                {
                    if (!char.IsWhiteSpace(c))
                        throw new InvalidCsvFormatException(string.Format("Text after a closing text qualifier at line {0}", line));
                }
                else
                {
                    cell.Append(c);
                }
            }
            cells.Add(wasQuoted ? cell.ToString() : cell.ToString().Trim());
            return cells;
        }

        private object ConvertCell(string text, Type type)
        {
            Type under = Nullable.GetUnderlyingType(type);
            if (under != null) type = under;

            if (type == typeof(string)) return text;
            if (type.IsEnum)
            {
                object value = Enum.Parse(type, text.Trim(), true);
                return value;
            }
            if (type == typeof(bool))
            {
                string t = text.Trim();
                if (t == "1") return true;
                if (t == "0") return false;
                return bool.Parse(t);
            }
            if (type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);

            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (converter != null && converter.CanConvertFrom(typeof(string)))
                return converter.ConvertFromInvariantString(text);
            throw new NotSupportedException("No conversion from text to " + type.Name);
        }

        /// <summary>
        /// The public read/write properties of the row type by name, without [CsvIgnore] ones and,
        /// when IgnoreReferenceTypesExceptString is set, without reference types other than string.
        /// </summary>
        private Dictionary<string, PropertyInfo> GetProperties(Type type)
        {
            Dictionary<string, PropertyInfo> result = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                if (p.GetSetMethod() == null || p.GetGetMethod() == null) continue;
                if (p.GetCustomAttributes(typeof(CsvIgnoreAttribute), true).Length > 0) continue;
                if (IgnoreReferenceTypesExceptString && !p.PropertyType.IsValueType && p.PropertyType != typeof(string)) continue;
                if (!result.ContainsKey(p.Name)) result.Add(p.Name, p);
            }
            return result;
        }
    }
}
