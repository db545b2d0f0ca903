/*
 * Times the creation of 100,000 empty files in a folder under the user's Documents directory,
 * printing elapsed milliseconds at each 10,000-file mark and a total at the end. A folder left by
 * an earlier run is deleted before the stopwatch starts, so deletion time is not counted, while
 * creating the fresh folder is. Each file handle is closed right after creation, so open handles
 * do not pile up during the loop. The console then waits for input before exiting.
 */
using System;
using System.IO;
using System.Diagnostics;


namespace hddbench
{
    class Program
    {
        static void Main(string[] args)
        {
            // get MyDocuments
            String myFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            // append bench folder
            myFolder = Path.Combine(myFolder, "HddBenchTestFolder");

            // instantiate stop watch
            Stopwatch stopWatch = new Stopwatch();
           
            // delete bench folder
            if (Directory.Exists(myFolder))
            {
                Console.WriteLine("Deleting files from temp bench folder, please wait.");
                // The second argument makes the delete recursive, removing every file inside;
                // without it a non-empty folder would throw instead of being cleared.
                Directory.Delete(myFolder, true);
            }

            // start stopwatch
            stopWatch.Start();
            
            // create bench folder
            Directory.CreateDirectory(myFolder);

            // display startup text
            Console.WriteLine("Creating 100.000 files in temp bench folder");
            Console.WriteLine();
            
            // begin creating files in bench folder
            for (int i = 0; i < 100000; i++)
            {
                // generate unique name
                String nameText = Path.GetRandomFileName();
                
                // append bench folder
                String fullName = Path.Combine(myFolder, nameText);

                // create file
                File.Create(fullName).Close();

                // The check runs after the file for this index is made and i starts at 0, so at i
                // == 10000 the reading covers 10,001 files; the same holds for each mark up to
                // 90%.
                if (i == 10000)
                {
                    Console.WriteLine("Time at 10% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 20000)
                {
                    Console.WriteLine("Time at 20% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 30000)
                {
                    Console.WriteLine("Time at 30% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 40000)
                {
                    Console.WriteLine("Time at 40% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 50000)
                {
                    Console.WriteLine("Time at 50% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 60000)
                {
                    Console.WriteLine("Time at 60% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 70000)
                {
                    Console.WriteLine("Time at 70% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 80000)
                {
                    Console.WriteLine("Time at 80% {0}ms", stopWatch.ElapsedMilliseconds);
                }
                if (i == 90000)
                {
                    // The loop's last index is 99999, so no 100% mark fires here; the total after
                    // the loop covers that.
                    Console.WriteLine("Time at 90% {0}ms", stopWatch.ElapsedMilliseconds);
                }
            }

            // stop stop watch 
            stopWatch.Stop();

            // display file creation time
            Console.WriteLine("Total creation time for 100.000 files is {0}ms", stopWatch.ElapsedMilliseconds);
            // Keeps the console window open until Enter is pressed, so the timings can be read.
            Console.ReadLine();
            
        }
    }
}
