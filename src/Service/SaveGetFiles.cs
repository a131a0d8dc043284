/*
 * Persists objects as JSON text files with JavaScriptSerializer and reads them back. Both SaveFile
 * overloads serialize first and then pass the text to FileWrite through a StreamWriter from
 * File.CreateText; the Get methods read the whole file and deserialize it. Every method catches
 * exceptions and passes their message to Logging.LogWrite instead of throwing, so callers see a
 * failure only as an unwritten file or an empty or default result.
 */
using rensanor.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;

namespace rensanor.Service
{
    class SaveGetFiles
    {

        public static void SaveFile<T>(List<T> list, string path)
        {
            try
            {
                JavaScriptSerializer jSerializer = new JavaScriptSerializer();
                string jser = jSerializer.Serialize(list);
                // File.CreateText creates the file if it does not exist, and replaces any text
                // already in it.
                using (StreamWriter txtWriter = File.CreateText(path))
                {
                    FileWrite(jser, txtWriter);
                }

            }
            catch (Exception ex)
            {
                Logging.LogWrite("SaveFile: " + ex.Message);
            }

        }

        /// <summary>
        /// When the argument is a List, C# picks the list overload above as the more specific
        /// match, and either overload would write the same JSON.
        /// </summary>
        public static void SaveFile<T>(T obj, string path)
        {
            try
            {
                JavaScriptSerializer jSerializer = new JavaScriptSerializer();
                string jser = jSerializer.Serialize(obj);
                using (StreamWriter txtWriter = File.CreateText(path))
                {
                    FileWrite(jser, txtWriter);
                }
            }
            catch (Exception ex)
            {
                Logging.LogWrite("SaveFile: " + ex.Message);
            }

        }

        public static void FileWrite(string jser, TextWriter txtWriter)
        {
            try
            {
                // With the {0} format, jser is inserted verbatim, so braces inside the JSON are
                // not read as format placeholders.
                txtWriter.WriteLine("{0}", jser);
            }
            catch (Exception ex)
            {
                Logging.LogWrite("FileWrite: " + ex.Message);
            }
        }

        public static T GetFileobj<T>(string path)
        {
            try
            {

                if (File.Exists(path))
                {
                    string jser = File.ReadAllText(path);

                    JavaScriptSerializer jSerializer = new JavaScriptSerializer();

                    return jSerializer.Deserialize<T>(jser);

                }
            }
            catch (Exception ex)
            {

                Logging.LogWrite("GetFile: " + ex.Message);
            }

            // Reached when the file is absent or reading or deserializing threw: the result is
            // null for reference types and zero for value types.
            return default(T);
        }


        public static List<T> GetFile<T>(string path)
        {
            // The list starts empty, so a missing file or a thrown exception returns an empty list
            // rather than null.
            List<T> list = new List<T>();

            try
            {
                if (File.Exists(path))
                {
                    string jser = File.ReadAllText(path);

                    JavaScriptSerializer jSerializer = new JavaScriptSerializer();

                    list = jSerializer.Deserialize<List<T>>(jser);

                }
            }
            catch (Exception ex)
            {

                Logging.LogWrite("GetFile: " + ex.Message);
            }

            return list;
        }




    }
}
