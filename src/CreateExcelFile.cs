using System;
using System.Linq;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace Picd
{
    class CreateExcelFile
    {

        static public string[] ReturnArray(string PathWay)
        {
            // A missing folder yields null, not an empty array.
            if (Directory.Exists(PathWay))
            {
                string[] extensions = new[] { ".jpg", ".tif", ".bmp", ".png", ".eps" };
                // Matching is case-insensitive on the extension only; ".jpeg" or ".tiff" files are
                // not listed, and subfolders are not searched.
                string[] ar = Directory.GetFiles(PathWay, "*.*").Where(f => extensions.Contains(Path.GetExtension(f).ToLower())).ToArray();
                return ar;
            }
            else { return null; }
        }
    }
}
