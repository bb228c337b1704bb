/*
 * Lists the .jpg files directly inside a folder, writes their count to the console, then shows
 * each file's name and full path in two message boxes. An exception, such as a missing or
 * inaccessible folder, becomes one error message.
 */
using System;
using System.Windows;

namespace Picd
{
    class readImageFolder
    {

        public static void ReadFolderMain(String path)
        {
          

            try
            {
                string[] files = System.IO.Directory.GetFiles(path, "*.jpg");

                System.Console.WriteLine(@"The number of files starting with i is {0}.", files.Length);
                foreach (string fileName in files)
                {
                     MessageBox.Show(System.IO.Path.GetFileName(fileName));
                    MessageBox.Show(fileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("The process failed: {0}", e.ToString()));
            }
        }
    }
}
