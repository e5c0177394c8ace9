/*
 * Packs a folder tree into compressed archives, unpacks it again, and holds helpers for tool paths
 * and answer checking. CompressTopic writes one archive per folder: a gzip of a
 * BinaryFormatter-serialized ArrayList of SerializeFileInfo records. A subfolder's archive takes
 * its parent's name plus a hyphen and the subfolder name. DeCompressTopic turns those hyphenated
 * names back into nested output folders and hands each archive to DeCompress. DeCompress inflates
 * the archive in memory and passes it to DeSerializeFiles, which writes the files.
 * GetRegVisualPath builds an executable path from a registry value, and CheckCFAnswerStr compares
 * a result with one or two accepted answers.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Compression;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Collections;
using System.ComponentModel; 

namespace GalneRa
{
    class GeneratorClass
    {
        /// <summary>
        /// Only files directly in dirPath go into the archive fileName. Each subfolder gets a
        /// recursive call whose archive name adds a hyphen and the subfolder name, so fileName X
        /// for a folder holding a, which holds b, yields archives X, X-a and X-a-b. A folder with
        /// no files still gets an archive of an empty list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static void CompressTopic(string dirPath, string fileName)
        {
            ArrayList list = new ArrayList();
            string[] filesPath = Directory.GetFiles(dirPath);

            foreach (string path in filesPath)
            {
                byte[] buffer = File.ReadAllBytes(path);
                SerializeFileInfo info = new SerializeFileInfo(path, buffer);
                list.Add(info);
            }

            IFormatter format = new BinaryFormatter();

            using (Stream destination = new MemoryStream())
            {
                format.Serialize(destination, list);
                // Serialize leaves the position at the end, and CreateCompressFile copies from the
                // current position, so without this rewind the archive would be empty.
                destination.Position = 0;
                CreateCompressFile(destination, fileName);
            }

            string[] dirstr = Directory.GetDirectories(dirPath);

            foreach (string path in dirstr)
            {
                 CompressTopic(path, fileName + "-" + path.Substring(path.LastIndexOf(@"\") + 1, path.Length - path.LastIndexOf(@"\") - 1));
            }

        }

        /// <summary>
        /// Builds the prefix InputdirPath + TopicID + Que or Ans + OperID, then restores every file
        /// of InputdirPath. A name without a hyphen is unpacked straight into OutputdirPath. A
        /// hyphenated name must begin with that prefix, which is cut off with the hyphen, and each
        /// remaining part becomes one nested folder: prefix in\T1Que3 and file in\T1Que3-a-b give
        /// folders a\ then a\b\. Paths are joined by concatenation, so both should end with a
        /// backslash.
        /// </summary>
        public static void DeCompressTopic(string InputdirPath, string TopicID, uint OperID, bool QuestionFlag, string OutputdirPath)
        {
            string Pathfile_last = "";

            if (QuestionFlag)
            {
                Pathfile_last = InputdirPath + TopicID + "Que" + Convert.ToString(OperID);
            }
            else
            {
                Pathfile_last = InputdirPath + TopicID + "Ans" + Convert.ToString(OperID);
            }

            int Int_pos;
            string Str_path, str, Str_Explan;

            string[] dirPathstr = Directory.GetFiles(InputdirPath);
            foreach (string Str_dirpath in dirPathstr)
            {
                // Tests for a hyphen in the file name only, not in the directory part of the path.
                Int_pos = Path.GetFileName(Str_dirpath).IndexOf("-");
                if (Int_pos == -1)
                {
                    DeCompress(Str_dirpath, OutputdirPath);                    
                    continue;
                }
                else
                {
                    Str_path = OutputdirPath;
					Str_Explan = Str_dirpath.Substring((Pathfile_last.Length + 1), Str_dirpath.Length - Pathfile_last.Length - 1); 
					// Each pass peels off the text up to the next hyphen as one folder level,
					// creating it if needed; the last part receives the archive and ends the loop.
					while (1 == 1)
					{
						if (Str_Explan.IndexOf("-") == -1)
						{
							Str_path = Str_path + Str_Explan + @"\";
							if (!Directory.Exists(Str_path))
							{
								Directory.CreateDirectory(Str_path);
							}
							DeCompress(Str_dirpath, Str_path);
							break;
						}
						else
						{
							str = Str_Explan.Substring(0, Str_Explan.IndexOf("-"));
							Str_path = Str_path + str + @"\";
							if (!Directory.Exists(Str_path))
							{
								Directory.CreateDirectory(Str_path);
							}
							Str_Explan = Str_Explan.Substring((Str_Explan.IndexOf("-") + 1), Str_Explan.Length - Str_Explan.IndexOf("-") - 1);
						}
					}
                }
            }       
        }

        /// <summary>
        /// Inflates the whole archive into memory in 4 KB chunks before deserializing; the rewind
        /// is needed because the copy leaves the memory stream at its end.
        /// </summary>
        public static void DeCompress(string fileName, string dirPath)
        {
            using (Stream source = File.OpenRead(fileName))
            {
                using (Stream destination = new MemoryStream())
                {
                    using (GZipStream stream = new GZipStream(source, CompressionMode.Decompress, true))
                    {
                        byte[] buffer = new byte[0x1000];
                        int length;
                        while ((length = stream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            destination.Write(buffer, 0, length);
                        }
                    }
                    destination.Flush();
                    destination.Position = 0;
                    DeSerializeFiles(destination, dirPath);
                }
            }
        }

        /// <summary>
        /// Limits deserialization to the two expected types through TopicFileBinder. It then writes
        /// each record's bytes to dirPath plus only the file-name part of its stored path,
        /// overwriting any existing file, so dirPath must end with a separator.
        /// </summary>
        private static void DeSerializeFiles(Stream s, string dirPath)
        {
            BinaryFormatter stream = new BinaryFormatter();
            stream.Binder = new TopicFileBinder();
            ArrayList list = (ArrayList)stream.Deserialize(s);
            string fileName; 
            foreach (SerializeFileInfo info in list)
            {
                fileName = dirPath + Path.GetFileName(info.FileName);
                using (FileStream stream2 = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    stream2.Write(info.FileBuffer, 0, info.FileBuffer.Length);
                    stream2.Close();
                }
            }
        }

        /// <summary>
        /// Matches on the full type name alone and ignores the assembly name; any type other than
        /// ArrayList or SerializeFileInfo ends deserialization with a SerializationException.
        /// </summary>
        private sealed class TopicFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ArrayList).FullName)
                    return typeof(ArrayList);
                if (typeName == typeof(SerializeFileInfo).FullName)
                    return typeof(SerializeFileInfo);
                throw new SerializationException("不允许的类型：" + typeName);
            }
        }

        /// <summary>
        /// Copies source from its current position into a gzip stream over a new or overwritten
        /// file. The gzip stream is disposed inside the file's using block, so its final data
        /// reaches the file before the file closes.
        /// </summary>
        private static void CreateCompressFile(Stream source, string destinationName)
        {
            using (FileStream destination = new FileStream(destinationName, FileMode.Create, FileAccess.Write))
            {
                using (GZipStream gziStream = new GZipStream(destination, CompressionMode.Compress))
                {
                    byte[] buffer = new byte[0x1000];
                    int length;
                    while ((length = source.Read(buffer, 0, buffer.Length)) != 0)
                    {    
                        gziStream.Write(buffer, 0, length);
                    }
                }
            }

        }

        /// <summary>
        /// Looks for the value VsCommonDir under the registry key below and appends a relative
        /// executable path chosen by TopicID, where T and N share one path. A missing key or value,
        /// or any other TopicID, returns an empty string. The stored folder must end with a
        /// backslash, since the parts are joined without one.
        /// </summary>
        public static string GetRegVisualPath(string TopicID)
        {                
            RegistryKey regkey = Registry.LocalMachine;
            RegistryKey key2 = regkey.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\6.0\Setup", false);
            string PathVisual = "";
            if (key2 != null)
            {
                string[] ValueNames = key2.GetValueNames();
                for (int j = 0; j < ValueNames.Length; j++)
                {
                    string Valuename = ValueNames[j];
                    if (Valuename.CompareTo("VsCommonDir") == 0)
                        PathVisual = key2.GetValue(ValueNames[j]).ToString();
                }
            }
            if (PathVisual != "")
            {
                if (TopicID.CompareTo("B") == 0)
                {
                    PathVisual = PathVisual + @"VB98\VB6.EXE";
                }
                else if (TopicID.CompareTo("P") == 0)
                {
                    PathVisual = PathVisual + @"vfp98\VFP6.EXE";
                }
                else if (TopicID.CompareTo("T") == 0)
                {
                    PathVisual = PathVisual + @"MSDev98\Bin\MSDEV.EXE";
                }            
                else if (TopicID.CompareTo("N") == 0)
                {
                    PathVisual = PathVisual + @"MSDev98\Bin\MSDEV.EXE";
                }
                else
                {
                    return "";
                }
                return PathVisual;
            }
            else
                return "";
        }

        /// <summary>
        /// An empty ResultStr never matches. AnswerStr may carry one alternative after the marker
        /// below, closed by the full-width parenthesis or the end of the string; any text after
        /// that parenthesis is ignored. Both sides are compared upper-cased, so for ABC（或 abd） the
        /// accepted answers are ABC and abd, and ResultStr ABD matches the second.
        /// </summary>
        public static bool CheckCFAnswerStr(string AnswerStr, string ResultStr)
        {
            if (ResultStr.Length == 0)
                return false;
            else
            {
                ArrayList answer = new ArrayList();
                int pos = AnswerStr.IndexOf("（或 ");
                // With no "（或 " marker the whole answer string is the only accepted answer.
                if (pos != -1)
                {
                    answer.Add(AnswerStr.Substring(0, pos));
                    // pos + 3 skips the whole three-character marker: the full-width parenthesis,
                    // the character after it and the space.
                    AnswerStr = AnswerStr.Substring(pos + 3, AnswerStr.Length - pos - 3);
                    pos = AnswerStr.IndexOf("）");
                    if (pos == -1)
                        pos = AnswerStr.Length;
                    answer.Add(AnswerStr.Substring(0, pos));
                }
                else
                    answer.Add(AnswerStr);
                for (int num = 0; num < answer.Count; num++)
                {
                    string str = Convert.ToString(answer[num]);
                    if (str.ToUpper() == ResultStr.ToUpper())
                        return true;
                }
                return false;
            }
        }

    }

    /// <summary>
    /// One archived file: its path as Directory.GetFiles returned it, and its bytes. Serializable
    /// lets BinaryFormatter write it, and TopicFileBinder accepts it by full type name.
    /// </summary>
    [Serializable()]
    class SerializeFileInfo
    {
        private string fileName;
        private byte[] fileBuffer;

        public SerializeFileInfo(string name, byte[] buffer)
        {
            fileName = name;
            fileBuffer = buffer;
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
        }

        public byte[] FileBuffer
        {
            get
            {
                return fileBuffer;
            }
        }
    }
}
