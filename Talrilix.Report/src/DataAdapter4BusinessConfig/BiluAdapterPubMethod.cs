/*
 * Static helpers for adapter configuration: a recursive search for a report template file, and
 * fixed code/label option lists. IsExistFile builds the expected file name and calls GetAllFiles.
 * GetAllFiles empties the shared static FileList and fills it through GetChildDirFiles, which
 * walks the directory tree. The option lists are rebuilt on every call, so each caller gets its
 * own list. The BH codes returned by GetDataFieldType are the FieldType values that
 * TestDataAutoCompute switches on.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.Wenshu;

namespace Talrilix.Report.DataAdapter4BusinessConfig
{
    /// <summary>
    /// 公用方法 处理程序类 数据适配方法
    /// </summary>
    public class AdapterPubMethod
    {
        /// <summary>
        /// Returns false for an empty path or name. Otherwise it appends .doc for Word or .frx for
        /// Frx and reports whether a file with exactly that name exists anywhere under dirPath; for
        /// example, fileName "abc" with Word matches abc.doc but not abc.docx.
        /// </summary>
        public static bool IsExistFile(string dirPath, string fileName, FileTypeEnum type)
        {
            if (string.IsNullOrEmpty(dirPath))
            {
                return false;
            }
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            // The directory's existence is not checked here: if it does not exist, GetFiles in the
            // search throws DirectoryNotFoundException instead of returning false.
            var fp = new System.IO.DirectoryInfo(dirPath);
            if (type == FileTypeEnum.Word && GetAllFiles(fp, fileName + ".doc").Count > 0)
            {
                return true;
            }
            if (type == FileTypeEnum.Frx && GetAllFiles(fp, fileName + ".frx").Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Shared by every caller. GetAllFiles returns this same instance, so a list held from one
        /// call is cleared and refilled by the next.
        /// </summary>
        public static List<FileInformation> FileList = new List<FileInformation>();


        /// <summary>
        /// 获取文件信息
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="fileName"></param>
        public static List<FileInformation> GetAllFiles(System.IO.DirectoryInfo dir, string fileName)
        {
            // An empty name yields null, not an empty list, so callers that read Count must check
            // for null first; IsExistFile never passes an empty name here.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            // Clearing first keeps matches from earlier searches out of this result.
            FileList.Clear();
            GetChildDirFiles(dir, fileName);
            return FileList;
        }


        /// <summary>
        /// Depth-first walk: matching files in the current directory are added before each
        /// subdirectory is searched recursively. It appends to FileList without clearing it, so
        /// calling this method directly adds to whatever an earlier search left.
        /// </summary>
        public static void GetChildDirFiles(System.IO.DirectoryInfo dir, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            foreach (var file in dir.GetFiles())
            {
                // The comparison is an exact, case-sensitive string match on the file name,
                // including its extension.
                if (file.Name == fileName)
                {
                    FileList.Add(new FileInformation()
                    {
                        FileName = file.Name,
                        FilePath = file.FullName
                    });
                }
            }
            foreach (var subDir in dir.GetDirectories())
            {
                GetChildDirFiles(subDir, fileName);
            }
        }


        /// <summary>
        /// 获取表格适配数据
        /// </summary>
        /// <returns></returns>
      public static List<DataFieldType> GetDataFieldType()
      {
          // In TestDataAutoCompute, A1 produces repeated text characters, A2 produces digits, and
          // A3 to A12 produce a fixed date-style string. The list places A11 and A12 after A3, not
          // after A10. Each MC label shows a sample of the format after the > sign.
          var list = new List<DataFieldType>()
          {
              new DataFieldType()
              {
                  BH = "A1",
                  MC = "字符串"
              },
              new DataFieldType()
              {
                  BH = "A2",
                  MC = "数字"
              },
              new DataFieldType()
              {
                  BH = "A3",
                  MC = "样式>2019年06月01日"
              },

              new DataFieldType()
              {
                  BH = "A11",
                  MC = "样式>2019年06月01日01时"
              },
              new DataFieldType()
              {
                  BH = "A12",
                  MC = "样式>2019年06月01日01时01分"
              },
              new DataFieldType()
              {
                  BH = "A4",
                  MC = "样式>2019-06-01"
              },
              new DataFieldType()
              {
                  BH = "A5",
                  MC = "样式>20190601"
              },
              new DataFieldType()
              {
                  BH = "A6",
                  MC = "样式-年>2019"
              },
              new DataFieldType()
              {
                  BH = "A7",
                  MC = "样式-月>06"
              },
              new DataFieldType()
              {
                  BH = "A8",
                  MC = "样式-日>01"
              },
              new DataFieldType()
              {
                  BH = "A9",
                  MC = "样式-时>12"
              },
              new DataFieldType()
              {
                  BH = "A10",
                  MC = "样式-分>01"
              }
          };
          return list;
      }


        /// <summary>
        /// 获取表格适配数据
        /// </summary>
        /// <returns></returns>
        public static List<DataFieldType> GetGroupCharSpace()
        {
            // The codes A1 to A3 here are the same strings as in the field-type list, so a code's
            // meaning depends on which list it came from.
            var list = new List<DataFieldType>()
            {
                new DataFieldType()
                {
                    BH = "A1",
                    MC = "空格"
                },
                new DataFieldType()
                {
                    BH = "A2",
                    MC = "顿号"
                },
                new DataFieldType()
                {
                    BH = "A3",
                    MC = "逗号"
                }
            };
            return list;
        }


        /// <summary>
        /// 获取表格适配数据
        /// </summary>
        /// <returns></returns>
        public static List<DataFieldType> GetDisplayType()
        {
            // Display codes are the plain digit strings "1" to "5", unlike the A-prefixed codes of
            // the other two lists.
            var list = new List<DataFieldType>()
          {
              new DataFieldType()
              {
                  BH = "1",
                  MC = "自动长度"
              },
              new DataFieldType()
              {
                  BH = "2",
                  MC = "固定空白 + 自动长度"
              },
              new DataFieldType()
              {
                  BH = "3",
                  MC = "固定空白 + 固定长度"
              },
              new DataFieldType()
              {
                  BH = "4",
                  MC = "固定空白 + 自动长度+新行"
              },
              new DataFieldType()
              {
                  BH = "5",
                  MC = "固定空白 + 固定长度+新行"
              }
          };
            return list;
        }
    }

    /// <summary>
    /// GetChildDirFiles fills this with the bare file name and the full path of each match.
    /// </summary>
    public class FileInformation
    {
        public string FileName { get; set; }

        public string FilePath { get; set; }
    }

    /// <summary>
    /// Each option pairs the BH code that other code compares against with the MC text shown in
    /// these lists.
    /// </summary>
    public class DataFieldType
    {
        public string BH { get; set; }

        public string MC { get; set; }
    }



}
