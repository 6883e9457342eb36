using System;
using System.IO;


namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Please Wait ............");

            // Runs only when the staging folder exists; with no folder nothing is copied or
            // deleted.
            if (Directory.Exists(Environment.GetEnvironmentVariable("temp") + "\\tmp_pic_file"))
            {
                DirectoryInfo di = new DirectoryInfo(Environment.GetEnvironmentVariable("temp") + "\\tmp_pic_file");
                bool failed = false;
                foreach (FileInfo fi in di.GetFiles())
                {
                    try
                    {
                        string newpath = fi.Name;
                        newpath = newpath.Substring(newpath.IndexOf("...") + 3);
                        newpath = newpath.Replace("_-_", "\\");
                        // Drive letter is the character just before "...". Example:
                        // "C..._-_Pics_-_a.jpg" gives "C:\Pics\a.jpg". A name without "..." throws
                        // here and is reported.
                        newpath = fi.Name.Substring(fi.Name.IndexOf("...") - 1, 1) + ":" + newpath;
                        fi.CopyTo(newpath, true);

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Could not copy " + fi.Name + ": " + ex.Message);
                        failed = true;
                    }
                }
                // Deletes the folder only when every file was copied; else all stay for another run.
                if (!failed)
                    Directory.Delete(Environment.GetEnvironmentVariable("temp") + "\\tmp_pic_file", true);
            }
        }
    }
}
