/*
 * Drives a window that collects two paths and hands them to helper classes: a folder picked with a
 * folder browser goes into lblSelectedFolder, and a file picked with a file dialog goes into
 * textBox. The create button copies the folder text into imageFolder and passes it to
 * CreateExcelFile, which signals a bad folder by returning null. The process button copies the
 * file text into filePath and passes it to ReadFile only when a file exists at that path. The text
 * boxes carry state between handlers, so editing or resetting them changes what later clicks use.
 * The constructor ends the process once today is past a fixed cutoff.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using DialogResult = System.Windows.Forms.DialogResult;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using MessageBox = System.Windows.Forms.MessageBox;


namespace Picd
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// imageFolder and filePath are overwritten from the text boxes on each create or process
        /// click, so they hold the last values used.
        /// </summary>
        public string imageFolder;
        public string[] folderOfImages;
        public string filePath;
        public string renameImages;

        public MainWindow()
        {
            InitializeComponent();
            //Sets an expiration date on the Program
            DateTime theDate = new DateTime(2017, 1,1);
            // DateTime.Today is midnight of the current day, so the check passes on the cutoff day
            // itself and fails from the next day on; Environment.Exit stops the process inside the
            // constructor, before the window is shown.
            if (DateTime.Today > theDate)
            {
                System.Windows.Forms.MessageBox.Show("This Beta version has expired, please visit the website for newest version.");
                Environment.Exit(1);
            }
        }
        private void button_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.FolderBrowserDialog();
            var result = dialog.ShowDialog();
            // Only OK updates the label; a cancelled browse keeps the previous folder text.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                lblSelectedFolder.Text = dialog.SelectedPath;
                lblSelectedFolder.TextWrapping = TextWrapping.NoWrap;
            }

        }
        private void buttonUpload_Click(object sender, RoutedEventArgs e)
        {


            OpenFileDialog openFileDialog = new OpenFileDialog();
            DialogResult result = openFileDialog.ShowDialog();

            // Any result other than OK clears the box, so cancelling also discards a file chosen
            // earlier; the tooltip shows the full path when NoWrap cuts it off.
            switch (result)
            {
                case System.Windows.Forms.DialogResult.OK:
                    string fileName = openFileDialog.FileName;
                    textBox.Text = fileName;
                    textBox.ToolTip = fileName;
                    textBox.TextWrapping = TextWrapping.NoWrap;
                    break;

                case System.Windows.Forms.DialogResult.Cancel:
                default:
                    textBox.Text = null;
                    textBox.ToolTip = null;
                    break;
            }
        }

       

        private void lblSelectedFolder_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // A later create click passes this placeholder text to CreateExcelFile as the folder
            // path.
            lblSelectedFolder.Text = "Folder with Images";
        }

        //When the help button is clicked it provides a popup with instructions
        private void help_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Instructions"
                + Environment.NewLine +
                "Pic’d is designed to give users an easy way to rename" +
                " a large number of file names using excel spreadsheets and the functionality built into excel."
                + Environment.NewLine +
                "Step 1"+
                Environment.NewLine +
                "Pick the folder location that contains the files you want to rename."
                + Environment.NewLine +
                "Once the folder is chosen, click" +
                " on “Create List” to generate an excel spreadsheet with the names and location of the files to be renamed."
                + Environment.NewLine +
                "Step 2" +
                Environment.NewLine +
                "Fill out the column in the spreadsheet with the new filenames." +
                 "  You can use vlookup or any other excel function to generate the new list of names." 
                 + Environment.NewLine +
                "Save the file to a location you have access to."
                + Environment.NewLine +
                "Step 3" +
                Environment.NewLine +
                "Browse for the newly saved excel spreadsheet from step 2." +
                Environment.NewLine +
                "Once located, use the “Process Files” button to rename the files.");
                
        }

        private void resetUpload_Click(object sender, RoutedEventArgs e)
        {
            // Process then finds no file at this text, unless one by that name exists relative to
            // the working directory, and shows the error.
            textBox.Text = "Upload Excel template";
        }

        //When this button is clicked it reads the image folder and displays the resulting list in an excel spreadsheet
        private void buttoncreate_Click(object sender, RoutedEventArgs e)
        {

            imageFolder = lblSelectedFolder.Text;
            // The folder text is not checked here; a null array from ReturnArray is the only
            // failure signal.
            string[] excelSheet = CreateExcelFile.ReturnArray(imageFolder);

            if(excelSheet != null)
            {
                CreateExcelFile.DisplayInExcel(excelSheet);
                statusBar.Text = "Edit excel file, save and upload when complete";
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Invalid Folder");
                statusBar.Text = "Invalid folder";
            }
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        
        private void textBox1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        //When the process button is clicked the file path of the excel file in the textbox is retrieved and passed to ReadFile
        private void process_Click(object sender, RoutedEventArgs e)
        {
            filePath = textBox.Text;

            // File.Exists returns false for null, empty or malformed paths instead of throwing, so
            // a cleared box reaches the error message.
            if (System.IO.File.Exists(filePath))
                ReadFile.readExcelFile(filePath);

            else
            {
                System.Windows.Forms.MessageBox.Show("File does not exist");
            }
        }
    }



}
