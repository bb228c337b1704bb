/*
 * Renames files listed in an Excel workbook and reports how many were renamed and how many were
 * left unchanged. It opens the workbook through Excel COM interop and walks the used range of the
 * first sheet. On each row, column 1 is a folder, column 2 is the current file name, and columns 5
 * then 3 form the new name. Excel objects are released in the finally block, even after an error.
 */
using System;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Runtime.InteropServices;





namespace Picd
{
    class ReadFile

    {
        public static void readExcelFile(string filePath)

        {
            Excel.Application xlApp = new Excel.Application();
            Excel._Workbook xlWorkbook = null;
            Excel._Worksheet xlWorksheet = null;
            Excel.Range xlRange = null;
            try
            {
                xlWorkbook = xlApp.Workbooks.Open(filePath);

                // Sheets is one-based, so index 1 is the first sheet.
                xlWorksheet = xlWorkbook.Sheets[1];
                xlRange = xlWorksheet.UsedRange;
                int row = xlRange.Rows.Count;
                int renameSuccessfull = 0;
                int originalNameFiles = 0;


                // Cells indices are relative to the used range and one-based, so i + 1 walks its
                // rows from the top.
                for (var i = 0; i <= row - 1; i++)
                {
                    var sourceFile = (xlRange.Cells[i + 1, 1].Value2 + "\\" + xlRange.Cells[i + 1, 2].Value2);
                    // Column 3 is appended straight after column 5 with no separator. For example,
                    // folder C:\Pics, old name a.jpg, column 5 holiday and column 3 .jpg move
                    // C:\Pics\a.jpg to C:\Pics\holiday.jpg.
                    var destinationFile = (xlRange.Cells[i + 1, 1].Value2 + "\\" + xlRange.Cells[i + 1, 5].Value2 + xlRange.Cells[i + 1, 3].Value2);
                    var sourceFileName = xlRange.Cells[i + 1, 2].Value2;

                    // Header rows are recognised by their column 2 text and skipped.
                    if (sourceFile != null && sourceFileName != "File Name with Extension" && File.Exists(sourceFile))


                    {
                        // A row with no new name is left alone. An existing target is never
                        // overwritten; that row is counted as unchanged instead.
                        if (xlRange.Cells[i + 1, 5].Value2 != null && sourceFileName != "File Name" && File.Exists(destinationFile) != true)
                        {
                            File.Move(sourceFile, destinationFile);
                            // A row counts as renamed only once the new path is confirmed to
                            // exist.
                            if (File.Exists(destinationFile))
                            {
                                renameSuccessfull = renameSuccessfull + 1;
                            }

                        }
                            else
                    {
                        if (File.Exists(destinationFile))
                        {
                            originalNameFiles = originalNameFiles + 1;
                        }
                    }
                    }
                    

                }
        
                MessageBox.Show(renameSuccessfull.ToString() + " files renamed succesfully" + "\n" + originalNameFiles.ToString() + " files unchanged");
            }
            // A file that is not a workbook, or a rename that fails, is reported, and Excel is
            // still released and quit.
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();

                if (xlRange != null) Marshal.ReleaseComObject(xlRange);
                if (xlWorksheet != null) Marshal.ReleaseComObject(xlWorksheet);
                if (xlWorkbook != null)
                {
                    // The workbook is closed before its wrapper is released, and Excel quits last,
                    // after every object it owns.
                    xlWorkbook.Close();
                    Marshal.ReleaseComObject(xlWorkbook);
                }
                xlApp.Quit();
                Marshal.ReleaseComObject(xlApp);
            }
        }

    }
}
