/*
 * Keeps name/value string pairs in memory and stores them in a text file with one "name=value"
 * line per entry. Load reads that file and passes each pair through Write, and Flush writes the
 * text from ToString back over the file. Write rejects names and values the line format cannot
 * hold. Load and Flush report errors as a message string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace YAXBPC
{
    class Database
    {
        private string filePath = "";
        /// <summary>
        /// Parallel to data: data[i] is the value of names[i], and Write keeps both lists the same
        /// length and in first-insertion order.
        /// </summary>
        private List<String> names = new List<string>();
        private List<String> data = new List<string>();

        public Database(string filePath)
        {
            this.filePath = filePath;
        }

        public string FilePath { get => filePath; set => filePath = value; }

        public bool Write(string name, string value)
        {
            // Load splits each line at its first '=' and at line breaks, so such names, and values
            // with line breaks, could not be read back.
            if (name.Contains("=") || name.Contains("\r") || name.Contains("\n") ||
                value.Contains("\r") || value.Contains("\n"))
                return false;

            int i = names.IndexOf(name);
            if (i < 0)
            {
                names.Add(name);
                data.Add(value);
            }
            else
            {
                // An existing name keeps its position, so ToString keeps its order.
                data[i] = value;
            }
            return true;
        }

        public string Read(string name)
        {
            int i = names.IndexOf(name);
            if (i >= 0)
                return data[i];
            // Null means the name is absent, which differs from a stored empty value.
            return null;
        }

        public string Load()
        {
            try
            {
                string[] lines = File.ReadAllLines(filePath);
                foreach (string line in lines)
                {
                    // Only the first '=' splits the line, so "a=b=c" gives name "a" and value
                    // "b=c".
                    int i = line.IndexOf("=");
                    // Skips lines with no '=' and lines starting with '=' (empty name).
                    if (i > 0)
                    {
                        string name = line.Substring(0, i);
                        string value = line.Length > i + 1 ?
                            line.Substring(i + 1) : "";
                        // Merges into entries already held, so a later duplicate line overwrites
                        // an earlier one.
                        Write(name, value);
                    }
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return "OK";
        }

        public string Flush()
        {
            try
            {
                File.WriteAllText(filePath, ToString());
            }
            catch (Exception e)
            {
                return e.Message;
            }
            // Success gives null here but "OK" from Load.
            return null;
        }

        public override string ToString()
        {
            string r = "";
            int n = names.Count;
            for (int a = 0; a < n; a++)
            {
                r += names[a] + "=" + data[a] + "\n";
            }
            return r;
        }

        public string Close()
        {
            return Flush();
        }
    }
}
