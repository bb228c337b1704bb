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
            // A missing or unreadable folder yields null, not an empty array.
            if (Directory.Exists(PathWay))
            {
                string[] extensions = new[] { ".jpg", ".tif", ".bmp", ".png", ".eps" };
                // Matching is case-insensitive on the extension only; ".jpeg" or ".tiff" files are
                // not listed, and subfolders are not searched.
                try
                {
                    return Directory.GetFiles(PathWay, "*.*").Where(f => extensions.Contains(Path.GetExtension(f).ToLower())).ToArray();
                }
                catch (UnauthorizedAccessException) { return null; }
            }
            else { return null; }
        }

        // Opens the list in a new Excel sheet, in the columns that ReadFile reads back; column 5
        // is left for the user's new names. Excel stays open for the user to edit and save.
        static public void DisplayInExcel(string[] files)
        {
            var excelApp = new Excel.Application();
            excelApp.Visible = true;
            excelApp.Workbooks.Add();
            Excel._Worksheet workSheet = excelApp.ActiveSheet;

            workSheet.Cells[1, 1].Value2 = "Folder";
            workSheet.Cells[1, 2].Value2 = "File Name with Extension";
            workSheet.Cells[1, 3].Value2 = "Extension";
            workSheet.Cells[1, 4].Value2 = "File Name";
            workSheet.Cells[1, 5].Value2 = "New File Name";

            var row = 1;
            foreach (var file in files)
            {
                row++;
                workSheet.Cells[row, 1].Value2 = Path.GetDirectoryName(file);
                workSheet.Cells[row, 2].Value2 = Path.GetFileName(file);
                workSheet.Cells[row, 3].Value2 = Path.GetExtension(file);
                workSheet.Cells[row, 4].Value2 = Path.GetFileNameWithoutExtension(file);
            }
        }
    }
}
