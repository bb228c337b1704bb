/*
 * Tests run the Picd code against the in-memory Excel classes. NewFolder builds a throwaway folder
 * of small files. One test checks the sheet DisplayInExcel fills in, and the other writes a
 * workbook with MiniExcel and checks the renames readExcelFile makes. ShownBy runs a job while a
 * timer reads and closes the message box it shows. Excel.Application.Running lets tests find the
 * hidden Excel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiniExcelLibs;
using Picd;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

public class JobTests
{
    static string NewFolder(params string[] files)
    {
        // A fresh GUID names the folder, so runs never share files.
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        foreach (var file in files)
        {
            // Creates parent folders for nested names such as sub/c.jpg.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
            // Each file holds its own relative path as text.
            File.WriteAllText(Path.Combine(folder, file), file);
        }
        return folder;
    }

    [Fact]
    public void CreateListShowsTheFolderImagesInExcel()
    {
        // The asserts expect a.jpg and B.PNG only: notes.txt and sub/c.jpg are not listed, and the
        // extension check ignores case.
        var folder = NewFolder("a.jpg", "B.PNG", "notes.txt", Path.Combine("sub", "c.jpg"));

        CreateExcelFile.DisplayInExcel(CreateExcelFile.ReturnArray(folder));

        Excel._Worksheet sheet = Excel.Application.Running.Last().ActiveSheet;
        // An empty cell casts to null, which Join writes as nothing, so a blank new name ends the
        // row with "|".
        Func<int, string> row = r => string.Join("|", Enumerable.Range(1, 5).Select(c => (string)sheet.Cells[r, c].Value2));
        Assert.Equal(3, sheet.UsedRange.Rows.Count);
        Assert.Equal("Folder|File Name with Extension|Extension|File Name|New File Name", row(1));
        // Sorted, since the test does not fix the listing order.
        Assert.Equal(new[] { folder + "|a.jpg|.jpg|a|", folder + "|B.PNG|.PNG|B|" }, new[] { row(2), row(3) }.OrderBy(r => r));
        Assert.Null(CreateExcelFile.ReturnArray(Path.Combine(folder, "missing")));
    }

    [Fact]
    public void ProcessFilesRenamesFromTheWorkbook()
    {
        var folder = NewFolder("a.jpg", "b.jpg", "c.jpg", "taken.jpg");
        var book = Path.Combine(folder, "list.xlsx");
        Func<string, string, Dictionary<string, object>> row = (name, newName) => new Dictionary<string, object>
            { ["A"] = folder, ["B"] = name, ["C"] = Path.GetExtension(name), ["D"] = Path.GetFileNameWithoutExtension(name), ["E"] = newName };
        // With printHeader false, the first dictionary becomes row 1. The rows are a.jpg renamed,
        // b.jpg onto the existing taken.jpg, c.jpg with no new name, and gone.jpg, which does not
        // exist.
        MiniExcel.SaveAs(book, new[] { row("File Name with Extension", "New File Name"), row("a.jpg", "renamed"), row("b.jpg", "taken"), row("c.jpg", null), row("gone.jpg", "new") }, printHeader: false);

        Assert.Equal("1 files renamed succesfully\n1 files unchanged", ShownBy(() => ReadFile.readExcelFile(book)));
        Assert.Equal(new[] { "b.jpg", "c.jpg", "list.xlsx", "renamed.jpg", "taken.jpg" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));

        // A file that is not a workbook is reported, and the hidden Excel still quits.
        var running = Excel.Application.Running.Count;
        Assert.NotNull(ShownBy(() => ReadFile.readExcelFile(Path.Combine(folder, "b.jpg"))));
        Assert.Equal(running, Excel.Application.Running.Count);
    }

    // Runs Process Files and returns the text of the message box it shows, closing the box from
    // inside its modal loop.
    static string ShownBy(Action job)
    {
        string shown = null;
        var timer = new Timer { Interval = 200 };
        timer.Tick += (sender, e) =>
        {
            // The tick runs inside the message box's modal loop, so the first open form is the
            // box.
            if (Application.OpenForms.Count == 0) return;
            var box = Application.OpenForms[0];
            shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            // Stopping first keeps a later tick from closing some other form.
            timer.Stop();
            box.Close();
        };
        timer.Start();

        // At the end, Marshal.ReleaseComObject refuses the stand-in's objects: Mono has no COM.
        Assert.Throws<ArgumentException>(job);
        return shown;
    }
}
